/*
 * Starts a normal dungeon run or an endless run with the hero team in HeroInfo, through a shared
 * instance obtained from Instance(). EnterngeonProcess checks that the team has a hero and picks
 * the branch from gameMode. Each branch fills heroIDList and registers a local start handler on
 * _event. It then makes sure a server connection exists and sends the start request, and the
 * server reply is handled by a network callback. On a zero return code that callback stores the
 * run data and raises the _event delegate, whose handler sets the global state and loads the
 * "Loading" scene.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using sysaria;

public class CharacterChooseFrameManager
{
    /// <summary>
    /// Holds the two parameterless delegates that fire once the server has accepted a normal or
    /// endless start, so scene loading runs only after a successful reply.
    /// </summary>
    public class CharacterChooseFrameManagerEvent
    {
        public delegate void VOIDDELEGATE();

        public CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE On_StartGame_Normal_Network;

        public CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE On_StartGame_Endless_Network;
    }

    public enum GameMode
    {
        Normal,
        Endless
    }

    /// <summary>
    /// Backing field for Instance(); it stays null until the first call creates it.
    /// </summary>
    private static CharacterChooseFrameManager instance;

    public CharacterChooseFrameManager.GameMode gameMode;

    public CharacterChooseFrameManager.CharacterChooseFrameManagerEvent _event = new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent();

    public List<int> heroIDList = new List<int>();

    public CharacterChooseFrameManager()
    {
    }

    /// <summary>
    /// Lazily creates the single shared manager on first use, and returns the same object on every
    /// later call.
    /// </summary>
    public static CharacterChooseFrameManager Instance()
    {
        if (CharacterChooseFrameManager.instance == null)
        {
            CharacterChooseFrameManager.instance = new CharacterChooseFrameManager();
        }
        return CharacterChooseFrameManager.instance;
    }

    /// <summary>
    /// Entry point for the start button: it refuses an empty team, then dispatches on gameMode.
    /// </summary>
    public void EnterngeonProcess()
    {
        // The flag becomes true if any slot holds a positive ID; for example [0,5,0] passes, while
        // [0,0,0] shows the warning box and returns without sending anything.
        bool flag = false;
        for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
        {
            flag |= (HeroInfo.Instance().heroTeamIDList[i] > 0);
        }
        if (!flag)
        {
            ChooseWarningFrame.MessageBox(Localization.Get("tishi"), Localization.Get("tishi_yingxiongliebiaoweikong"), null, 0, null);
            return;
        }
        if (CharacterChooseFrameManager.Instance().gameMode == CharacterChooseFrameManager.GameMode.Normal)
        {
            CharacterChooseFrameManager.Instance().EnterDungeon();
        }
        else
        {
            CharacterChooseFrameManager.Instance().EnterEndlessMode();
        }
    }

    /// <summary>
    /// Normal-mode start: registers OnEnterDungeon on _event, copies the nonzero team IDs into
    /// heroIDList, then sends the request.
    /// </summary>
    public void EnterDungeon()
    {
        // Removing before adding leaves at most one subscription, so repeated clicks do not make
        // OnEnterDungeon run twice; removing a handler that is absent does nothing.
        this._event.On_StartGame_Normal_Network -= new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterDungeon);
        this._event.On_StartGame_Normal_Network += new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterDungeon);
        // Clearing first keeps IDs from an earlier attempt out of the request.
        this.heroIDList.Clear();
        int[] heroTeamIDList = HeroInfo.Instance().heroTeamIDList;
        for (int i = 0; i < heroTeamIDList.Length; i++)
        {
            int item = heroTeamIDList[i];
            if (item != 0)
            {
                this.heroIDList.Add(item);
            }
        }
        this.Req_EnterDungeon();
    }

    public void EnterEndlessMode()
    {
        // This subscribes OnEnterEndless to the endless event; it unsubscribes itself when it runs.
        this._event.On_StartGame_Endless_Network -= new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterEndless);
        this._event.On_StartGame_Endless_Network += new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterEndless);
        this.heroIDList.Clear();
        // Unlike EnterDungeon, the whole team array is copied here, zero slots included, so
        // heroIDList has one entry per slot.
        this.heroIDList.AddRange(HeroInfo.Instance().heroTeamIDList);
        this.Req_EnterEndlessMode();
    }

    /// <summary>
    /// Runs after the server accepts a normal start; it unsubscribes itself, so each request loads
    /// the scene at most once.
    /// </summary>
    private void OnEnterDungeon()
    {
        this._event.On_StartGame_Normal_Network -= new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterDungeon);
        for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
        {
            if (HeroInfo.Instance().heroTeamIDList[i] != 0)
            {
                // Appends the nonzero team IDs to the global list, which it does not clear first.
                PublicHolder.Instance.GlobalData.HeroIDList.Add(HeroInfo.Instance().heroTeamIDList[i]);
            }
        }
        CopyInfo.Instance().isEndlessMode = false;
        CopyInfo.Instance().isPVPMode = false;
        // Deducts the dungeon's cost from the energy crystals, indexed by the 1-based star level;
        // at star 3 the cost is copyNeedGamePoint[2].
        BankInfo.Instance().ResetEnergyCrystal(BankInfo.Instance().EnergyCrystal.value - CopyConfig.dic[CopyInfo.Instance().currentDungeonID].copyNeedGamePoint[CopyInfo.Instance().currentDungeonStar - 1]);
        CommonUIManager.Instance.CollectFrame();
        // The target scene name and delay are set before LoadLevel, so they are already in place
        // when the Loading scene starts.
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
        PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;
        Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();
    }

    /// <summary>
    /// Endless counterpart of OnEnterDungeon: it sets the same global state and loads the same
    /// scene, but marks endless mode and deducts no energy.
    /// </summary>
    private void OnEnterEndless()
    {
        this._event.On_StartGame_Endless_Network -= new CharacterChooseFrameManager.CharacterChooseFrameManagerEvent.VOIDDELEGATE(this.OnEnterEndless);
        for (int i = 0; i < HeroInfo.Instance().heroTeamIDList.Length; i++)
        {
            if (HeroInfo.Instance().heroTeamIDList[i] != 0)
            {
                PublicHolder.Instance.GlobalData.HeroIDList.Add(HeroInfo.Instance().heroTeamIDList[i]);
            }
        }
        CopyInfo.Instance().isEndlessMode = true;
        CopyInfo.Instance().isPVPMode = false;
        CommonUIManager.Instance.CollectFrame();
        PublicHolder.Instance.GlobalData.ST_To_loadScene = "game";
        PublicHolder.Instance.GlobalData.loading_Delay = 0.5f;
        Application.LoadLevel("Loading");
        ObjectPool.Instance().Clear();
    }

    /// <summary>
    /// Sends the request at once when the heartbeat flag is set; otherwise it reconnects first and
    /// continues in OnConnected_EnterDungeon.
    /// </summary>
    public void Req_EnterDungeon()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(new ClientProvider.ClientAssistant.BOOLDELEGATE(this.OnConnected_EnterDungeon));
        }
        else
        {
            this.OnConnected_EnterDungeon(true);
        }
    }

    /// <summary>
    /// Continues after the connection check, either from a reconnect callback or called directly
    /// with true.
    /// </summary>
    private void OnConnected_EnterDungeon(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // Removes this handler from the global connect event, so it cannot fire again for a later
        // connection if it was registered there.
        GlobalDelegate.Instacne().Connect2Server_Event -= new GlobalDelegate.BOOLDELEGATE(this.OnConnected_EnterDungeon);
        if (isSuccess)
        {
            // Starts the heartbeat only if one is not already running.
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            // The same remove-then-add pattern leaves at most one network reply handler
            // registered.
            PublicHolder.Instance.NetWorkCallBack.Callback_EnterDungeon_Event -= new NetWorkCallBack.CallbackDelegate(this.OnEnterDungeon);
            PublicHolder.Instance.NetWorkCallBack.Callback_EnterDungeon_Event += new NetWorkCallBack.CallbackDelegate(this.OnEnterDungeon);
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // Sends the player, dungeon and star, cast to uint, together with the filtered
            // heroIDList built in EnterDungeon.
            ClientProvider.ClientAssistant.Instance().EnterDungeon((uint)PlayerInfo.Instance().playerId, (uint)CopyInfo.Instance().currentDungeonID, (uint)CopyInfo.Instance().currentDungeonStar, this.heroIDList, true);
            return;
        }
        PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
    }

    /// <summary>
    /// Handles the server reply to EnterDungeon; it unsubscribes first, so it handles at most one
    /// reply per request.
    /// </summary>
    private void OnEnterDungeon(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_EnterDungeon_Event -= new NetWorkCallBack.CallbackDelegate(this.OnEnterDungeon);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        // On a transport failure it only hides the wait circle; _event is left unchanged.
        if (!isSuccess)
        {
            return;
        }
        MemoryStream memoryStream = new MemoryStream(_buffer);
        start_intdung_resp start_intdung_resp = ProtoBuf.Serializer.Deserialize<start_intdung_resp>(memoryStream);
        // A ret of zero means success: the dungeon ID, star and uuid from the server replace the
        // local values before the start handler runs.
        if (start_intdung_resp.ret == 0u)
        {
            CopyInfo.Instance().currentDungeonID = (int)start_intdung_resp.copyid;
            CopyInfo.Instance().currentDungeonStar = (int)start_intdung_resp.copystar;
            CopyInfo.Instance().currentDungeonUUID = start_intdung_resp.uuid;
            if (this._event.On_StartGame_Normal_Network != null)
            {
                this._event.On_StartGame_Normal_Network();
            }
        }
        else
        {
            // On a nonzero ret, assigning null drops every subscriber of the normal start
            // delegate, OnEnterDungeon included, and the code is shown as a network message.
            this._event.On_StartGame_Normal_Network = null;
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(start_intdung_resp.ret, 2f);
        }
    }

    /// <summary>
    /// Same connection check as Req_EnterDungeon, continuing in OnConnected_EnterEndlessMode.
    /// </summary>
    public void Req_EnterEndlessMode()
    {
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientProvider.ClientAssistant.Instance().ReconnectServer(new ClientProvider.ClientAssistant.BOOLDELEGATE(this.OnConnected_EnterEndlessMode));
        }
        else
        {
            this.OnConnected_EnterEndlessMode(true);
        }
    }

    /// <summary>
    /// Mirrors OnConnected_EnterDungeon, but registers the endless reply handler and sends only the
    /// player ID and heroIDList.
    /// </summary>
    private void OnConnected_EnterEndlessMode(bool isSuccess)
    {
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        GlobalDelegate.Instacne().Connect2Server_Event -= new GlobalDelegate.BOOLDELEGATE(this.OnConnected_EnterEndlessMode);
        if (isSuccess)
        {
            if (!PublicHolder.Instance.CallbackEvent.isInHeartBeat)
            {
                PublicHolder.Instance.CallbackEvent.StartHeartBeat();
            }
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event -= new NetWorkCallBack.CallbackDelegate(this.OnEnterEndlessMode);
            PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event += new NetWorkCallBack.CallbackDelegate(this.OnEnterEndlessMode);
            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientProvider.ClientAssistant.Instance().EndlessStartGame((uint)PlayerInfo.Instance().playerId, this.heroIDList, true);
            return;
        }
        PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2f);
    }

    /// <summary>
    /// Handles the endless start reply; it unsubscribes first and returns early on a transport
    /// failure.
    /// </summary>
    private void OnEnterEndlessMode(bool isSuccess, byte[] _buffer)
    {
        PublicHolder.Instance.NetWorkCallBack.Callback_Endless_Mode_Start_Event -= new NetWorkCallBack.CallbackDelegate(this.OnEnterEndlessMode);
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        MemoryStream memoryStream = new MemoryStream(_buffer);
        player_start_ulimit_rungun_resp player_start_ulimit_rungun_resp = ProtoBuf.Serializer.Deserialize<player_start_ulimit_rungun_resp>(memoryStream);
        if (player_start_ulimit_rungun_resp.ret == 0u)
        {
            CopyInfo.Instance().currentDungeonUUID = player_start_ulimit_rungun_resp.uuid;
            // Passes the distance and record-holder fields from the reply to UnlimitedModeMgr,
            // with the numbers cast to int, before the start handler runs.
            UnlimitedModeMgr.Instance.SetTargetDistance((int)player_start_ulimit_rungun_resp.maxdisyes, (int)player_start_ulimit_rungun_resp.maxdistod, (int)player_start_ulimit_rungun_resp.pmaxdtod, (int)player_start_ulimit_rungun_resp.pmdtod_headframe, (int)player_start_ulimit_rungun_resp.pmdtod_headimg, player_start_ulimit_rungun_resp.pmdtod_nick);
            if (this._event.On_StartGame_Endless_Network != null)
            {
                this._event.On_StartGame_Endless_Network();
            }
        }
        else
        {
            // On failure the endless start delegate is not cleared, so OnEnterEndless stays
            // subscribed; the next EnterEndlessMode removes it before adding it again, so it never
            // stacks.
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(player_start_ulimit_rungun_resp.ret, 2f);
        }
    }
}
