/*
 * Server picker for login. InitShow builds a pool of ten reusable server items once, reads the
 * last server from PlayerPrefs and rebuilds the area tabs: a recommended tab with index -1 plus
 * one tab per ten servers. Selecting a tab calls ShowServerList, which fills the pool with either
 * the recommended servers or the id range for that area, and sets the title. Clicking a server
 * stores its id in LoginManager, raises _event and closes the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Elem_LoginServerList : MonoBehaviour
{
	public UILabel _lbLastAreaIndex;
	public UILabel _lbLastAreaLable;
	public UILabel _lbLastServerName;

    public UILabel _lbAreaTitle;
    public UILabel _lbAreaTitleLeftLabel;
    public UILabel _lbAreaTitleRightLabel;
    public UIFont _fontNum;
    public UIFont _fontCH;
		
	public Elem_ServerAreaItem _perfabArea;
	public UIControl_List _lstServerArea;
	
	public Elem_ServerItem _prefabItem;
	public UIControl_List _lstServerItems;
	/// <summary>
	/// Pool of exactly ten items, reused for every page and created in Init only while empty.
	/// </summary>
	List<Elem_ServerItem> _lstItems = new List<Elem_ServerItem>();
	
	/// <summary>
	/// Stays 0 until the first Update_Last, then holds the saved id or -1.
	/// </summary>
	private int _nLastServerId = 0;
    Elem_ServerAreaItem _tuijian;
    /// <summary>
    /// Set when the area list is rebuilt; the next Update selects the recommended tab's toggle and
    /// clears the flag.
    /// </summary>
    private bool _bUpdateNextFrame = false;

	public Elem_LoginServerListEvent _event = new Elem_LoginServerListEvent();
    /// <summary>
    /// Cached recommended ids, built on first use and kept for the life of this component.
    /// </summary>
    List<int> _lstRecommend = new List<int>();

    void Update()
    {
        if (_bUpdateNextFrame)
        {
            if (_tuijian != null)
            {
                _tuijian.GetComponent<UIToggle>().value = true;
            }

            _bUpdateNextFrame = false;
        }
    }

    void Init()
    {
        if (_lstItems.Count == 0)
        {
            _lstServerItems.ResetContent();
            for (int i = 0; i < 10; i++)
            {
                Elem_ServerItem serverItem = _lstServerItems.CreateAndAddItem(_prefabItem) as Elem_ServerItem;
                serverItem.gameObject.SetActive(false);
                _lstItems.Add(serverItem);
            }

            _lstServerItems.ReSort();
        }
    }

	public int LastServerId
	{
		get
		{
			return _nLastServerId;
		}
	}

	void Update_Last() 
	{
        //转存id
        if(PlayerPrefs.HasKey("PlayerSaveKey_LastServerId"))
		{
			// The saved id is used directly as a ServerConfig.dic key, so it must exist there.
			_nLastServerId = PlayerPrefs.GetInt("PlayerSaveKey_LastServerId");
			_lbLastAreaIndex.text = string.Format(Localization.Get("denglu_areaqu"), _nLastServerId);
			_lbLastServerName.text = Localization.Get(ServerConfig.dic[_nLastServerId].serverName);
			_lbLastAreaLable.gameObject.SetActive(true);
		}
		else
		{
			_nLastServerId = -1;
			_lbLastAreaIndex.text = string.Empty;
			_lbLastServerName.text = string.Empty;
			_lbLastAreaLable.gameObject.SetActive(false);
		}
	}
	
	void Update_AreaList()
	{
		_lstServerArea.ResetContent();

		// Ten servers per area, rounded up; for example, 25 servers give 3 areas.
		int nAreaCount = Mathf.CeilToInt((ServerConfig.dic.Count / 10.0f));
		
		//Add Recommend
		_tuijian = _lstServerArea.CreateAndAddItem(_perfabArea) as Elem_ServerAreaItem;
		_tuijian.Init(-1, nAreaCount, ShowServerList);
        _bUpdateNextFrame = true;

		for (int i = 0; i < nAreaCount; i++)
		{
			Elem_ServerAreaItem area = _lstServerArea.CreateAndAddItem(_perfabArea) as Elem_ServerAreaItem;
			area.Init(i, nAreaCount, ShowServerList);
		}

        // Puts the recommended tab (index -1) first and the rest in descending index order, for
        // example -1, 2, 1, 0.
        _lstServerArea.ReSortCustom(
            (tr1, tr2) =>
            {
                Elem_ServerAreaItem item1 = tr1.GetComponent<Elem_ServerAreaItem>();
                Elem_ServerAreaItem item2 = tr2.GetComponent<Elem_ServerAreaItem>();

                if (item1.AreaIndex < 0)
                {
                    return -1;
                }
                else if (item2.AreaIndex < 0)
                {
                    return 1;
                }
                else
                {
                    if (item1.AreaIndex > item2.AreaIndex)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            });
	}

    void Update_ServerList(int nAreaIndex)
    {
        if (nAreaIndex < 0)
        {
            _lbAreaTitleLeftLabel.gameObject.SetActive(false);
            _lbAreaTitleRightLabel.gameObject.SetActive(false);
            ShowTuiJianServerList();
            return;
        }

        _lbAreaTitleLeftLabel.gameObject.SetActive(true);
        _lbAreaTitleRightLabel.gameObject.SetActive(true);
        int nStartServerIndex = 0;
        int nEndServerIndex = 0;

        GenerateServerIndex(nAreaIndex, out nStartServerIndex, out nEndServerIndex);

        StartCoroutine(OnShowServerList(nStartServerIndex, nEndServerIndex, nAreaIndex));
    }

    void ShowTuiJianServerList()
    {
        // Collects servers with serverRecommend 1 in dictionary order, stops once ten are
        // gathered, and sorts them in descending order.
        if (_lstRecommend.Count == 0)
        {
            foreach (KeyValuePair<int, ServerConfig> item in ServerConfig.dic)
            {
                if (item.Value.serverRecommend == 1)
                {
                    _lstRecommend.Add(item.Key);
                    if (_lstRecommend.Count >= 10)
                    {
                        UnityEngine.Debug.LogWarning("<color=red>[Error]</color>---需要推荐的太多了，超过了一页！超过的就不管了~~");
                        break;
                    }
                }
            }

            _lstRecommend.Sort();
            _lstRecommend.Reverse();
        }
       
        // Each slot i shows the i-th recommended id; slots past the end of the list are hidden.
        for (int i = 0; i < 10; i++)
        {
            if (i < _lstRecommend.Count)
            {
                _lstItems[i].gameObject.SetActive(true);
                _lstItems[i].Init(-1, _lstRecommend[i]);
            }
            else
            {
                _lstItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Slot i shows id nStartServerId + i if that id exists and is within range; for example, area
    /// 1 covers ids 11 to 20. One slot changes per wait, so the items appear over several frames.
    /// </summary>
    IEnumerator OnShowServerList(int nStartServerId, int nEndServerId, int nAreaIndex)
    {
        int nServerId = 0;
        for (int i = 0; i < 10; i++)
        {
            nServerId = i + nStartServerId;
            if (ServerConfig.dic.ContainsKey(nServerId) && nServerId <= nEndServerId)
            {
                _lstItems[i].gameObject.SetActive(true);
                _lstItems[i].Init(nAreaIndex, nServerId);
            }
            else
            {
                _lstItems[i].gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(0.001f);
        }
    }
	
	public void InitShow(bool bShow)
	{
		gameObject.SetActive(bShow);

        if (bShow)
        {
            Init();
		    Update_Last();
		    Update_AreaList();
        }
    }
	
	/// <summary>
	/// Maps area a to ids a*10+1 through (a+1)*10, capped at ServerConfig.dic.Count, so ids are
	/// treated as running from 1 to Count. For example, with 25 servers, area 2 gives 21 to 25. A
	/// negative area yields 0 to 0.
	/// </summary>
	public static void GenerateServerIndex(int nAreaIndex, out int nStartServerIndex, out int nEndServerIndex)
	{
        if (nAreaIndex < 0)  // 推荐
        {
            nStartServerIndex = 0;
            nEndServerIndex = 0;

            UnityEngine.Debug.Log("<color=yellow>[ToDo]</color>---推荐暂时没有处理");
            return;
        }
		nStartServerIndex = nAreaIndex * 10 + 1;
		nEndServerIndex = (nAreaIndex + 1) * 10;
		if(nEndServerIndex >= ServerConfig.dic.Count)
		{
			nEndServerIndex = ServerConfig.dic.Count;
		}
	}

	public static int GenerateAreaIndex(int nServerId)
	{
		// Inverse of GenerateServerIndex: integer division puts ids 1 to 10 in area 0 and ids 11
		// to 20 in area 1.
		return (nServerId - 1) / 10;
	}
	
	/// <summary>
	/// Callback passed to every area tab; it fills the list and sets the title, using _fontCH for
	/// the recommended tab and _fontNum for a range.
	/// </summary>
	public void ShowServerList(int nAreaIndex)
	{		
		Update_ServerList(nAreaIndex);
	    

        if (nAreaIndex < 0)
        {
		    _lbAreaTitle.bitmapFont = _fontCH;	
            _lbAreaTitle.text = Localization.Get("denglu_tuijian");
        }
        else
        {
            int nStartServerIndex = 0;
            int nEndServerIndex = 0;
            GenerateServerIndex(nAreaIndex, out nStartServerIndex, out nEndServerIndex);
		    _lbAreaTitle.bitmapFont = _fontNum;	
            _lbAreaTitle.text = string.Format(Localization.Get("denglu_serverlist_title"), nStartServerIndex, nEndServerIndex);
        }
	}
	
	public void OnBnClickServerItem(int nServerId)
	{
		// A negative id only closes the panel; otherwise the id goes to LoginManager and
		// change-event subscribers are notified before closing.
		if (nServerId >= 0)
		{
            UnityEngine.Debug.LogWarning("<color=orange>[Warning]</color>---换了Server=>" + nServerId);
            LoginManager.Instance.ServerIdCheckConnect = nServerId;
            _event.OnChangeServerIdAct();
		}
		
		InitShow(false);
	}

	#region Delegate
	/// <summary>
	/// Wraps the server-change event; OnChangeServerIdAct raises it only when it has subscribers.
	/// </summary>
	public class Elem_LoginServerListEvent
	{
		public delegate void OnChangetServerId();
		public event OnChangetServerId _eventChangeServerId;

		public void OnChangeServerIdAct()
		{
			if (_eventChangeServerId != null)
			{
				_eventChangeServerId();
			}
		}
	}
	#endregion
}
