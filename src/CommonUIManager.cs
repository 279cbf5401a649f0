/*
 * Keeps one persistent manager for the game's UI frames: it maps each ID_FRAME to a prefab name
 * and screen anchor, loads a frame's prefab on first request, and shows, hides or destroys frames
 * on demand. ShowUI is the entry point: it calls Load when the id is not yet in m_LoadedFrame,
 * whose resource callback creates the object, registers it in one of nine per-anchor dictionaries
 * and falls into OnLoad; otherwise it goes straight to OnLoad, which shows the frame and applies
 * the CommonFrame decorations. The per-anchor dictionaries and m_LoadedFrame must stay in step,
 * because CollectFrame removes frames from both, so the next ShowUI loads them again. A timer in
 * FixedUpdate and the loading-finish event both trigger that collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonUIManager : MonoBehaviour
{

    /// <summary>
    /// Holds the single live manager; Awake sets it and destroys any later copy, and the resource
    /// callback goes through it.
    /// </summary>
    public GameObject[] pannels;
    public CommonFrame commonFrame;
    public static CommonUIManager Instance;
    public GameObject commonGo;


    //锚点
    public Transform anchorUpLeft;
    public Transform anchorUpCenter;
    public Transform anchorUpRight;

    public Transform anchorCenterLeft;
    public Transform anchorCenterCenter;
    public Transform anchorCenterRight;

    public Transform anchorDownLeft;
    public Transform anchorDownCenter;
    public Transform anchorDownRight;

    /// <summary>
    /// Raised at the end of every OnLoad, so subscribers hear about each show of a frame, not only
    /// its first load.
    /// </summary>
    public CommonUIManagerEvent _event = new CommonUIManagerEvent();

    private bool m_bNoticeShown0 = false;
    private bool m_bNoticeShown1 = false;
    private bool m_bNoticeShown2 = false;
    private float lastClearGameObjectTime = 0f;
    private int camearMask;
    //挂在各个界面级别上的gameobject
    private Dictionary<ID_FRAME, IFrame> m_frameUpLeftDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameUpCenterDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameUpRightDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameCenterLeftDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameCenterCenterDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameCenterRightDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameDownLeftDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameDownCenterDIc;
    private Dictionary<ID_FRAME, IFrame> m_frameDownRightDIc;

    //当前所有UI资源编号的存储
    public Dictionary<ID_FRAME, FrameBuff> m_buff;
    //加载后的UI资源
    public Dictionary<ID_FRAME, IFrame> m_LoadedFrame;

    public delegate void HideInforGo();
    public HideInforGo onHideInforGo;
    public delegate void VOIDDELEGATE();
    public Transform[] gameUI;
    public MainFrame mainFrame;
    public UISprite CDTime_SKill2_UIsprite;//技能间CD图片
    public UISprite CDTime_Skill3_UIsprite;
    public UISprite Jumpbtn_UIsprite;//跳跃按钮图片
    public UISprite Firebtn_UIsprite;
    private bool checkEnable = true;
    private bool Reposition = true;
    private bool bShow = false;



    //预载UI资源
    private float createObjectErase = 0.1f;
    //记录正在在预载UI标志
    private Dictionary<ID_FRAME, VOIDDELEGATE> m_LoadingBuff;

    /// <summary>
    /// The dictionaries are allocated at construction so they exist before Awake runs Init and
    /// before any other script calls in.
    /// </summary>
    public CommonUIManager()
    {
        m_frameUpLeftDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameUpCenterDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameUpRightDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameCenterLeftDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameCenterCenterDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameCenterRightDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameDownLeftDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameDownCenterDIc = new Dictionary<ID_FRAME, IFrame>();
        m_frameDownRightDIc = new Dictionary<ID_FRAME, IFrame>();

        m_buff = new Dictionary<ID_FRAME, FrameBuff>();
        m_LoadedFrame = new Dictionary<ID_FRAME, IFrame>();

        m_LoadingBuff = new Dictionary<ID_FRAME, VOIDDELEGATE>();
    }

    /// <summary>
    /// Singleton setup: the first instance keeps its grandparent object alive across scene loads,
    /// and any later instance destroys its own grandparent so only one UI tree survives.
    /// </summary>
    private void Awake()
    {   //Instance为单例
        if (null == Instance)
        {
            Instance = this;
            DontDestroyOnLoad(transform.parent.parent.gameObject);//常驻场景
            // Assigning null first drops every handler already on the event, so after this line
            // InitScene is its only subscriber.
            GlobalDelegate.Instacne().On_Loading_Finish_Event = null;
            GlobalDelegate.Instacne().On_Loading_Finish_Event += InitScene;
            // Init fills m_buff, so ShowUI works only after the first instance has woken.
            Init();
        }
        else
        {
            Destroy(transform.parent.parent.gameObject);
        }
    }

    private void Start()
    {

    }

    void OnDestroy()
    {
        // Removes this instance's handler so the event does not call into a destroyed manager.
        GlobalDelegate.Instacne().On_Loading_Finish_Event -= InitScene;
    }

    /// <summary>
    /// Runs when a scene load completes and reads the name of the scene that was loaded;
    /// "MainFrame" shows the main frame and then frees inactive frames, "game" only frees them, and
    /// any other name does nothing.
    /// </summary>
    void InitScene()
    {
        if (PublicHolder.Instance.GlobalData.ST_To_loadScene == "MainFrame")
        {
            //显示主框架页面
            ShowMainFrame();
            CollectFrame();
        }
        if (PublicHolder.Instance.GlobalData.ST_To_loadScene == "game")
        { 
            CollectFrame();
        }
    }

    /// <summary>
    /// Registration table for every frame this manager can show; each call writes one m_buff entry,
    /// so registering an id again replaces the earlier name and anchor. Only the chat frame uses a
    /// non-centre anchor.
    /// </summary>
    public void Init()
    {
        //All Signle UI Frame Register Here~!
        RegisterUIBuff(ID_FRAME.ID_BAGFRAME, "BagFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_LOGINFRAME, "LoginFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHARACTERINTERFACE, "CharacterInterfaceFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHARACTERDETAIL, "CharacterDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_LOADINGFRAME, "LoadingFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHARCHOOSEFRAME, "CharacterChooseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_STAGECHOOSE, "StageChooseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_STAGEDETAIL, "StageDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHALLENGESTAR, "ChallengeStarFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_DIALOG, "DialogFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_GAMEEND, "GameEndFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_WIPERESULT, "WipeResultFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_BATTLEFRAME, "BattleFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_PAUSE, "PauseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_EQUIP, "EquipItemFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_RESOURCEVIEWER, "ResourceViewerFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_QTE, "QTEFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_GAMELOSE, "GameLoseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHOOSEWARNING, "ChooseWarningFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_NORMALWARNING, "NormalWarningFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMECOMBINESKILL, "FrameConbimeSkill", FrameAnchorPoint.FAP_CENTERCENTER);

        RegisterUIBuff(ID_FRAME.ID_MAINFRAME, "MainFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEBUILDRESCREATOR, "FrameBuildingResCreator", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEBUILDSTORAGE, "FrameBuildingStorage", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_PLAYERDETAILFRAME, "PlayerDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHANGENICKFRAME, "ChangeNickFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_HEADICONCHOOSE, "HeadIconChooseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_HEADFARAMECHOOSE, "HeadFrameChooseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEBUILDUPGRADE, "FrameBuidingUpgrade", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_MAKEITEMBUILD, "MakeItemBuildingFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEBUILDUPINFO, "FrameBuildingLeveUpInfo", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_ITEMDETAIL, "ItemDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_MAKEITEMDETAIL, "MakeItemDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_RESOURCEDETAIL, "ResourceDetailFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHOOSEWEAPON, "ChooseWeaponFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHOOSEWIDGET, "ChooseWidgetFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_CHOOSEWARNINGRESOURCE, "ChooseWarningResourceFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPETGRADE, "FramePetGrade", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_MESSAGEBOX, "MessageBox", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPETLIST, "FramePetList", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_PETPIECEROUTE, "PetPieceObtain", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_ITEMCHOOSENUM, "ItemChooseNumFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_ENDLESSENTRY, "EndlessEntryFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_PETCHOOSE, "PetChooseFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_ENDLESSGAMEOVER, "EndlessGameEndFrame", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMELOGIN, "FrameLogin", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEMASK, "FrameMask", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMERANKLIST, "FrameRankList", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPVPLOSE, "FramePvPLose", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPVPWIN, "FramePvPWin", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMESHOPITEMDETAIL, "FrameShopItemDetail", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEARENA, "FrameArena", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEARENARECORDLIST, "FramePvPRecord", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPVPHELP, "FramePvPHelp", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMERANDOMSHOP, "FrameRandomShop", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEMAILBOX, "FrameMailBox", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEMAILDETAIL, "FrameMailDetail", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMETASK, "FrameTask", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEPLAYERLEVELUP, "FramePlayerLevelUp", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMEENDLESSHELP, "FrameEndlessHelp", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAMELOTTERY, "FrameLottery", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAME_CHAT, "FrameChat", FrameAnchorPoint.FAP_CENTERLEFT);//队伍聊天框架
        RegisterUIBuff(ID_FRAME.ID_FRAME_BUYGOLD, "FrameDiamondToGold", FrameAnchorPoint.FAP_CENTERCENTER);//兑换界面
        RegisterUIBuff(ID_FRAME.ID_FRAME_SYSTEMSETTING, "FrameSystemSetting", FrameAnchorPoint.FAP_CENTERCENTER);//系统设置
        RegisterUIBuff(ID_FRAME.ID_FRAME_EXHIBITSHOW, "FrameExhibitShow", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAME_VIP, "FrameVIP", FrameAnchorPoint.FAP_CENTERCENTER);
        RegisterUIBuff(ID_FRAME.ID_FRAME_PayFirst, "FramePayFirst", FrameAnchorPoint.FAP_CENTERCENTER);//首冲
        RegisterUIBuff(ID_FRAME.ID_FRAME_ActivationCode, "FrameActivationCode", FrameAnchorPoint.FAP_CENTERCENTER);//兑换码


    }

    /// <summary>
    /// 获取当前的锚点位置
    /// </summary>
    /// <param name="anchor"></param>
    /// <returns>锚点Transform</returns>
    public Transform GetAnchor(FrameAnchorPoint anchor)
    {
        // Any anchor value outside the nine cases falls back to the centre-centre transform.
        Transform ret = anchorCenterCenter;
        switch (anchor)
        {
            case FrameAnchorPoint.FAP_UPLEFT:
                ret = anchorUpLeft;
                break;
            case FrameAnchorPoint.FAP_UPCENTER:
                ret = anchorUpCenter;
                break;
            case FrameAnchorPoint.FAP_UPRIGHT:
                ret = anchorUpRight;
                break;
            case FrameAnchorPoint.FAP_CENTERLEFT:
                ret = anchorCenterLeft;
                break;
            case FrameAnchorPoint.FAP_CENTERCENTER:
                ret = anchorCenterCenter;
                break;
            case FrameAnchorPoint.FAP_CENTERRIGHT:
                ret = anchorCenterRight;
                break;
            case FrameAnchorPoint.FAP_DOWNLEFT:
                ret = anchorDownLeft;
                break;
            case FrameAnchorPoint.FAP_DOWNCENTER:
                ret = anchorDownCenter;
                break;
            case FrameAnchorPoint.FAP_DOWNRIGHT:
                ret = anchorDownRight;
                break;
        }
        return ret;
    }

    /// <summary>
    /// 记录所有的UI控件的控制号码
    /// </summary>
    /// <param name="id">the frame id,from enumeration ID_FRAME</param>
    /// <param name="resName">the frame name</param>
    /// <param name="anchor">the frame rightbottom anchor</param>
    private void RegisterUIBuff(ID_FRAME id, string resName, FrameAnchorPoint anchor)
    {
        // The indexer assignment overwrites an existing entry for the same id instead of throwing.
        FrameBuff buff = new FrameBuff();
        buff.ResName = resName;
        buff.anchor = anchor;
        m_buff[id] = buff;
    }

    /// <summary>
    /// 获取已经加载在场景中的控件
    /// </summary>
    /// <param name="id">the frame id,from enumeration ID_FRAME</param>
    /// <returns>控件中断IFrame</returns>
    public IFrame GetFrame(ID_FRAME id)
    {
        // Searches the nine anchor dictionaries in a fixed order and returns the first hit;
        // returns null for a frame that was never loaded or has since been collected.
        IFrame tmpFrame;
        if (m_frameUpLeftDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameUpCenterDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameUpRightDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameCenterLeftDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameCenterCenterDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameCenterRightDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameDownLeftDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameDownCenterDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        if (m_frameDownRightDIc.TryGetValue(id, out tmpFrame))
            return tmpFrame;
        return null;
    }

    /// <summary>
    /// 将控件控制码与UI绘制关联
    /// </summary>
    /// <param name="id"></param>
    /// <param name="frame"></param>
    /// <param name="ap">锚点枚举</param>
    public void RegisterUI(ID_FRAME id, IFrame frame, FrameAnchorPoint ap)
    {
        // The id is written onto the frame before storing it, so the frame knows its own key.
        frame.m_id = id;
        PublicHolder.Instance.GlobalData.Logger(frame.m_id);
        // The anchor chooses which dictionary holds the frame; an anchor outside the listed cases
        // leaves the frame in no dictionary, so GetFrame and OnLoad will not find it.
        switch (ap)
        {
            case FrameAnchorPoint.FAP_UPLEFT:
                m_frameUpLeftDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_UPCENTER:
                m_frameUpCenterDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_UPRIGHT:
                m_frameUpRightDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_CENTERLEFT:
                m_frameCenterRightDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_CENTERCENTER:
                m_frameCenterCenterDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_CENTERRIGHT:
                m_frameCenterRightDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_DOWNLEFT:
                m_frameDownLeftDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_DOWNCENTER:
                m_frameDownCenterDIc[id] = frame;
                break;
            case FrameAnchorPoint.FAP_DOWNRIGHT:
                m_frameDownRightDIc[id] = frame;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 显示界面菜单类型
    /// </summary>
    /// <param name="_frame"></param>
    void ShowMenuType(IFrame _frame)
    {
        //若为POP则跳出
        if (_frame.frameMenuType == FrameMenuType.POP)
            return;

        //若为MENU则显示menu框体
        if (commonFrame != null)
        {
            // Everything is hidden first so that only the flags of the frame now shown decide
            // which shared parts are visible; a flag left false keeps its part hidden.
            commonFrame.HideAll();
            if (_frame.isRequireBack)
            {
                commonFrame.ShowBackBtn();
            }
            if (_frame.isRequireBK)
            {
                commonFrame.ShowBK();
            }
            // The menu button is held back when the frame was opened from the item detail or pet
            // piece route frames, even if the frame asks for it.
            if (_frame.isRequireMenu && _frame.lastFrame_Id != ID_FRAME.ID_ITEMDETAIL && _frame.lastFrame_Id != ID_FRAME.ID_PETPIECEROUTE)
            {
                commonFrame.ShowMenuBtn();
            }
            if (_frame.isRequireMessage)
            {
                commonFrame.ShowMessage();
            }
            if (_frame.isRequirePlayerInfo)
            {
                commonFrame.ShowPlayerInfo();
            }
            if (_frame.isRequireResource)
            {
                commonFrame.ShowResource();
            }
            if (_frame.isRequireBlackBackGround1)
            {
                commonFrame.ShowBlackBackGround1();
            }
            if (_frame.isRequireBlackBackGround2)
            {
                commonFrame.ShowBlackBackGround2();
            }
        }

    }

    // set the delegate for after resource finish load
    private void OnResourceCallBack(UnityEngine.Object assert, System.Object arg)
    {
        // get frame info
        ID_FRAME id = (ID_FRAME)arg;

        // create frame gameobject
        GameObject frameObject = Instantiate(assert, Vector3.zero, Quaternion.identity) as GameObject;
        // The frame object is kept across scene loads, as the manager is, so loaded frames survive
        // scene changes until CollectFrame destroys them.
        frameObject.SetActive(true);
        DontDestroyOnLoad(frameObject);
        // set frame anchor and rotation
        frameObject.transform.parent = Instance.GetAnchor(m_buff[id].anchor);
        frameObject.transform.localPosition = Vector3.zero;
        frameObject.transform.localScale = Vector3.one;
        frameObject.transform.localRotation = Quaternion.identity;

        // set common information
        IFrame frame = frameObject.GetComponent<IFrame>();
        UIPanel panel = frameObject.GetComponent<UIPanel>();

        // register into new own 
        Instance.RegisterUI(id, frame, m_buff[id].anchor);

        // load frame information
        frame.OnLoad();
        frame.Hide();
        frame.m_id = id;

        // add into load cache
        m_LoadedFrame[id] = frame;

        // show frame goto now
        OnLoad(id, m_LoadingBuff[id]);

        // remove load flag
        m_LoadingBuff.Remove(id);
    }

    /// <summary>
    /// Starts at most one resource request per id. A second call while the request is pending only
    /// replaces the stored callback, so the last caller's callback wins: ShowUI(A, cb1) then
    /// ShowUI(A, cb2) before loading ends sends one request and runs only cb2.
    /// </summary>
    private void Load(ID_FRAME id, VOIDDELEGATE onShowFrame = null)
    {
        if (!m_LoadingBuff.ContainsKey(id))
        {
            m_LoadingBuff[id] = onShowFrame;
            // The prefab is requested by its registered name with "UI" as the second argument; the
            // id travels as the request argument so OnResourceCallBack can tell which frame
            // arrived.
            ResourceManager.MyResMgr.AddRequest(m_buff[id].ResName, "UI", OnResourceCallBack, id);
        }
        else
        {
            m_LoadingBuff[id] = onShowFrame;
        }
    }

    /// <summary>
    /// Shows the frame for id from every anchor dictionary that contains it and applies its menu
    /// decorations, then runs the optional callback and raises the loaded event. If the id is in no
    /// dictionary, nothing is shown, but the callback and event still run.
    /// </summary>
    private void OnLoad(ID_FRAME id, VOIDDELEGATE onShowFrame = null)
    {
        PublicHolder.Instance.GlobalData.Logger("Enter Onload");
        if (m_frameUpLeftDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameUpLeftDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameUpCenterDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameUpCenterDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameUpRightDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameUpRightDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameCenterLeftDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameCenterLeftDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameCenterCenterDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameCenterCenterDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameCenterRightDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameCenterRightDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameDownLeftDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameDownLeftDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameDownCenterDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameDownCenterDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        if (m_frameDownRightDIc.ContainsKey(id))
        {
            IFrame tmpFrame = m_frameDownRightDIc[id];
            tmpFrame.Show();
            ShowMenuType(tmpFrame);
        }
        // The caller's callback runs only after the frame is visible, so it can rely on the frame
        // being shown.
        if (onShowFrame != null)
        {
            onShowFrame();
            PublicHolder.Instance.GlobalData.Logger("Enter onshowFrame");
        }
        _event.OnLoadedAct(id);
    }

    /// <summary>
    ///显示UI
    /// </summary>
    /// <param name="id">the frame id,from enumeration ID_FRAME</param>
    /// <param name="onShowFrame">load end and display interface behind performed function</param>
    public void ShowUI(ID_FRAME id, VOIDDELEGATE onShowFrame = null, bool bCanOpen = false)
    {
        switch (id)
        {
            // Opening any of these five frames first hides every registered frame, including the
            // main frame.
            case ID_FRAME.ID_BAGFRAME:
            case ID_FRAME.ID_CHARACTERINTERFACE:
            case ID_FRAME.ID_CHARACTERDETAIL:
            case ID_FRAME.ID_FRAMEPETGRADE:
            case ID_FRAME.ID_FRAMEPETLIST:
                Debug.LogWarning("<color=orange>[Warning]</color>---These Line Codes is Temp For Version Today, You Must Refactor Code Frame Next !!");
                HideAll();
                break;
            case ID_FRAME.ID_UNLIMITENTRYFRAME:
                break;
            case ID_FRAME.ID_MESSAGEBOX:
                break;

            default:
                break;
        }
        // m_LoadedFrame decides the path: an id missing there, whether never loaded or collected,
        // goes through an asynchronous Load; otherwise the frame is shown at once.
        if (!m_LoadedFrame.ContainsKey(id))
        {
            Load(id, onShowFrame);
        }
        else
        {
            OnLoad(id, onShowFrame);
        }
    }

    /// <summary>
    /// Triggers a cleanup whenever more than 300 seconds of game time have passed since the last
    /// one; starting from 0, the first cleanup happens on the first fixed step after Time.time
    /// passes 300, and the timestamp is then reset.
    /// </summary>
    private void FixedUpdate()
    {
        if (Time.time - lastClearGameObjectTime > 300)
        {
            CollectGameObject();
            lastClearGameObjectTime = Time.time;
        }
    }

    /// <summary>
    /// Frames are collected only when GameManager.Instance exists and GameManager.self.state is
    /// GameState.run; the object pool, resource manager cache and unused Unity assets are cleared
    /// in every case.
    /// </summary>
    public void CollectGameObject()
    {
        if (null != Instance && null != GameManager.Instance && (GameManager.self.state == GameState.run))
        {
            Instance.CollectFrame();
        }
        ObjectPool.Instance().ClearAllObject();
        ResourceManager.MyResMgr.ClearObject();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Destroys every frame whose bActive is false, anchor by anchor, and removes it from both its
    /// anchor dictionary and m_LoadedFrame, so a later ShowUI loads it again. Each anchor uses two
    /// passes, gathering into tmpDic and then removing, because removing from a Dictionary while
    /// iterating it throws InvalidOperationException.
    /// </summary>
    public void CollectFrame()
    {
        Dictionary<ID_FRAME, IFrame> tmpDic = new Dictionary<ID_FRAME, IFrame>();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpLeftDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_frameUpLeftDIc.Remove(pair.Key);
            m_LoadedFrame.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        // tmpDic is cleared between anchors so frames gathered for one dictionary are not removed
        // again from the next.
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpCenterDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameUpCenterDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpRightDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameUpRightDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterLeftDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameCenterLeftDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterCenterDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameCenterCenterDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterRightDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameCenterRightDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownLeftDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameDownLeftDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownCenterDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameDownCenterDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownRightDIc)
        {
            if (!pair.Value.bActive)
            {
                tmpDic[pair.Key] = pair.Value;
            }
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in tmpDic)
        {
            m_LoadedFrame.Remove(pair.Key);

            m_frameDownRightDIc.Remove(pair.Key);
            ObjectPool.Instance().DestroyObject(pair.Value.gameObject);
        }
        tmpDic.Clear();
    }

    /// <summary>
    /// 遍历当前界面
    /// </summary>
    /// <param name="actionProcess"></param>
    public void TraverseCurFrames(Action<ID_FRAME, IFrame> actionProcess)
    {
        TraverseFrameProcess(m_frameUpLeftDIc, actionProcess);
        TraverseFrameProcess(m_frameUpCenterDIc, actionProcess);
        TraverseFrameProcess(m_frameUpRightDIc, actionProcess);

        TraverseFrameProcess(m_frameCenterLeftDIc, actionProcess);
        TraverseFrameProcess(m_frameCenterCenterDIc, actionProcess);
        TraverseFrameProcess(m_frameCenterRightDIc, actionProcess);

        TraverseFrameProcess(m_frameDownLeftDIc, actionProcess);
        TraverseFrameProcess(m_frameDownCenterDIc, actionProcess);
        TraverseFrameProcess(m_frameDownRightDIc, actionProcess);
    }

    private void TraverseFrameProcess(Dictionary<ID_FRAME, IFrame> dicContent, Action<ID_FRAME, IFrame> actionProcess)
    {
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in dicContent)
        {
            actionProcess(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// 隐藏所有界面
    /// </summary>
    public void HideAll(bool hideMain = false)
    {
        bShow = false;
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpLeftDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpCenterDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameUpRightDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterLeftDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterCenterDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameCenterRightDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownLeftDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownCenterDIc)
        {
            pair.Value.Hide();
        }
        foreach (KeyValuePair<ID_FRAME, IFrame> pair in m_frameDownRightDIc)
        {
            pair.Value.Hide();
        }
    }

    public void ClickCloseBtn()
    {
        // The close button hides every frame without touching the CommonFrame decorations.
        HideAll();
    }

    /// <summary>
    /// 显示主框架
    /// </summary>
    public void ShowMainFrame()
    {
        ShowUI(ID_FRAME.ID_MAINFRAME);
        commonFrame.currentFrameID = ID_FRAME.ID_MAINFRAME;
        commonFrame.enterMenuFrameID = ID_FRAME.ID_MAINFRAME;
        if (null != commonFrame)
        {
            commonFrame.InitPlayerInfo();
            commonFrame.InitResourceInfo();
        }
        HideFrame(ID_FRAME.ID_CHARACTERINTERFACE);
        HideFrame(ID_FRAME.ID_CHARACTERDETAIL);
        HideFrame(ID_FRAME.ID_FRAMEPETGRADE);
        HideFrame(ID_FRAME.ID_FRAMEPETLIST);
    }

    public void HideMainFrame()
    {
        // Does nothing if the main frame is not loaded, or has been collected.
        IFrame frmame = GetFrame(ID_FRAME.ID_MAINFRAME);
        if (frmame != null)
        {
            frmame.Hide();
        }
    }

    /// <summary>
    /// Hides one frame if it is loaded; an unloaded id is ignored instead of triggering a load.
    /// </summary>
    private void HideFrame(ID_FRAME idFrame)
    {
        IFrame frame = GetFrame(idFrame);
        if (frame != null)
        {
            frame.Hide();
        }
    }

    public void SetMainFrame()
    {
        // Passes the request to mainFrame, so that field must be assigned before this is called.
        mainFrame.RealChangeGoldAndDia();
    }

    public void ShowGameUI()
    {
        // Activates only the first four gameUI entries, so the array must hold at least four; any
        // further entries are left as they are.
        for (int i = 0; i < 4; ++i)
        {
            gameUI[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Wraps the loaded notification, so listeners subscribe through _event._eventLoaded and only
    /// this class can raise it.
    /// </summary>
    public class CommonUIManagerEvent
    {
        public delegate void OnLoaded(ID_FRAME idFrame);
        public event OnLoaded _eventLoaded;

        public void OnLoadedAct(ID_FRAME idFrame)
        {
            // With no subscribers the event is null, so the check turns raising it into a no-op.
            if(null != _eventLoaded)
            {
                _eventLoaded(idFrame);
            }
        }
    }
}
