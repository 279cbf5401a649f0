/*
 * Portal that stays hidden until ShowPortal moves it into place and fades it in. When the player's
 * collider enters its trigger, the player fades out and the battle frame's endless scene-change
 * panel is shown.
 */
using UnityEngine;

public class EndlessPortalAI : MonoBehaviour
{
    private ObjeMatFadeAnim _comFade;
    public Transform _trPortal;
    void Awake()
    {
        _comFade = GetComponent<ObjeMatFadeAnim>();
        _trPortal.gameObject.SetActive(false);
    }
    void OnTriggerEnter(Collider other)
    {
        // Only colliders on the PlayerCollider layer react.
        int nIndexPlayerCol = ToolsUseful.GetLayerIndex("PlayerCollider");
        if (other.gameObject.layer != nIndexPlayerCol)
            return;
        // The player collider is a child object, and RunPlayerController sits on its parent.
        if (other.transform.parent != null)
        {
            var comRPC = other.transform.parent.GetComponent<RunPlayerController>();
            if (comRPC != null)
            {
                comRPC.FadeOut(1f, 0f);
                var frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
                if (frame != null)
                {
                    var fra = (BattleFrame)frame;
                    fra._endlessChangeScene.gameObject.SetActive(true);
                    fra._endlessChangeScene.Appear();
                }
            }
        }
    }
    public void ShowPortal(Vector3 pos)
    {
        _trPortal.gameObject.SetActive(true);
        _comFade.PlayFade(1f, 0f, 1f, 0f);
        transform.position = pos;
    }
    public void HidePortal()
    {
        _trPortal.gameObject.SetActive(false);
    }
}
