/*
 * Reads the target scene and loading delay from global data on Start and opens the loading frame.
 * Once that frame is shown, ChangeSceneTest receives both values.
 */
using UnityEngine;


public class LoadingManager : MonoBehaviour
{
    [HideInInspector]
    public string to_loadingScene;

    private float loading_delay;

    void Start()
    {
        to_loadingScene = PublicHolder.Instance.GlobalData.ST_To_loadScene;
        loading_delay = PublicHolder.Instance.GlobalData.loading_Delay;
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_LOADINGFRAME, AfterLoadUI);
    }

    void AfterLoadUI()
    {
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_LOADINGFRAME);
        if (_frame != null)
        {
            LoadingFrame _loadingFrame = _frame as LoadingFrame;
            _loadingFrame.ChangeSceneTest(to_loadingScene, loading_delay);
        }
    }
}
