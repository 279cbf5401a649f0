/*
 * Connects the game's purchases to the Soomla store and checks each receipt with the game server.
 * The manager initializes Soomla with a catalogue built from Money.dic and starts a buy by item
 * id. When a market purchase completes, it stores the receipt in _dictVerify, keyed by transaction
 * id. Req_CheckFromServer sends one receipt over the game connection. OnCheckFromServer
 * deserializes the protobuf reply, removes or keeps the entry, and reports through the nested
 * event object; entries kept after a ret of 132 are saved to a file that Awake loads back.
 */
using System.Collections.Generic;
using System;
using System.IO;
using ProtoBuf;
using UnityEngine;
using Soomla.Store;
using sysaria;

/// <summary>
/// Generic persistent singleton: the first Awake claims the static slot, and Instance creates a
/// GameObject named after T when the slot is empty. AddComponent runs Awake at once on the new
/// active object, so Init has already run before Instance returns it.
/// </summary>
public abstract class singleDontDestroy<T> : MonoBehaviour where T : singleDontDestroy<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).ToString()).AddComponent<T>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
            instance.Init();
            DontDestroyOnLoad(this);
        }
        else
        {
            // A second copy destroys its whole GameObject, not just the component, so anything
            // else on that object goes with it.
            Destroy(gameObject);
        }
    }

    public virtual void Init() { }
    public virtual void Quit() { }

    /// <summary>
    /// Quit runs once and the slot is cleared, so any Instance access after this builds a fresh
    /// object.
    /// </summary>
    void OnApplicationQuit()
    {
        if (instance != null)
        {
            instance.Quit();
            instance = null;
        }
    }
}

/// <summary>
/// Catalogue handed to SoomlaStore.Initialize: no currencies, packs or categories, only single-use
/// goods taken from Money.dic.
/// </summary>
public class PELLALORStoreAssets : IStoreAssets
{
    private int _nCurVersion = 0;
    public int GetVersion(){
        return _nCurVersion;
    }
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] { };
    }

    /// <summary>
    /// Built on the first GetGoods call and then cached; entries added to Money.dic later are not
    /// picked up.
    /// </summary>
    Soomla.Store.VirtualGood[] goods = null;
    public VirtualGood[] GetGoods()
    {
        if (goods == null)
        {
            goods = new VirtualGood[Money.dic.Count];
            int i = 0;
            foreach (var item in Money.dic) {
                // The key, as a string, serves as item id, name and description, which matches
                // BuyItem passing the id through ToString. APPID is the market product id, and the
                // price is MoneyPayNum divided by 100, so 600 becomes 6.0.
                goods[i] = new SingleUseVG(
                    item.Key + "",
                    item.Key + "",
                    item.Key + "",
                    // 赋值
                    new PurchaseWithMarket(item.Value.APPID, (item.Value.MoneyPayNum/100f)));
                ++i;
            }
        }
        return goods;
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[] { };
    }
    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[] { };
    }
}

public class PELLALORStoreManager : MonoBehaviour{
    /// <summary>
    /// Arguments of the pending server check, held between Req_CheckFromServer and its connect
    /// callback; a second request made before the callback overwrites them.
    /// </summary>
    private string _strSend0 = string.Empty;
    private string _strSend1 = string.Empty;
    private string _strSend2 = string.Empty;
    private string _strSend3 = string.Empty;

    public void BuyItem(int nItemId) {
        //当需验证的列表中数目超过指定数目，提示需要验证更多
        if (_dictVerify != null && _dictVerify.Count > NEED_VERIFY_MAX_COUNT) {
            BuyFailedProcess(StoreBuyErrorCode.NeedVerifyMore);
            return;
        }

        try{
    	    // The wait circle is hidden again by _event_OnMarketPurchase or
    	    // _event_OnUnexpectedStoreError.
    	    ShowWaitForStore();
        	StoreInventory.BuyItem(nItemId.ToString());
	    }catch(VirtualItemNotFoundException e){
            Debug.LogWarning ("<color=orange>[Warning]</color>---" + e.Message);;
            BuyFailedProcess(StoreBuyErrorCode.ProductNotFoundOnStore);
	    }
	}

    /// <summary>
    /// Listeners subscribe through _event; because of the null checks, raising an event with no
    /// subscribers does nothing.
    /// </summary>
    public class PELLALORStoreMgrEvent {
        public delegate void OnAfterBuyFailed(StoreBuyErrorCode code);

        public delegate void OnAfterBuySuccess(player_ios_recharge_resp resp);

        public event OnAfterBuySuccess _eventOnAfterBuySuccess;
        public event OnAfterBuyFailed _eventOnAfterBuyFailed;

        public void OnAfterBuySuccessEvent(player_ios_recharge_resp resp) {
            if (_eventOnAfterBuySuccess != null) {
                _eventOnAfterBuySuccess(resp);
                }
        }

        public void OnAfterBuyFailedEvent(StoreBuyErrorCode code)
        {
            if (_eventOnAfterBuyFailed != null) {
                _eventOnAfterBuyFailed(code);
                }
        }
    }

    public PELLALORStoreMgrEvent _event = new PELLALORStoreMgrEvent();

    public GameObject _objWaitCirclePrefab;
    private GameObject _objWaitCircle;


    [Serializable]
    private struct VerifyData {
        public string _strTransId;
        public string _strBase64;
        public string _strProductId;
        public string _strOriginTransId;
    }

    /// <summary>
    /// Receipts awaiting server verification, keyed by transaction id; loaded in Awake and written
    /// back to file only when the server answers 132.
    /// </summary>
    private Dictionary<string, VerifyData> _dictVerify;

    public const string TRANS_FILE_NAME = "NeedVerify";
    public const int NEED_VERIFY_MAX_COUNT = 99;

    public static PELLALORStoreManager instance = null;

    /// <summary>
    /// Keeps the first manager across scenes and builds the hidden wait circle under the NGUI main
    /// camera. It then reloads the pending receipts, or starts with an empty dictionary.
    /// </summary>
    void Awake() {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(this);

        if (_objWaitCirclePrefab != null) {
            _objWaitCircle = NGUITools.AddChild(UICamera.mainCamera.gameObject, _objWaitCirclePrefab);
            _objWaitCircle.gameObject.SetActive(false);
        }

        object obj = GlobalConst.Persist.LoadBinaryFromFile(TRANS_FILE_NAME);
        if (obj != null) {
            // The cast assumes the file holds the dictionary written by SaveLateVerifyToFile.
            _dictVerify = (Dictionary<string, VerifyData>)obj;
        }
        else
            _dictVerify = new Dictionary<string, VerifyData>();
    }

	void Start()
	{
        // Handlers are registered here and removed in OnDestroy; StoreEvents are static, so
        // without the removal they would keep calling a destroyed component.
        StoreEvents.OnSoomlaStoreInitialized += _event_OnSoomlaStoreInited;
        SoomlaStore.Initialize(new PELLALORStoreAssets());

        StoreEvents.OnMarketPurchaseStarted += _event_OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += _event_OnMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled += _eventOnMarketPurchaseCancelled;
        StoreEvents.OnMarketItemsRefreshStarted += _event_OnMarketItemsRefreshStarted;
        StoreEvents.OnMarketItemsRefreshFailed += _event_OnMarketItemsRefreshFailed;
        StoreEvents.OnMarketItemsRefreshFinished += _event_OnMarketItemsRefreshFinished;
        StoreEvents.OnUnexpectedStoreError += _event_OnUnexpectedStoreError;
	}

    void OnDestroy() {
        StoreEvents.OnSoomlaStoreInitialized -= _event_OnSoomlaStoreInited;
        StoreEvents.OnMarketPurchaseStarted -= _event_OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase -= _event_OnMarketPurchase;
        StoreEvents.OnMarketPurchaseCancelled -= _eventOnMarketPurchaseCancelled;
        StoreEvents.OnMarketItemsRefreshStarted -= _event_OnMarketItemsRefreshStarted;
        StoreEvents.OnMarketItemsRefreshFailed -= _event_OnMarketItemsRefreshFailed;
        StoreEvents.OnMarketItemsRefreshFinished -= _event_OnMarketItemsRefreshFinished;
        StoreEvents.OnUnexpectedStoreError -= _event_OnUnexpectedStoreError;
    }

    void _event_OnSoomlaStoreInited() {
    }

    private void _event_OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {

        Debug.Log("买东西开始，这个东西是："+ "itemID:" + pvi.ItemId + " ID: " + pvi.ID);
    }

    private void _event_OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
        ShowWaitForStore(false);

        // Only records the receipt. A missing key in extra throws KeyNotFoundException, and a
        // repeated transaction id is ignored by AddVerfiyData.
        AddVerfiyData(extra["transactionIdentifier"], extra["receiptBase64"],
            ((PurchaseWithMarket)pvi.PurchaseType).MarketItem.ProductId, extra["originalTransactionIdentifier"]);
    }

    void _eventOnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
    {
        BuyFailedProcess(StoreBuyErrorCode.UserCancel);
    }

    void _event_OnMarketItemsRefreshStarted()
    {
        Debug.Log("开始拉取商店信息");
    }

    void _event_OnMarketItemsRefreshFinished(List<MarketItem> items) {
        Debug.Log("拉取商店信息成功"+">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+items.Count);
    }

    void _event_OnMarketItemsRefreshFailed(string strInfo) {
        Debug.LogError("<color=red>[Error]</color>---MarketItemsRefreshFailed::::" + strInfo);
    }

    void _event_OnUnexpectedStoreError(int nErrorCode) {
        ShowWaitForStore(false);

        try
        {
            // Casting an int to an enum does not check the value, so an unnamed code reaches
            // BuyFailedProcess as that number rather than as General.
            StoreBuyErrorCode code = (StoreBuyErrorCode)nErrorCode;
            BuyFailedProcess(code);
        }
        catch (Exception)
        {
            BuyFailedProcess(StoreBuyErrorCode.General);
        }
    }

    private void AddVerfiyData(string strTransId, string strBase64, string strProductId, string strOriginTransId) {
        // The first record for a transaction id wins; later records with the same id are dropped.
        if (_dictVerify.ContainsKey(strTransId))
            return;

        VerifyData verifyData;
        verifyData._strTransId = strTransId;
        verifyData._strBase64 = strBase64;
        verifyData._strProductId = strProductId;
        verifyData._strOriginTransId = strOriginTransId;

        _dictVerify.Add(strTransId, verifyData);
    }

    private void CheckRemoveVerifyTrans(string strTransId) {
        if (!_dictVerify.ContainsKey(strTransId))
            return;

        _dictVerify.Remove(strTransId);
    }

    private void SaveLateVerifyToFile() {
        GlobalConst.Persist.SaveBinaryToFile(_dictVerify, TRANS_FILE_NAME);
    }

    /// <summary>
    /// Sends only the first entry in enumeration order; Dictionary promises no order, so which
    /// pending receipt goes first is not fixed.
    /// </summary>
    private void ReqNeedVerfiyData() {
        if (_dictVerify == null || _dictVerify.Count == 0)
            return;

        var enumerator = _dictVerify.GetEnumerator();
        enumerator.MoveNext();
        var v = enumerator.Current.Value;

        Req_CheckFromServer(v._strTransId, v._strBase64, v._strOriginTransId, v._strProductId);
    }

    private void ShowWaitForStore(bool bShow = true) {
        if (_objWaitCircle != null) 
            _objWaitCircle.gameObject.SetActive(bShow);
    }

    private void BuyFailedProcess(StoreBuyErrorCode code)
    {
        Debug.LogError("<color=red>[Error]</color>---BuyFialed:" + code);
        _event.OnAfterBuyFailedEvent(code);
    }

    private void BuySuccessProcess(player_ios_recharge_resp resp) {
        // The pending entry is removed before listeners hear of the success.
        CheckRemoveVerifyTrans(resp.tranid);
        _event.OnAfterBuySuccessEvent(resp);
    }

    /// <summary>
    /// Stores the four values, then reconnects first when the heartbeat flag is false; otherwise it
    /// sends at once.
    /// </summary>
    public void Req_CheckFromServer(string strTranId, string strReciptbase64, string strOrigntranId, string strProductId){
        _strSend0 = strTranId;
        _strSend1 = strReciptbase64;
        _strSend2 = strOrigntranId;
        _strSend3 = strProductId;
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat){
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_CheckFromServer);
        }else{
            OnConnect2Server_CheckFromServer(true);
        }
    }

    private void OnConnect2Server_CheckFromServer(bool isSuccess){
        if (isSuccess){
            //当网络链接完成 接收后台返回结果
            PublicHolder.Instance.NetWorkCallBack.Callback_OnCheckFromServer -= OnCheckFromServer;
            PublicHolder.Instance.NetWorkCallBack.Callback_OnCheckFromServer += OnCheckFromServer;

            PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            // The server receives the player id, then the transaction id, receipt, original
            // transaction id and product id, in that order.
            ClientProvider.ClientAssistant.Instance().Req_CheckFromServer((uint)PlayerInfo.Instance().playerId, _strSend0, _strSend1,_strSend2,_strSend3, true);
        }else{
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0f);
        }
    }

    private void OnCheckFromServer(bool isSuccess, byte[] buffer){
        // Unsubscribes itself, so one reply is handled per request. On a failed call the entry
        // stays in _dictVerify and no listener is told.
        PublicHolder.Instance.NetWorkCallBack.Callback_OnCheckFromServer -= OnCheckFromServer;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
            return;

        //接收到服务器端购买验证结果
        MemoryStream memory = new MemoryStream(buffer);
        player_ios_recharge_resp resp = Serializer.Deserialize<player_ios_recharge_resp>(memory);

        if (resp.ret == 0)
        {
            BuySuccessProcess(resp);
            CheckRemoveVerifyTrans(resp.tranid);
            return;
        }


        StoreBuyErrorCode code = StoreBuyErrorCode.GameServerVerifyFailed;
        // A ret of 132 maps to the timeout code: the entry is kept and the whole dictionary is
        // saved to file. Any other non-zero ret drops the entry. Both paths raise the failure
        // event and show the server's message for ret.
        if (resp.ret == 132)
        {
            code = StoreBuyErrorCode.GameServerVerifyToStoreTimeout;
            SaveLateVerifyToFile();
        }
        else
        {
            CheckRemoveVerifyTrans(resp.tranid);
        }

        BuyFailedProcess(code);
        PublicHolder.Instance.CallbackEvent.ShowNetMessage(resp.ret, 2.0f);
    }
}
