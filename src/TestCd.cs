/*
 * Keeps this object alive across scene loads, reparented beside PublicHolder.
 */
using UnityEngine;

public class TestCd : MonoBehaviour {

    void Start () {
        DontDestroyOnLoad(gameObject);
        transform.parent = PublicHolder.Instance.transform.parent;
    }
    
}
