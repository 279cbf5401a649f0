/*
 * Plays a chain of story lines from StoryConfig. ShowDialog opens the dialog frame and hands the
 * starting id to InitDialog, which pauses game time and shows that entry. Each OnClickNextDialog
 * follows nextStoryId and shows the next entry on the left or right panel according to
 * storyanchor. When the chain ends, it hides the frame, restores time scale 1, returns control to
 * the player and fires the finish callback once. The two panel setters mirror each other, and
 * OnShowHeroIcon places each asynchronously loaded body texture into the UITexture passed with the
 * request.
 */
using UnityEngine;

public class DialogFrame : IFrame
{
    public delegate void VOIDDELEGATE();

    public Transform trLeftDialog;
    public Transform trRightDialog;
    public UILocalize leftDialogText_UIlocalize;
    public UILocalize rightDialogText_UIlocalize;
    public UILocalize leftHeroName_UIlocalize;
    public UILocalize rightHeroName_UIlocalize;

    public UITexture leftIcon_Tex;
    public UITexture rightIcon_Tex;

    private int dialogID;

    /// <summary>
    /// Set by InitDialog and cleared right after it is invoked, so each dialog chain fires its
    /// callback at most once.
    /// </summary>
    public DialogFrame.VOIDDELEGATE On_Dialog_Finished_Event;

    public static void ShowDialog(int _dialogID, DialogFrame.VOIDDELEGATE _on_dialog_finish_event = null)
    {
        // The frame is shown before it is fetched and initialised, so InitDialog runs on the frame
        // instance CommonUIManager holds for ID_DIALOG.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_DIALOG, null, false);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_DIALOG);
        if (null != frame)
        {
            DialogFrame df = frame as DialogFrame;
            df.InitDialog(_dialogID, _on_dialog_finish_event);
        }
    }

    public void InitDialog(int _dialogID, DialogFrame.VOIDDELEGATE _on_dialog_finish_event = null)
    {
        dialogID = _dialogID;
        On_Dialog_Finished_Event = null;
        On_Dialog_Finished_Event = _on_dialog_finish_event;

        // The time scale is only set to 0 when the starting id exists in StoryConfig.dic; for an
        // unknown id the frame opens with no text set and time keeps running.
        if (StoryConfig.dic.ContainsKey(dialogID))
        {
            PublicHolder.Instance.GlobalData.SetTimeScale(0);

            if (StoryConfig.dic[dialogID].storyanchor == 0)
            {
                SetLeftDialog(dialogID);
            }
            else
            {
                SetRightDialog(dialogID);
            }
        }
    }

    public void OnClickNextDialog()
    {
        if (StoryConfig.dic.ContainsKey(dialogID))
        {
            dialogID = StoryConfig.dic[dialogID].nextStoryId;

            // A nextStoryId of 0 or below marks the end of the chain.
            if (dialogID <= 0)
            {
                Hide();
                // Undoes the pause from InitDialog before the callback runs, so the callback sees
                // normal time.
                PublicHolder.Instance.GlobalData.SetTimeScale(1);
                if (GameManager.Instance != null)
                {
                    GameManager.Instance.RealStartPlayerCanControl();
                }

                if (On_Dialog_Finished_Event != null)
                {
                    On_Dialog_Finished_Event();
                }

                On_Dialog_Finished_Event = null;
            }
            else if (StoryConfig.dic.ContainsKey(dialogID))
            {
                if (StoryConfig.dic[dialogID].storyanchor == 0)
                {
                    SetLeftDialog(dialogID);
                }
                else
                {
                    SetRightDialog(dialogID);
                }
            }
        }
    }

    private void SetLeftDialog(int _dialogID)
    {
        trLeftDialog.gameObject.SetActive(true);
        trRightDialog.gameObject.SetActive(false);
        leftDialogText_UIlocalize.key = StoryConfig.dic[_dialogID].storyKey;
        // Turning the object off and on again makes the UILocalize apply its new key when it is
        // enabled.
        leftDialogText_UIlocalize.gameObject.SetActive(false);
        leftDialogText_UIlocalize.gameObject.SetActive(true);
        if (StoryConfig.dic[_dialogID].storyRoleName == "self")
        {
            int heroID = 0;
            // Picks the first nonzero id in the team list, e.g. [0, 12, 7] gives 12; if every
            // entry is 0, heroID stays 0.
            for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
            {
                heroID = HeroInfo.Instance().heroTeamIDList[i];
                if (heroID != 0)
                {
                    break;
                }
            }

            leftHeroName_UIlocalize.key = Hero.dic[heroID].heroName;
            leftHeroName_UIlocalize.gameObject.SetActive(false);
            leftHeroName_UIlocalize.gameObject.SetActive(true);
            // The texture loads asynchronously; leftIcon_Tex goes along as the request argument so
            // OnShowHeroIcon knows which UITexture to fill.
            ResourceManager.MyResMgr.AddRequest("HeroBody_" + Hero.dic[heroID].heroIcon, "Texture/HeroBody", OnShowHeroIcon, leftIcon_Tex);
        }
        else
        {
            leftHeroName_UIlocalize.key = StoryConfig.dic[_dialogID].storyRoleName;
            leftHeroName_UIlocalize.gameObject.SetActive(false);
            leftHeroName_UIlocalize.gameObject.SetActive(true);
            ResourceManager.MyResMgr.AddRequest(StoryConfig.dic[_dialogID].storyRoleIcon, "Texture/HeroBody", OnShowHeroIcon, leftIcon_Tex);
        }
    }

    private void SetRightDialog(int _dialogID)
    {
        trLeftDialog.gameObject.SetActive(false);
        trRightDialog.gameObject.SetActive(true);
        rightDialogText_UIlocalize.key = StoryConfig.dic[_dialogID].storyKey;
        rightDialogText_UIlocalize.gameObject.SetActive(false);
        rightDialogText_UIlocalize.gameObject.SetActive(true);
        // Same lookup as SetLeftDialog, but it fills the right-hand widgets and hides the left
        // panel.
        if (StoryConfig.dic[_dialogID].storyRoleName == "self")
        {
            int heroID = 0;
            for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
            {
                heroID = HeroInfo.Instance().heroTeamIDList[i];
                if (heroID != 0)
                {
                    break;
                }
            }

            rightHeroName_UIlocalize.key = Hero.dic[heroID].heroName;
            rightHeroName_UIlocalize.gameObject.SetActive(false);
            rightHeroName_UIlocalize.gameObject.SetActive(true);
            ResourceManager.MyResMgr.AddRequest("HeroBody_" + Hero.dic[heroID].heroIcon, "Texture/HeroBody", OnShowHeroIcon, rightIcon_Tex);
        }
        else
        {
            rightHeroName_UIlocalize.key = StoryConfig.dic[_dialogID].storyRoleName;
            rightHeroName_UIlocalize.gameObject.SetActive(false);
            rightHeroName_UIlocalize.gameObject.SetActive(true);
            ResourceManager.MyResMgr.AddRequest(StoryConfig.dic[_dialogID].storyRoleIcon, "Texture/HeroBody", OnShowHeroIcon, rightIcon_Tex);
        }
    }

    private void OnShowIcons(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    private void OnShowHeroIcon(Object assert, object arg)
    {
        // The cast throws if arg is not a UITexture; the as-cast below gives a null texture when
        // the asset is not a Texture2D.
        UITexture texIcon = (UITexture)arg;
        texIcon.mainTexture = (assert as Texture2D);
    }
}
