/*
 * Runs the shared on-screen frame that stays around the game's screens: it shows and hides the
 * shared widgets, keeps the player and resource labels in step with the PlayerInfo, BankInfo and
 * VIPManager singletons, and handles the menu buttons that switch screens. Navigation rests on
 * four shared values: currentFrameID, lastFrameID, enterMenuFrameID and isEnterMenu. Each menu
 * handler hides the current screen, shows a target through CommonUIManager and writes the screen
 * that target's Back button should return to. OnClickBackBtn reads the same values later to choose
 * where Back leads. InitPlayerInfo and InitResourceInfo must run before the change handlers fire,
 * because they are what subscribe them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonFrame : MonoBehaviour
{
    /// <summary>
    /// Public instance, so other components can subscribe to the menu-tray toggle through
    /// _event._eventOnClickShowAllBtns.
    /// </summary>
    public CommonFrameEvent _event = new CommonFrameEvent();

    /// <summary>
    /// Holds the menu-tray event so listeners can subscribe without a reference to the rest of this
    /// component; OnClickShowAllBtns raises it with true when the tray opens and false when it
    /// closes.
    /// </summary>
    public class CommonFrameEvent
    {
        public delegate void OnClickShowAllBtns(bool bShow);
        public event OnClickShowAllBtns _eventOnClickShowAllBtns;
        public void OnClickShowAllBtnsEvent(bool bShow)
        {
            // Invoking a delegate with no subscribers would throw a NullReferenceException, so the
            // event is raised only when something has subscribed.
            if (_eventOnClickShowAllBtns != null)
            {
                _eventOnClickShowAllBtns(bShow);
            }
        }
    }

    //现在所打开的界面
    private ID_FRAME _currentFrameID = ID_FRAME.ID_MAINFRAME;
    //进入菜单之前的界面
    private ID_FRAME _enterMenuFrameID = ID_FRAME.ID_MAINFRAME;

    public Transform trGoldInfo;
    public Transform trDiaInfo;
    public Transform trOtherResourceInfo;
    public Transform trMenuBtn;
    public Transform trBackBtn;
    public Transform trPlayerInfo;
    public Transform trMessage;
    public Transform trBK;
    public Transform trBlackBackGround1;
    public Transform trBlackBackGround2;

    public PlayerInfomations playerInfo;
    public ResourceInfomations resourceInfo;
    
    // 记录在这个界面点击菜单之前的界面,以便在进入菜单后,退回到进入菜单之前的界面.
    private ID_FRAME _lastFrameID;

    /// <summary>
    /// 返回按钮后记录上一个界面的ID,以便出菜单后按返回键时返回之前的界面
    /// </summary>
    public ID_FRAME lastFrameID
    {
        get { return _lastFrameID; }
        set { _lastFrameID = value; }
    }
    /// <summary>
    /// 当前界面ID
    /// </summary>
    public ID_FRAME currentFrameID
    {
        get { return _currentFrameID; }
        set { _currentFrameID = value; }
    }

    /// <summary>
    /// 进入菜单之前打开的界面,当退出菜单时,回到该界面
    /// </summary>
    public ID_FRAME enterMenuFrameID
    {
        get { return _enterMenuFrameID; }
        set { _enterMenuFrameID = value; }
    }

    /// <summary>
    /// Set to true when a menu screen is first opened from outside the menu, and cleared only by
    /// some branches of OnClickBackBtn; while it is true, later menu screens reuse enterMenuFrameID
    /// as their Back target.
    /// </summary>
    private bool _isEnterMenu = false;
    /// <summary>
    /// 当进入菜单界面时,从菜单中点击其他界面时,要将进入菜单的界面存起来.
    /// </summary>
    public bool isEnterMenu
    {
        get { return _isEnterMenu; }
        set { _isEnterMenu = value; }
    }

    public UILabel _lbVip;
    public GameObject _btnFirstCharge;

    public  Elem_GlobalMask _goGlobalMask;
    public Elem_GlobalMask GlobalMask
    {
        get
        {
            return _goGlobalMask;
        }
    }

    /// <summary>
    /// The VIP handlers are added here and removed in OnDestroy, so the VIPManager singleton keeps
    /// no reference to a destroyed frame.
    /// </summary>
    void Start()
    {
        VIPManager.Instance._event._eventOnVIPLevelChanged += _event__eventOnVIPLevelChanged;
        VIPManager.Instance._event._eventOnRechargeFirstAward += _event__eventOnRechargeFirstAward;
    }

    void OnDestroy()
    {
        // These are set to null, not unsubscribed, so any other handler on the same PlayerInfo and
        // BankInfo delegates is dropped as well.
        PlayerInfo.Instance().Player_Level_Change_Event = null;
        PlayerInfo.Instance().player_Head_Icon_Change_Event = null;
        PlayerInfo.Instance().player_Nick_Name_Change_Event = null;
        PlayerInfo.Instance().player_Head_Frame_Change_Event = null;
        BankInfo.Instance().Change_Event = null;
        VIPManager.Instance._event._eventOnVIPLevelChanged -= _event__eventOnVIPLevelChanged;
        VIPManager.Instance._event._eventOnRechargeFirstAward -= _event__eventOnRechargeFirstAward;
    }

    /// <summary>
    /// The menu tray is not reopened here, so it stays collapsed after ShowAll even though HideAll
    /// closes it.
    /// </summary>
    public void ShowAll()
    {
        ShowBackBtn();
        ShowMenuBtn();
        ShowMessage();
        ShowPlayerInfo();
        ShowResource();
        ShowBK();
        ShowBlackBackGround1();
        ShowBlackBackGround2();
    }

    public void HideAll()
    {
        HideBackBtn();
        HideMenuBtn();
        HideMessage();
        HidePlayerInfo();
        HideResource();
        HideBK();
        // Also clears isClickAllBtns, so the next tap on the menu button opens the tray instead of
        // closing it.
        HideAllBtns();
        HideBlackBackGround1();
        HideBlackBackGround2();
    }

    public void ShowResource()
    {
        trGoldInfo.gameObject.SetActive(true);
        trDiaInfo.gameObject.SetActive(true);
        trOtherResourceInfo.gameObject.SetActive(true);
    }

    public void HideResource()
    {
        trGoldInfo.gameObject.SetActive(false);
        trDiaInfo.gameObject.SetActive(false);
        trOtherResourceInfo.gameObject.SetActive(false);
    }

    public void ShowMenuBtn()
    {
        // activeInHierarchy is also false when a parent is inactive, so in that case
        // SetActive(true) still runs, and the button appears once the parent becomes active.
        if (!trMenuBtn.gameObject.activeInHierarchy)
        {
            trMenuBtn.gameObject.SetActive(true);
        }
    }

    public void HideMenuBtn()
    {
        trMenuBtn.gameObject.SetActive(false);
    }

    public void ShowBackBtn()
    {
        trBackBtn.gameObject.SetActive(true);
    }

    public void HideBackBtn()
    {
        trBackBtn.gameObject.SetActive(false);
    }

    public void ShowMessage()
    {
        trMessage.gameObject.SetActive(true);
    }

    public void HideMessage()
    {
        trMessage.gameObject.SetActive(false);
    }

    public void ShowPlayerInfo()
    {
        trPlayerInfo.gameObject.SetActive(true);
    }

    public void HidePlayerInfo()
    {
        trPlayerInfo.gameObject.SetActive(false);
    }

    public void ShowBK()
    {
        trBK.gameObject.SetActive(true);
    }

    public void HideBK()
    {
        trBK.gameObject.SetActive(false);
    }

    public void ShowBlackBackGround1()
    {
        trBlackBackGround1.gameObject.SetActive(true);
    }

    public void HideBlackBackGround1()
    {
        trBlackBackGround1.gameObject.SetActive(false);
    }

    public void ShowBlackBackGround2()
    {
        trBlackBackGround2.gameObject.SetActive(true);
    }

    public void HideBlackBackGround2()
    {
        trBlackBackGround2.gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    public void InitPlayerInfo()
    {
        // Fills the labels once from the current PlayerInfo values; later changes arrive through
        // the delegates subscribed below.
        playerInfo.playerLevel_UIlabel.text = PlayerInfo.Instance().playerLevel.ToString();
        playerInfo.playerNickName_UIlabel.text = PlayerInfo.Instance().playerNickname;
        ChangePlayerHeadIcon();
        ChangePlayerHeadFrame();
        // Each delegate is cleared before the handler is added, so calling InitPlayerInfo again
        // leaves one subscription and not a second copy.
        PlayerInfo.Instance().Player_Level_Change_Event = null;
        PlayerInfo.Instance().Player_Level_Change_Event += new PlayerInfo.VOIDDELEGATE(ChangePlayerLevel);
        PlayerInfo.Instance().player_Head_Icon_Change_Event = null;
        PlayerInfo.Instance().player_Head_Icon_Change_Event += new PlayerInfo.VOIDDELEGATE(ChangePlayerHeadIcon);
        PlayerInfo.Instance().player_Head_Frame_Change_Event = null;
        PlayerInfo.Instance().player_Head_Frame_Change_Event += new PlayerInfo.VOIDDELEGATE(ChangePlayerHeadFrame);
        PlayerInfo.Instance().player_Nick_Name_Change_Event = null;
        PlayerInfo.Instance().player_Nick_Name_Change_Event += new PlayerInfo.VOIDDELEGATE(ChangePlayerNickName);

        //vip
        _lbVip.text = VIPManager.Instance.VIPLevel.ToString();

    }
    /// <summary>
    /// 显示等级变化
    /// </summary>
    private void ChangePlayerLevel()
    {
        playerInfo.playerLevel_UIlabel.text = PlayerInfo.Instance().playerLevel.ToString();
    }
    /// <summary>
    /// 显示玩家头像变化
    /// </summary>
    private void ChangePlayerHeadIcon()
    {
        // Maps the player's head-icon id to a sprite name through HeadIcon.dic, then asks IconSet
        // to find the atlas holding it; OnLoadItemAtlas applies the result to the sprite.
        IconSet.Instance().FindAtlasBySpriteName(HeadIcon.dic[PlayerInfo.Instance().headIconID].iconCircleName, playerInfo.playerHeadIcon_UIsprite, OnLoadItemAtlas);
    }
    /// <summary>
    /// 显示玩家头像框变化
    /// </summary>
    private void ChangePlayerHeadFrame()
    {
        IconSet.Instance().FindAtlasBySpriteName(HeadFrame.dic[PlayerInfo.Instance().headFrameID].frameFileName, playerInfo.playerHeadFrame_UIsprite, OnLoadItemAtlas);
    }
    /// <summary>
    /// Shared callback for head icon and head frame: the atlas is set before the sprite name, so
    /// the name is resolved in the atlas it belongs to.
    /// </summary>
    private void OnLoadItemAtlas(UIAtlas atlas, string spriteName, UISprite sprite)
    {
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// 显示昵称变化
    /// </summary>
    private void ChangePlayerNickName()
    {
        playerInfo.playerNickName_UIlabel.text = PlayerInfo.Instance().playerNickname;
    }
    /// <summary>
    /// 初始化玩家资源信息显示
    /// </summary>
    public void InitResourceInfo()
    {
        // Gold and diamond are always on show; the third slot shows a single item that the player
        // picks in otherPopList.
        resourceInfo.gold_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().Gold.value);
        resourceInfo.diamond_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().Diamond.value);
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run falls through to
        // BankItemID.Skill.
        int nDefaultResource = PlayerPrefs.GetInt("DefaultResource");
        if (nDefaultResource == 0)
        {
            nDefaultResource = (int)BankItemID.Skill;
        }
        // If the chosen item has a value of 0, the loop scans ids from Skill up to the enum length
        // minus one and takes the first with a positive value. For example, with nothing stored,
        // Skill at 0 and the next id at 5, the next id is picked. If every id is 0, the chosen id
        // is kept.
        if (BankInfo.Instance().bankItemDic[(BankItemID)nDefaultResource].value == 0)
        {
            for (int i = (int)BankItemID.Skill; i <= ToolsUseful.GetEnumLength(typeof(BankItemID)) - 1; i++)
            {
                if (BankInfo.Instance().bankItemDic[(BankItemID)i].value > 0)
                {
                    nDefaultResource = i;
                    break;
                }
            }
        }
        try
        {
            // Writes back the id actually chosen, so the next call starts from it.
            PlayerPrefs.SetInt("DefaultResource", nDefaultResource);
        }
        catch (PlayerPrefsException ex)
        {
            Debug.Log("[error]set playerprefs fails: " + ex.Message + ex.StackTrace);
        }
        // OnChangeOtherResource becomes the pop list's selection callback, so a choice made in the
        // list is saved to the same key.
        resourceInfo.otherPopList.InitPopList(nDefaultResource, OnChangeOtherResource);
        // Replaces any earlier BankInfo handler, so only one ChangeResourceInfo is subscribed
        // however often this method runs.
        BankInfo.Instance().Change_Event = null;
        BankInfo.Instance().Change_Event += new BankInfo.VALUECHANGE(ChangeResourceInfo);
    }

    /// <summary>
    /// Called by BankInfo with the id of the item that changed. Gold and diamond text is refreshed
    /// on every call, but only the matching label pulses. For example, a Diamond change restarts
    /// the diamond TweenScale while gold keeps still; any other id goes to the pop list.
    /// </summary>
    public void ChangeResourceInfo(int _resourceID)
    {
        resourceInfo.gold_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().Gold.value);
        resourceInfo.diamond_UIlabel.text = ToolsUseful.TranslateIntToString(BankInfo.Instance().Diamond.value);
        if (_resourceID == (int)BankItemID.Gold)
        {
            // ResetToBeginning is called before enabled is set, so a pulse already under way
            // starts again from its first frame instead of resuming.
            resourceInfo.gold_UIlabel.GetComponent<TweenScale>().ResetToBeginning();
            resourceInfo.gold_UIlabel.GetComponent<TweenScale>().enabled = true;
        }
        else if (_resourceID == (int)BankItemID.Diamond)
        {
            resourceInfo.diamond_UIlabel.GetComponent<TweenScale>().ResetToBeginning();
            resourceInfo.diamond_UIlabel.GetComponent<TweenScale>().enabled = true;
        }
        else
        {
            resourceInfo.otherPopList.ChangeCurrentItemContent(_resourceID);
        }
    }

    /// <summary>
    /// Saves the item picked in the pop list, so InitResourceInfo starts from it next time; a
    /// failed write is only logged, and the choice then holds until the next start.
    /// </summary>
    private void OnChangeOtherResource(int _resourceID)
    {
        try
        {
            PlayerPrefs.SetInt("DefaultResource", _resourceID);
        }
        catch (PlayerPrefsException ex)
        {
            Debug.Log("[error]set playerprefs fails: " + ex.Message + ex.StackTrace);
        }
    }
    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnClickBackBtn()
    {
        Debug.Log("The lastFrameID is " + lastFrameID);
        Debug.Log("The currentFrameID is " + currentFrameID);
        Debug.Log("The enterFrameID is " + enterMenuFrameID);
        // The screen being left is hidden first, whichever screen Back then shows.
        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(currentFrameID);
        if (null != m_CurrentFrame)
        {
            m_CurrentFrame.Hide();
        }
        // Inside the menu, Back returns to the main frame only when the menu was entered from it.
        // Returning to the entry screen clears isEnterMenu. Any other target keeps the flag set,
        // so later menu screens still use the same entry screen.
        if (isEnterMenu)
        {
            if (lastFrameID == ID_FRAME.ID_MAINFRAME && lastFrameID == enterMenuFrameID)
            {
                isEnterMenu = false;
                CommonUIManager.Instance.ShowMainFrame();
                CommonUIManager.Instance.CollectFrame();
            }
            else if (lastFrameID == ID_FRAME.ID_ITEMDETAIL || lastFrameID == ID_FRAME.ID_PETPIECEROUTE)
            {
                // Item detail and pet piece route screens may be opened on top of several screens
                // at once. Back restores a snapshot from CommonFrameManager's queue: each frame in
                // it marked true is shown again, and isEnterMenu is left as it was.
                CurrentFrameInfos info = CommonFrameManager.Instance().currentFrameInfoQueue.Dequeue();
                foreach (KeyValuePair<ID_FRAME, bool> current in info.CurrentFrameDic)
                {
                    if (current.Value)
                    {
                        CommonUIManager.Instance.ShowUI(current.Key, null);
                    }
                }
            }
            else if (lastFrameID == enterMenuFrameID)
            {
                isEnterMenu = false;
                // AfterClickBackBtn runs once the target is shown, so that screen's own Back
                // button is set up for its own previous screen.
                CommonUIManager.Instance.ShowUI(lastFrameID, AfterClickBackBtn);
            }
            else
            {
                CommonUIManager.Instance.ShowUI(lastFrameID, AfterClickBackBtn);
            }
        }
        else
        {
            // Outside the menu, Back never changes isEnterMenu; it returns to the main frame,
            // restores a queued snapshot, or shows lastFrameID.
            if (lastFrameID == ID_FRAME.ID_MAINFRAME)
            {
                CommonUIManager.Instance.ShowMainFrame();
                CommonUIManager.Instance.CollectFrame();
            }
            else if (lastFrameID == ID_FRAME.ID_ITEMDETAIL || lastFrameID == ID_FRAME.ID_PETPIECEROUTE)
            {
                CurrentFrameInfos info = CommonFrameManager.Instance().currentFrameInfoQueue.Dequeue();
                foreach (KeyValuePair<ID_FRAME, bool> current in info.CurrentFrameDic)
                {
                    if (current.Value)
                    {
                        CommonUIManager.Instance.ShowUI(current.Key, null);
                    }
                }
            }
            else
            {
                CommonUIManager.Instance.ShowUI(lastFrameID, AfterClickBackBtn);
            }
        }
        //处理在战斗之前公共界面上的Back按钮，点击Back按钮之后，ClickID不清空的情况
        if (null != GlobalDelegate.Instacne().On_Click_Back_Event)
        {
            GlobalDelegate.Instacne().On_Click_Back_Event();
        }
    }

    /// <summary>
    /// 设置下一个界面(不是主界面)的返回按钮
    /// </summary>
    private void AfterClickBackBtn()
    {
        // Reads lastFrameID when the callback runs, which is the screen OnClickBackBtn just asked
        // to show.
        IFrame m_LastFrame = CommonUIManager.Instance.GetFrame(lastFrameID);
        if (null != m_LastFrame)
        {
            m_LastFrame.SetBackBtn();
        }
    }

    /// <summary>
    /// 是否点击所有菜单
    /// </summary>
    private bool isClickAllBtns = false  ;
    public Transform trAllBtns;
    /// <summary>
    /// 点击显示所有菜单
    /// </summary>
    public int _audioIdOpenBtnClick = 101;
    public int _audioIdHideBtnClick = 102;
        
    /// <summary>
    /// Toggles the tray. Each direction plays its own sound id, changes the tray and flag, then
    /// raises the event with the new state.
    /// </summary>
    public void OnClickShowAllBtns()
    {
        if (!isClickAllBtns)
        {
            AudioManager.instance.Playsound(_audioIdOpenBtnClick);
            ShowAllBtns();
            _event.OnClickShowAllBtnsEvent(true);
        }
        else
        {
            AudioManager.instance.Playsound(_audioIdHideBtnClick);
            HideAllBtns();
            _event.OnClickShowAllBtnsEvent(false);
        }
    }
   
    public UISprite AllBtn_UIsprite;
    public UISprite HeroBtn_UIsprite;
    public UILabel heroText_UIlabel;
    public UISprite PackageBtn_UIsprite;
    public UILabel packageText_UIlabel;
    /// <summary>
    /// 显示所有菜单
    /// </summary>
    public void ShowAllBtns()
    {
        // The tray becomes active before the buttons are highlighted, and the highlight is worked
        // out again on each opening from currentFrameID.
        trAllBtns.gameObject.SetActive(true);
        isClickAllBtns = true;
        AllBtn_UIsprite.spriteName = "ButtonMenuChousen";
        // The hero button is highlighted on the character interface screen and also on the
        // character detail screen, both of which are reached from the hero menu.
        if (currentFrameID == ID_FRAME.ID_CHARACTERINTERFACE
            || currentFrameID == ID_FRAME.ID_CHARACTERDETAIL
            )
        {
            HeroBtn_UIsprite.spriteName = "caidan_yingxiong_2";
            // Color takes components from 0 to 1, so 8-bit channel values are divided by 255; for
            // example, 240f / 255f is about 0.94.
            heroText_UIlabel.color = new Color(240f / 255f, 180f / 255f, 90f / 255f);
            heroText_UIlabel.effectColor = new Color(125f / 255f, 130f / 255f, 140f / 255f);
        }
        else
        {
            HeroBtn_UIsprite.spriteName = "caidan_yingxiong_1";
            heroText_UIlabel.color = new Color(0f, 170f / 255f, 1f);
            heroText_UIlabel.effectColor = new Color(0f, 20f / 255f, 80f / 255f);
        }
        if (currentFrameID == ID_FRAME.ID_BAGFRAME)
        {
            PackageBtn_UIsprite.spriteName = "caidan_beibao_2";
            packageText_UIlabel.color = new Color(240f / 255f, 180f / 255f, 90f / 255f);
            packageText_UIlabel.effectColor = new Color(125f / 255f, 130f / 255f, 140f / 255f);
        }
        else
        {
            PackageBtn_UIsprite.spriteName = "caidan_beibao_1";
            packageText_UIlabel.color = new Color(0f, 170f / 255f, 1f);
            packageText_UIlabel.effectColor = new Color(0f, 20f / 255f, 80f / 255f);
        }

    }
    /// <summary>
    /// 隐藏所有菜单
    /// </summary>
    public void HideAllBtns()
    {
        trAllBtns.gameObject.SetActive(false);
        isClickAllBtns = false;
        AllBtn_UIsprite.spriteName = "ButtonMenu";
    }

    /// <summary>
    /// 点击显示背包按钮
    /// </summary>
    public void OnClickShowBagFrame()
    {
        // Tapping Bag while already in the bag does nothing, and so does tapping it before item
        // data has arrived (isGetItemInfo false).
        if (currentFrameID == ID_FRAME.ID_BAGFRAME )
        {
            return;
        }
        if (PublicHolder.Instance.GlobalData.isGetItemInfo == false)
        {
            return;
        }
       
        CommonUIManager.Instance.HideMainFrame();
        // The Back state for the bag is set in AfterClickShowBagFrame, once the bag has been
        // shown.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_BAGFRAME, AfterClickShowBagFrame);
    }
    /// <summary>
    /// 进入背包界面，设定上一个界面
    /// </summary>
    void AfterClickShowBagFrame()
    {
        // Hides whatever currentFrameID names at the moment the callback runs.
        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(currentFrameID);
        if (m_CurrentFrame != null)
        {
            m_CurrentFrame.Hide();
        }

        IFrame BagFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BAGFRAME);
        if (null != BagFrame)
        {
            BagFrame frame = BagFrame as BagFrame;
            //如果不存在进入菜单之前的界面，则存储进入背包之前的界面,存储进入菜单之前的界面id;
            if (!isEnterMenu)
            {
                // Unlike the pet, lottery and character menus, which record ID_MAINFRAME, the bag
                // records the screen it was opened from as the menu entry point.
                enterMenuFrameID = currentFrameID;
                isEnterMenu = true;
                frame.lastFrame_Id = currentFrameID;
            }
            else//如果已经进来菜单
            {
                frame.lastFrame_Id = enterMenuFrameID;
            }

            BagFrame.SetBackBtn();
            // Item lists are filled only after lastFrame_Id and the Back button are set.
            frame.InitAllItems();
        }
    }
    /// <summary>
    /// 点击显示玩家属性面板
    /// </summary>
    public void OnClickShowPlayerDetail()
    {
        // The callback only looks up the frame and casts it; it sets nothing on it.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_PLAYERDETAILFRAME, AfterLoadPlayerDetailFrame);
    }
    /// <summary>
    /// 在进入玩家属性面板之后,设置相关属性
    /// </summary>
    private void AfterLoadPlayerDetailFrame()
    {
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_PLAYERDETAILFRAME);
        if (null != _frame)
        {
            PlayerDetailFrame playerDetailFrame = _frame as PlayerDetailFrame;
        }
    }
    public void OnBnClickVIP()
    {
        FrameVIP.ShowFrameVIP(FrameVIPInitShowPage.Privilege);
    }

    /// <summary>
    /// 点击显示任务面板
    /// </summary>
    public void OnClickTask()
    {
        // The tray is closed before the task frame opens, so the tray does not stay open on top of
        // it.
        HideAllBtns();
        FrameTask.ShowFrameTask();
    }
    /// <summary>
    ///  点击宠物按钮
    /// </summary>
    public void OnBnClickPet()
    {
        //已经是宠物界面了，不再处理，处理菜单的问题
        if (currentFrameID == ID_FRAME.ID_FRAMEPETLIST)
        {
            return;
        }
        //隐藏其他界面
        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(currentFrameID);
        if (m_CurrentFrame != null)
        {
            m_CurrentFrame.Hide();
        }
        //隐藏主界面
        CommonUIManager.Instance.HideMainFrame();
        // No callback is passed, so the pet list is looked up right after ShowUI, and lastFrame_Id
        // is set only if GetFrame already returns it.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPETLIST);

        FramePetList _framepetlist = (FramePetList)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETLIST);

        if (null != _framepetlist)
        {
            // On first entry into the menu, the entry point is the main frame no matter which
            // screen was showing; later menu screens reuse the entry point already stored.
            if (!isEnterMenu)
            {
                enterMenuFrameID = ID_FRAME.ID_MAINFRAME;
                isEnterMenu = true;
                _framepetlist.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            }
            else
            {
                _framepetlist.lastFrame_Id = enterMenuFrameID;
            }
            _framepetlist.SetBackBtn();
        }
    }
    /// <summary>
    /// 点击宠物进行升级
    /// </summary>
    public void  OnBnClickPetItem(int nPetId)
    {
        //已经是宠物升级界面了，不再处理，
        if (currentFrameID == ID_FRAME.ID_FRAMEPETGRADE)
        {
            return;
        }
        //隐藏其他界面
        CommonUIManager.Instance.GetFrame(currentFrameID).Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMEPETGRADE);

        FramePetGrade _framepetgrade = (FramePetGrade)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETGRADE);

        if (null != _framepetgrade)
        {
            // Both branches set lastFrame_Id to the screen that was showing, so Back from the
            // upgrade screen returns to the screen the pet was picked on. The branch only decides
            // whether enterMenuFrameID is also recorded.
            if (!isEnterMenu)
            {
                enterMenuFrameID = (ID_FRAME)currentFrameID;
                isEnterMenu = true;
                _framepetgrade.lastFrame_Id = (ID_FRAME)currentFrameID;
            }
            else
            {
                _framepetgrade.lastFrame_Id = (ID_FRAME)currentFrameID;
            }
            _framepetgrade.SetBackBtn();
            // Loads the chosen pet's data once the Back button is set.
            _framepetgrade.InitUpdatePet(nPetId);
        }

    }
    
    /// <summary>
    /// 点击显示抽卡按钮
    /// </summary>
    public void OnBnClickLotter()
    {

        if (currentFrameID == ID_FRAME.ID_FRAMELOTTERY)
        {
            return;
        }
        //隐藏其他界面
        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(currentFrameID);
        if (m_CurrentFrame != null)
        {
            m_CurrentFrame.Hide();
        }
        //隐藏主界面
        CommonUIManager.Instance.HideMainFrame();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAMELOTTERY);

        FrameLottery _FrameLottery = (FrameLottery)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMELOTTERY);

        if (null != _FrameLottery)
        {
            // Works like the pet list: on first entry into the menu, the entry point is the main
            // frame, otherwise the entry point already stored is reused.
            if (!isEnterMenu)
            {
                enterMenuFrameID = ID_FRAME.ID_MAINFRAME;
                isEnterMenu = true;
                _FrameLottery.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            }
            else
            {
                _FrameLottery.lastFrame_Id = enterMenuFrameID;
            }
            _FrameLottery.SetBackBtn();
        }
    }

    /// <summary>
    /// 点击显示角色界面
    /// </summary>
    public void ClickshowCharInterface()
    {

        // These checks go through CommonUIManager.Instance.commonFrame, not this instance, and
        // they return early on either character screen, so the hero button does nothing while one
        // is open.
        if (CommonUIManager.Instance.commonFrame.currentFrameID == ID_FRAME.ID_CHARACTERINTERFACE
            || CommonUIManager.Instance.commonFrame.currentFrameID == ID_FRAME.ID_CHARACTERDETAIL)
        {
            return;
        }
        // The character screen opens only once hero data has been received (isGetHeroInfo true).
        if (PublicHolder.Instance.GlobalData.isGetHeroInfo == false)
        {
            return;
        }

        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(currentFrameID);
        if (m_CurrentFrame != null)
        {
            m_CurrentFrame.Hide();
        }
       
        CommonUIManager.Instance.HideMainFrame();
        // Back state is written both here and in AfterClickCharInterface. Whichever runs first
        // sets isEnterMenu if it was clear, so the second one takes the else branch. Both then
        // give ID_MAINFRAME, unless the menu was already entered from elsewhere.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERINTERFACE, AfterClickCharInterface);
        CharacterInterfaceFrame _CharacterInterfaceFrame = (CharacterInterfaceFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);

        if (null != _CharacterInterfaceFrame)
        {
            if (!isEnterMenu)
            {
                enterMenuFrameID = ID_FRAME.ID_MAINFRAME;
                isEnterMenu = true;
                _CharacterInterfaceFrame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            }
            else
            {
                _CharacterInterfaceFrame.lastFrame_Id = enterMenuFrameID;
            }
            _CharacterInterfaceFrame.SetBackBtn();
        }
        
    }

    private void AfterClickCharInterface()
    {
        // Hides the frame named by commonFrame.currentFrameID when the callback runs.
        IFrame m_CurrentFrame = CommonUIManager.Instance.GetFrame(CommonUIManager.Instance.commonFrame.currentFrameID);
        if (m_CurrentFrame != null)
        {
            m_CurrentFrame.Hide();
        }

        IFrame CharacterInterfaceFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
        if (null != CharacterInterfaceFrame)
        {
            CharacterInterfaceFrame frame = CharacterInterfaceFrame as CharacterInterfaceFrame;
            //如果不存在进入菜单之前的界面，则存储进入菜单之前的界面id;
            if (!CommonUIManager.Instance.commonFrame.isEnterMenu)
            {
                CommonUIManager.Instance.commonFrame.enterMenuFrameID = ID_FRAME.ID_MAINFRAME;
                CommonUIManager.Instance.commonFrame.isEnterMenu = true;
                frame.lastFrame_Id = ID_FRAME.ID_MAINFRAME;
            }
            else//如果已经进来菜单
            {
                frame.lastFrame_Id = CommonUIManager.Instance.commonFrame.enterMenuFrameID;
            }

            CharacterInterfaceFrame.SetBackBtn();
            // Init is always called with PlayerBattleSeq when the screen is opened from the menu.
            frame.Init(BattleSeqType.PlayerBattleSeq);
        }
    }

    /// <summary>
    /// 点击英雄item，进入英雄详细
    /// </summary>
    /// <param name="nHeroId"></param>
    public void OnBnClickHeroItem(int nHeroId)
    {
        if (currentFrameID == ID_FRAME.ID_CHARACTERDETAIL)
        {
            return;
        }

        // Defaults to PlayerBattleSeq and takes the character interface's current battleSeqType
        // when that frame exists, so the detail view shows the same sequence as the list it came
        // from.
        BattleSeqType battleSeqType = BattleSeqType.PlayerBattleSeq;
        IFrame characterInterfaceFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE );
        if (characterInterfaceFrame != null)
        {
            battleSeqType = (characterInterfaceFrame as CharacterInterfaceFrame).battleSeqType;
        }

        CommonUIManager.Instance.GetFrame(currentFrameID).Hide();
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERDETAIL);
        CharacterDetailFrame _CharacterDetailFrame = (CharacterDetailFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL);

        if (null != _CharacterDetailFrame)
        {
            // As with the pet upgrade screen, lastFrame_Id is the screen that was showing, so Back
            // returns to the hero list. The entry point is recorded only on first entry into the
            // menu.
            if (!isEnterMenu)
            {
                enterMenuFrameID = (ID_FRAME)currentFrameID;
                isEnterMenu = true;
                _CharacterDetailFrame.lastFrame_Id = (ID_FRAME)currentFrameID;
            }
            else
            {
                _CharacterDetailFrame.lastFrame_Id = (ID_FRAME)currentFrameID;
            }
            _CharacterDetailFrame.SetBackBtn();
            _CharacterDetailFrame.Init(nHeroId,battleSeqType);
        }

    }

    public void OnBnClickRank()
    {
        FrameRankList.ShowFrameRankList(101);
    }

    public void OnBnClickShowOrHideChatFrame()
    {
        // ShowAndGetFrame returns the chat frame, and OnBnClickShowOrHide then toggles it, so the
        // same button both opens and closes chat.
        FrameChat frame = ToolsUseful.ShowAndGetFrame<FrameChat >(ID_FRAME.ID_FRAME_CHAT);
        frame.OnBnClickShowOrHide();
    }

    void _event__eventOnVIPLevelChanged(int nCurLv)
    {
        _lbVip.text = nCurLv.ToString();
    }

    void _event__eventOnRechargeFirstAward()
    {
        // Once the first-recharge reward is claimed, its button is hidden for as long as this
        // frame exists.
        _btnFirstCharge.gameObject.SetActive(false);
    }

    public void OnBnClickBuyGold()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAME_BUYGOLD);
    }

    public void OnBnClickFirstCharge()
    {
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_FRAME_PayFirst);
    }

    public void OnBnClicRecharge()
    {
        FrameVIP.ShowFrameVIP(FrameVIPInitShowPage.Purchase);
    }

    public void OnBnClickFirend()
    {
        // Shows a localized notice for 2 seconds; no friend screen is opened.
        string k = string.Format(Localization.Get("zanweikaifangjingqingqidai"), new object[0]);
        MessageBox.instance.ShowMessage(k, 2.0f);
    }
}
