/*
 * On start, opens the login frame and then deactivates this object.
 */
using UnityEngine;

public class Elem_LoginScene : MonoBehaviour
{
	void Start () 
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMELOGIN,null, false);
        gameObject.SetActive(false);
	}	
}
