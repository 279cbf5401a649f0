/*
 * Draws an Init button with an empty handler and a full-width text field across the top 30 pixels.
 */
using UnityEngine;

public class TestSDKWindow : MonoBehaviour
{
    private string _strMaxCheck = string.Empty;

	void OnGUI () {
     
        int w = 300;
        int h = 200;
        if (GUI.Button(new Rect(Screen.width / 2 - 100, h, w, h), "Init"))
        {

        }
        // The returned text is discarded, so the field shows _strMaxCheck but does not keep typed
        // edits.
        GUI.TextField(new Rect(0, 0, Screen.width, 30), _strMaxCheck);
	}
	
}
