/*
 * Flashes the white _moveMask, which starts transparent. A ToolsUseful fade with flag true runs
 * over fDuraAppear after fDelay; its callback starts a second fade with flag false over
 * fDuraDisappear, whose callback deactivates the mask.
 */
using UnityEngine;

public class Elem_FlashScreen : MonoBehaviour {

    //Do Not CHANGE NAME
    public UIBasicSprite _moveMask;

	public virtual void Run(float fDelay, float fDuraAppear, float fDuraDisappear)
    {
        _moveMask.gameObject.SetActive(true);
        Color col = Color.white;
        col.a = 0;
        _moveMask.color = col;
        StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(fDuraAppear, _moveMask, true,
            new System.Action(()=>
            {
                StartCoroutine(ToolsUseful.OnFadeInOrOutSprite(fDuraDisappear, _moveMask, false,
                    new System.Action(()=>
                    {
                        _moveMask.gameObject.SetActive(false);
                    }), 0f));
            })
             ,fDelay));
    }
}
