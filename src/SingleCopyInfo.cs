/*
 * Shows one copy entry with its difficulty styling, name, chapter number, lock state and
 * remaining-attempt counter, and passes the copy ID to ChooseEvent on click when the copy can be
 * entered. The counter is refreshed at init and again whenever the object is re-enabled.
 */
using UnityEngine;

public class SingleCopyInfo : MonoBehaviour 
{
    public UISprite copyType_UIsprite;
    public UISprite copyTypeBG_UIsprite;
    public UILabel copyName_UIlabel;
    public UILabel copyCharpter_UIlabel;
    public UILabel copyTimes_UIlabel;
    public Transform trLock;
    public Transform trGo;
    
    int copyID;
    bool canClick = false;
    public GlobalDelegate.INT_DELEGATE ChooseEvent;
    public void InitSingleCopyInfo(int _copyID, GlobalDelegate.INT_DELEGATE _chooseEvent = null)
    {
        copyID = _copyID;
        ChooseEvent = null;
        ChooseEvent = _chooseEvent;

        // IDs above 1000 get the hard sprites; 1000 and below get the normal ones.
        if (copyID > 1000)
        {
            copyType_UIsprite.spriteName = "CopyBkHard";
            copyTypeBG_UIsprite.spriteName = "SmallBk13";
        }
		else
        {
            copyType_UIsprite.spriteName = "CopyBkNomal";
            copyTypeBG_UIsprite.spriteName = "SmallBk12";
        }

        copyName_UIlabel.text = Localization.Get(CopyConfig.dic[copyID].copyNameKey);
        
        int index = 0;
        // For copy type 2 the group ID is offset by 1000, so group 1003 is shown as chapter 3;
        // other types show the group ID unchanged.
        if (CopyConfig.dic[copyID].copyType == 2)
        {
            index = CopyConfig.dic[copyID].copyGroupId - 1000;
        }
        else
        {
            index = CopyConfig.dic[copyID].copyGroupId;
        }

        copyCharpter_UIlabel.text = index.ToString();

        // The entry check decides both the go/lock markers and whether clicks are accepted.
        if (CopyInfo.Instance().CheckIsCopyCanEnter(copyID))
        {
            trGo.gameObject.SetActive(true);
            trLock.gameObject.SetActive(false);
            
            canClick = true;
        }
        else
        {
            trGo.gameObject.SetActive(false);
            trLock.gameObject.SetActive(true);

            canClick = false;
        }

        UpdateCopyLeftTime();
        _bIsInited = true;
    }

    bool _bIsInited = false;
    void OnEnable()
    {
        // OnEnable can run before InitSingleCopyInfo has set copyID, so the refresh waits until
        // init has completed once.
        if (!_bIsInited)
        {
            return;
        }
        UpdateCopyLeftTime();
    }

    void UpdateCopyLeftTime()
    {
        if (copyTimes_UIlabel != null)
        {
            // Shows current and limit, for example "(0/3)", in red when no attempts are left.
            copyTimes_UIlabel.text = "(" + CopyInfo.Instance().copyInfoDic[copyID].currentTimes + "/" + CopyConfig.dic[copyID].copyLimitTime + ")";
            if (CopyInfo.Instance().copyInfoDic[copyID].currentTimes == 0)
            {
                copyTimes_UIlabel.color = Color.red;
            }
            else
            {
                copyTimes_UIlabel.color = Color.white;
            }
        }
    }

    public void OnClickChooseCopy()
    {
        // Clicks on a locked copy are dropped.
        if (!canClick)
        {
            return;
        }

        if (ChooseEvent != null)
        {
            ChooseEvent(copyID);
        }
    }
}
