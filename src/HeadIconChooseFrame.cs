/*
 * Lets the player pick a head icon from three categorised grids and sends the choice to the
 * server. OnLoad destroys the icons made by the previous load and re-sorts every HeadIcon entry
 * into base, hero or special lists by its type and unlock rule. It then requests the HeadIcon
 * prefab, and AfterLoadHeadIcon creates one copy per listed id and lays out the grids. Clicking
 * the current icon closes the frame. Clicking any other icon reconnects if needed and sends the
 * change; a zero result stores the new id, hides the frame and calls Choose_Event.
 */
using UnityEngine;
using ProtoBuf;

using sysaria;
using ClientProvider;

using System.Collections.Generic;
using System;
using System.IO;

public class HeadIconChooseFrame : IFrame
{
    /// <summary>
    /// Callback that receives the chosen icon id. It is set through InitFrame and invoked only
    /// after the server accepts the change.
    /// </summary>
    public delegate void INTDELEGATE(int iconID);
    public INTDELEGATE Choose_Event = null;

	public UITable allTable_UItalbe;
	public Transform trBaseIcon;
	public UIGrid baseIcons_UIgrid;
	public Transform trHeroIcon;
	public UIGrid heroIcons_UIgrid;
	public Transform trSpecialIcons;
	public UIGrid specialIcons_UIgrid;

	private List<int> baseIconsIDList = new List<int>();
	private List<int> heroIconsIDList = new List<int>();
	private List<int> specialIconsIDList = new List<int>();

	private int choosenIconID;


	/// <summary>
	/// Maps each icon id to its created object so that OnLoad can destroy the previous load's
	/// icons. These maps must stay in step with the id lists, because the destroy loops look them
	/// up by list entries.
	/// </summary>
	private Dictionary<int,GameObject> baseIconsGBJDic = new Dictionary<int, GameObject>();
	private Dictionary<int,GameObject> heroIconsGBJDic = new Dictionary<int, GameObject>();
	private Dictionary<int,GameObject> specialIconsGBJDic = new Dictionary<int, GameObject>();


	public override void OnLoad()
	{
        base.OnLoad();

		// Old objects are cleared first so icons do not pile up when the frame loads again.
		for(int i = 0;i<baseIconsIDList.Count;i++)
		{
			Destroy(baseIconsGBJDic[baseIconsIDList[i]]);
		}
		baseIconsGBJDic.Clear();
		baseIconsIDList.Clear();

		for(int i = 0;i<heroIconsIDList.Count;i++)
		{
			Destroy(heroIconsGBJDic[heroIconsIDList[i]]);
		}
		heroIconsGBJDic.Clear();
		heroIconsIDList.Clear();

		for(int i = 0;i<specialIconsIDList.Count;i++)
		{
			Destroy(specialIconsGBJDic[specialIconsIDList[i]]);
		}
		specialIconsGBJDic.Clear();
		specialIconsIDList.Clear();

		foreach(KeyValuePair<int,HeadIcon> _pair in HeadIcon.dic)
		{
			if(_pair.Value.iconType == 1)// 系统图标
			{
				baseIconsIDList.Add(_pair.Key);
			}
			else if(_pair.Value.iconType == 2)//主角等级限制
			{
				// A hero icon is listed only when the hero whose id is in iconNeedPram1 is owned
				// and its rank is at least iconNeedPram2; for example, a rank 4 hero unlocks an
				// icon needing 4 but not one needing 5.
				if(HeroInfo.Instance().heroProperDic.ContainsKey((int)(_pair.Value.iconNeedPram1))&&(HeroInfo.Instance().heroProperDic[(int)(_pair.Value.iconNeedPram1)].rank>=_pair.Value.iconNeedPram2))
				{
					heroIconsIDList.Add(_pair.Key);
				}
			}
			else//物品类
			{
				// Any icon type other than 1 or 2 is listed only when the id in iconNeedPram1 is a
				// key of TreasureInfo's invisibalDic.
				if(TreasureInfo.Instance().invisibalDic.ContainsKey((int)(_pair.Value.iconNeedPram1)))
				{
					specialIconsIDList.Add(_pair.Key);
				}
			}
		}

		// The grids are filled only when this load completes and calls AfterLoadHeadIcon.
		ResourceManager.MyResMgr.AddRequest("HeadIcon", "UI", AfterLoadHeadIcon);
	}


	void AfterLoadHeadIcon(UnityEngine.Object assert,System.Object arg)
	{
		for(int i = 0;i<baseIconsIDList.Count;i++)
		{
			GameObject _gbjHeadIcon = NGUITools.AddChild(baseIcons_UIgrid.gameObject,(GameObject)assert);
			_gbjHeadIcon.SetActive(true);
			baseIconsGBJDic[baseIconsIDList[i]] = _gbjHeadIcon;
			_gbjHeadIcon.GetComponent<HeadIconChoose>().InitHeadIcon(baseIconsIDList[i],OnClickHeadIcon);
		}

		for(int i = 0;i<heroIconsIDList.Count;i++)
		{
			GameObject _gbjHeadIcon = NGUITools.AddChild(heroIcons_UIgrid.gameObject,(GameObject)assert);
			_gbjHeadIcon.SetActive(true);
			heroIconsGBJDic[heroIconsIDList[i]] = _gbjHeadIcon;
			_gbjHeadIcon.GetComponent<HeadIconChoose>().InitHeadIcon(heroIconsIDList[i],OnClickHeadIcon);
		}

		for(int i = 0;i<specialIconsIDList.Count;i++)
		{
			GameObject _gbjHeadIcon = NGUITools.AddChild(specialIcons_UIgrid.gameObject,(GameObject)assert);
			_gbjHeadIcon.SetActive(true);
			specialIconsGBJDic[specialIconsIDList[i]] = _gbjHeadIcon;
			_gbjHeadIcon.GetComponent<HeadIconChoose>().InitHeadIcon(specialIconsIDList[i],OnClickHeadIcon);
		}

		// An empty category hides its whole section. The table is repositioned last so the
		// sections line up after the grid sizes change.
		if(baseIconsIDList.Count>0)
		{
			trBaseIcon.gameObject.SetActive(true);
			baseIcons_UIgrid.Reposition();
		}
		else
		{
			trBaseIcon.gameObject.SetActive(false);
		}

		if(heroIconsIDList.Count>0)
		{
			trHeroIcon.gameObject.SetActive(true);
			heroIcons_UIgrid.Reposition();
		}
		else
		{
			trHeroIcon.gameObject.SetActive(false);
		}

		if(specialIconsIDList.Count>0)
		{
			trSpecialIcons.gameObject.SetActive(true);
			specialIcons_UIgrid.Reposition();
		}
		else
		{
			trSpecialIcons.gameObject.SetActive(false);
		}

		allTable_UItalbe.Reposition();
	}

    public void InitFrame(INTDELEGATE _on_choose_icon)
    {
        // Replaces any earlier callback instead of adding to it.
        Choose_Event = null;
        Choose_Event = _on_choose_icon;
    }
	void OnClickHeadIcon(int _iconID)
	{
		choosenIconID = _iconID;
		// Choosing the icon already in use closes the frame without sending a request.
		if(choosenIconID==PlayerInfo.Instance().headIconID)
		{
			OnClickCloseBtn();
			return;
		}
		OnClickChooseHeadIcon();
	}

    public void OnClickChooseHeadIcon()
    {
        // Without a live heartbeat, the request is sent only after a reconnect reports success.
        if (!PublicHolder.Instance.CallbackEvent.isHeartBeat)
        {
            ClientAssistant.Instance().ReconnectServer(OnConnect2Server_ChooseHeadIcon);
        }
        else
        {
            OnConnect2Server_ChooseHeadIcon(true);
        }
    }
	void OnConnect2Server_ChooseHeadIcon(bool isSuccess)
	{
		if(isSuccess)
		{
            // Removing before adding keeps this handler attached once, even if the request is sent
            // repeatedly.
            PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Icon_Event -= AfterClickChooseHeadIcon;
            PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Icon_Event += AfterClickChooseHeadIcon;
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
            ClientAssistant.Instance().ChangePlayerHeadIcon((uint)PlayerInfo.Instance().playerId,(uint)choosenIconID,true);
		}
		else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage("请检查您的网络连接！", 2.0F);
		}
	}
    void AfterClickChooseHeadIcon(bool isSuccess, byte[] _buffer)
    {
        // The handler detaches itself so each request is handled once, and the wait circle is
        // hidden even when the call fails.
        PublicHolder.Instance.NetWorkCallBack.Callback_Change_Head_Icon_Event -= AfterClickChooseHeadIcon;
        PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
        if (!isSuccess)
        {
            return;
        }
        MemoryStream _PlayerLoginData = new MemoryStream(_buffer);
        player_change_headimg_resp _info = ProtoBuf.Serializer.Deserialize<player_change_headimg_resp>(_PlayerLoginData);
        // A ret of zero means success; any other value is passed to ShowNetMessage.
        if (0 == _info.ret)
        {
            PlayerInfo.Instance().SetPlayerHeadIconID((int)_info.headimg);

            Hide();
            CommonUIManager.Instance.commonFrame.HideBlackBackGround2();

            if (Choose_Event != null)
            {
                Choose_Event((int)_info.headimg);
            }
        }
        else
        {
            PublicHolder.Instance.CallbackEvent.ShowNetMessage(_info.ret, 2.0F);
        }
    }
    //点击在同一个IconID，关闭
	public void OnClickCloseBtn()
	{
		Hide();
		CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
	}
}
