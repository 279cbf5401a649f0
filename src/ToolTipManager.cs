using UnityEngine;

public class ToolTipManager : MonoBehaviour {
	public static ToolTipManager instance = null;
	GameObject myToolTips = null;
	bool isShowToolTips = false;

	// Use this for initialization
	void Start () {
	    if (null == instance)
        {
            instance = this;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (isShowToolTips)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0) && CheckCanClose(Input.mousePosition))
            {
                HideToolTips();
                isShowToolTips = false;
            }
#if !UNITY_EDITOR
			if(Input.touches.Length>0 && CheckCanClose(Input.touches[0].position))
			{
				HideToolTips();
                isShowToolTips = false;
			}
#endif
        }
	}

    public void ShowToolTips(string _text, Vector3 _pos)
    {
        HideToolTips();

        object[] args = new object[2];
        Vector3 posToUse = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posToUse = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posToUse);
        args[0] = _text;
        args[1] = posToUse;
        ResourceManager.MyResMgr.AddRequest("TextToolTip", "UI", AfterLoadTextToolTip, args);
    }
    public void ShowToolTips_EndlessScoreDetail(int nTotal, int nScoreKillMonster, int nScoreKillCombat,
        int nScoreKillBoss, int nScoreItemPickup, int nScoreDistance, Vector3 _pos)
    {
        HideToolTips();
        object[] args = new object[7];
        Vector3 posToUse = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posToUse = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posToUse);
        args[0] = nTotal;
        args[1] = nScoreKillMonster;
        args[2] = nScoreKillCombat;
        args[3] = nScoreKillBoss;
        args[4] = nScoreItemPickup;
        args[5] = nScoreDistance;
        args[6] = posToUse;
        ResourceManager.MyResMgr.AddRequest("ToolTip_EndlessDetailScore", "UI", AfterLoadToolTip_EndlessScoreDetail, args);
    }
    public void ShowToolTips_Skill(int nCoolDown, int nCost, string strDesc, string strDesc2, Vector3 _pos)
    {
        HideToolTips();
        object[] args = new object[5];
        Vector3 posToUse = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posToUse = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posToUse);
        args[0] = nCoolDown;
        args[1] = nCost;
        args[2] = strDesc;
        args[3] = strDesc2;
        args[4] = posToUse;
        ResourceManager.MyResMgr.AddRequest("ToolTip_Skill", "UI", AfterLoadToolTip_Skill, args);
    }
    public void ShowToolTips_Item(int nItemId, Vector3 _pos)
    {
        HideToolTips();
        object[] args = new object[2];
        Vector3 posToUse = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posToUse = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posToUse);
        args[0] = nItemId;
        args[1] = posToUse;
        ResourceManager.MyResMgr.AddRequest("ToolTip_Item", "UI", AfterLoadToolTip_Item, args);
    }
    public void ShowToolTips_RankDetail_AP(Vector3 _pos, int nRankId, sysaria.player_view_detailinfo_resp info)
    {
        HideToolTips();
        object[] args = new object[3];
        Vector3 posTipsShow = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posTipsShow = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posTipsShow);
        args[0] = posTipsShow;
        args[1] = info;
        args[2] = nRankId;
        ResourceManager.MyResMgr.AddRequest("ToolTip_RankDetailAP", "UI", AfterLoadToolTip_RankDetailAP, args);
    }
    public void ShowTooltips_RankDetail_UL(Vector3 _pos, int nRankId, sysaria.player_view_detailinfo_resp info)
    {
        HideToolTips();
        object[] args = new object[3];
        Vector3 posShowTip = UICamera.mainCamera.ScreenToWorldPoint(_pos);
        posShowTip = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(posShowTip);
        args[0] = posShowTip;
        args[1] = info;
        args[2] = nRankId;
        ResourceManager.MyResMgr.AddRequest("ToolTip_RankDetailUL", "UI", AfterLoadToolTip_RankDetailUL, args);
    }
    void AfterLoadToolTip_RankDetailUL(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        Vector3 posShowTip = (Vector3)args[0];
        ToolTip_RankDetail_UL combp = myToolTips.GetComponent<ToolTip_RankDetail_UL>();
        posShowTip = combp.SetPos(posShowTip);
        myToolTips.SetActive(true);
        combp.SetData((int)args[2], (sysaria.player_view_detailinfo_resp)args[1]);
        Invoke("CanClose", Time.deltaTime);
    }
    void AfterLoadToolTip_RankDetailAP(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        Vector3 posShowTip = (Vector3)args[0];
        sysaria.player_view_detailinfo_resp info = (sysaria.player_view_detailinfo_resp)args[1];
        ToolTip_RankDetail_AP combp = myToolTips.GetComponent<ToolTip_RankDetail_AP>();
        posShowTip = combp.SetPos(posShowTip);
        myToolTips.SetActive(true);
        combp.SetData((int)args[2], (sysaria.player_view_detailinfo_resp)args[1]);
        Invoke("CanClose", Time.deltaTime);
    }
    void AfterLoadTextToolTip(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        myToolTips.SetActive(true);
        Vector3 posToUse = (Vector3)args[1];
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(myToolTips.transform);
        int nToolTipWidth = myToolTips.GetComponent<BaseToolTip>().bg_UIsprite.width;
        myToolTips.transform.position = (Vector3)args[1] + new Vector3(bounds.size.x / 2, -bounds.size.y / 2, 0);
        myToolTips.transform.localPosition = new Vector3(myToolTips.transform.localPosition.x, myToolTips.transform.localPosition.y, -50);
        myToolTips.GetComponent<BaseToolTip>().ChangeText((string)args[0]);
        Invoke("CanClose", Time.deltaTime);
    }

    void AfterLoadToolTip_Skill(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        myToolTips.SetActive(true);
        Vector3 posShowTooltip = (Vector3)args[4];
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(myToolTips.transform);
        int nToolTipWidth = myToolTips.GetComponent<BaseToolTip>().bg_UIsprite.width;
        myToolTips.transform.position = (Vector3)args[4];
        myToolTips.GetComponent<Tooltip_Skill>().SetData((int)args[0],(int)args[1],(string)args[2],(string)args[3]);
        Invoke("CanClose", Time.deltaTime);
    }
    void AfterLoadToolTip_Item(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        myToolTips.SetActive(true);
        Vector3 posToUse = (Vector3)args[1];
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(myToolTips.transform);
        int nToolTipWidth = myToolTips.GetComponent<BaseToolTip>().bg_UIsprite.width;
        myToolTips.transform.position = (Vector3)args[1];
        myToolTips.GetComponent<ToolTip_Item>().SetData((int)args[0]);
        Invoke("CanClose", Time.deltaTime);
    }
    void AfterLoadToolTip_EndlessScoreDetail(UnityEngine.Object assert, object arg)
    {
        object[] args = (object[])arg;
        myToolTips = NGUITools.AddChild(gameObject, (GameObject)assert);
        myToolTips.SetActive(true);
        Vector3 posToUse = (Vector3)args[6];
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(myToolTips.transform);
        int nToolTipWidth = myToolTips.GetComponent<BaseToolTip>().bg_UIsprite.width;
        myToolTips.transform.position = (Vector3)args[6] - new Vector3(bounds.size.x / 2, -bounds.size.y / 2, 0);
        myToolTips.GetComponent<ToolTip_EndlessDetailScore>().SetData((int)args[0], (int)args[1], (int)args[2], (int)args[3], (int)args[4], (int)args[5]);
        Invoke("CanClose", Time.deltaTime);
    }
    void CanClose()
    {
        BaseToolTip showedTips = myToolTips.GetComponent<BaseToolTip>();
        float nToolTipWidth = 0;
        if (null != showedTips.bg_UIsprite)
        {
            nToolTipWidth = showedTips.bg_UIsprite.width;
        }
        float fUIWidth;
        fUIWidth = ((float)NGUITools.screenSize.x / (float)NGUITools.screenSize.y) * 768;
        myToolTips.transform.localPosition = new Vector3(Mathf.Clamp(myToolTips.transform.localPosition.x, (-fUIWidth) / 2 + nToolTipWidth / 2, fUIWidth / 2 - nToolTipWidth / 2), myToolTips.transform.localPosition.y, 0);
        myToolTips.gameObject.SetActive(true);
        isShowToolTips = true;
    }
    public void HideToolTips()
    {
        if (null != myToolTips)
        {
            GameObject.Destroy(myToolTips);
            isShowToolTips = false;
        }
    }

    private bool CheckCanClose(Vector3 _origin)
    {
        Vector3 poslocal = UICamera.mainCamera.ScreenToWorldPoint(_origin);
        poslocal = PublicHolder.Instance.GlobalData.World2NGUI_UICamera(poslocal);
        poslocal += new Vector3(0, 0, -100);
        int layer_Mask = 1 << LayerMask.NameToLayer("NGUI");
        RaycastHit hit;
        bool isHit = Physics.Raycast(poslocal, new Vector3(0, 0, 1), out hit, 999, layer_Mask);
        if (isHit)
        {
            if (hit.collider.tag == "ToolTips")
            {
                return false;
            }
            return true;
        }
        return true;
    }
}
