/*
 * Test window for store purchases and binary persistence. Awake loads Money. Start subscribes to
 * the store manager's buy failure and success events and fills a dictionary with ten sample
 * records, and OnDestroy removes those subscriptions. OnGUI draws Save and Load buttons that write
 * and read the dictionary under the name "verify", plus buttons that buy item ids 1, 2 and 101 to
 * 104. Buy attempts and event results all report through _strInfo, which is shown in the top text
 * field.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestStoreWindow : MonoBehaviour
{
    private string _strInfo = string.Empty;
    private IPersist persist = new PlayerPrefsPersist();

    [System.Serializable]
    struct VerifyData
    {
        public string _strTransId;
        public string _strBase64;
        public string _strProductId;
        public string _strOriginTransId;
    }

    /// <summary>
    /// Keyed by each record's _strTransId; Dictionary.Add throws on a duplicate key, so the ten
    /// keys filled in Start must stay distinct.
    /// </summary>
    private Dictionary<string, VerifyData> _dictVerify = new Dictionary<string, VerifyData>();

    private string strShowData = string.Empty;
    void Awake()
    {
        Money.load();
    }
	// Use this for initialization
	void Start ()
    {
        // Removal in OnDestroy works with a fresh delegate because delegates compare equal when
        // their target and method match.
        PELLALORStoreManager.instance._event._eventOnAfterBuyFailed += new PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuyFailed(_event__eventOnAfterBuyFailed);
        PELLALORStoreManager.instance._event._eventOnAfterBuySuccess += new PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuySuccess(_event__eventOnAfterBuySuccess);

        for (int i = 0; i < 10; ++i)
        {
            VerifyData vd = new VerifyData();
            // Each pass builds unique strings from i; for example, i = 3 gives the key "transid3"
            // and the product "productId:3".
            vd._strTransId = "transid" + i;
            vd._strBase64 = "base64_" + i;
            vd._strOriginTransId = "originTransId:" + i;
            vd._strProductId = "productId:" + i;


            _dictVerify.Add(vd._strTransId, vd);
        }
    }

    void OnDestroy()
    {
        PELLALORStoreManager.instance._event._eventOnAfterBuyFailed -= new PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuyFailed(_event__eventOnAfterBuyFailed);
        PELLALORStoreManager.instance._event._eventOnAfterBuySuccess -= new PELLALORStoreManager.PELLALORStoreMgrEvent.OnAfterBuySuccess(_event__eventOnAfterBuySuccess);
    }

    void _event__eventOnAfterBuyFailed(StoreBuyErrorCode code)
    {
        _strInfo = "购买失败，错误码： " + code;
    }
    void _event__eventOnAfterBuySuccess(sysaria.player_ios_recharge_resp resp)
    {
        _strInfo = "购买成功" ;
    }
	
	void OnGUI()
    {
        if (GUI.Button(new Rect(100, 200, 100, 100), "Save"))
        {
            persist.SaveBinaryToFile(_dictVerify, "verify");
        }
        if (GUI.Button(new Rect(100, 300, 100, 100), "Load"))
        {
            // The loaded object must be this exact dictionary type, or the cast throws.
            Dictionary<string, VerifyData> dictVerify = (Dictionary<string, VerifyData>)persist.LoadBinaryFromFile("verify");
            foreach (var node in dictVerify)
            {
                // Text is appended and never cleared, so pressing Load twice lists every record
                // twice; one line reads "transid0=>base64_0=>productId:0".
                strShowData += node.Value._strTransId + "=>" + node.Value._strBase64 + "=>" + node.Value._strProductId + "\n";
            }
        }
        GUI.Label(new Rect(100, 400, 300, 300), strShowData);

        if (GUI.Button(new Rect(Screen.width / 2 - 100, 50, 100, 50), "道具1"))
        {
            PELLALORStoreManager.instance.BuyItem(1);
            // This status is set as soon as BuyItem returns, and a later success or failure event
            // replaces it.
            _strInfo = "正在购买" + 1;
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, 100, 100, 50), "道具2"))
        {
            PELLALORStoreManager.instance.BuyItem(2);
            _strInfo = "正在购买" + 2;
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, 150, 100, 50), "道具101"))
        {
            PELLALORStoreManager.instance.BuyItem(101);
            _strInfo = "正在购买" + 101;
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, 200, 100, 50), "道具102"))
        {
            PELLALORStoreManager.instance.BuyItem(102);
            _strInfo = "正在购买" + 102;
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, 250, 100, 50), "道具103"))
        {
            PELLALORStoreManager.instance.BuyItem(103);
            _strInfo = "正在购买" + 103;
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, 300, 100, 50), "道具104"))
        {
            PELLALORStoreManager.instance.BuyItem(104);
            _strInfo = "正在购买" + 104;
        }

        // The returned value is discarded, so this field only displays _strInfo.
        GUI.TextField(new Rect(0, 0, Screen.width, 30), _strInfo);
	}
}
