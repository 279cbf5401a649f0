/*
 * Shows popup tips built from prefabs indexed by MessageBoxType, along two routes. Queued tips
 * from the Push methods go into one MessageQueue per prefab, and Update advances every queue each
 * frame, so each queue plays at most one tip per interval. Immediate tips from ShowMessage and
 * ShowAttributeNum play at once. ShowMessage also skips text that is still listed in
 * messageBoxList, and RemoveMessageBox drops the oldest entry after each show time. Static helpers
 * build resource-gain text and push hero or pet attribute gains through the shared instance, which
 * Start sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageBox : MonoBehaviour {
	
	/// <summary>
	/// The first MessageBox to run Start claims this, and the static helpers call through it.
	/// </summary>
	public static MessageBox instance = null;
	
	/// <summary>
	/// Both arrays are indexed by (int)MessageBoxType and should be the same length, which Awake
	/// checks.
	/// </summary>
	public GameObject[] _prefabMessageBox;			// 提示消息框预设
	public float[] _fQueueInterval;				// 对应队列消息的间隔
	private MessageQueue[] _queContent;
	/// <summary>
	/// Texts currently on screen from ShowMessage, used to skip duplicates.
	/// </summary>
	private List<MessageBoxContent> messageBoxList = new List<MessageBoxContent>();
	
	public class MessageBoxContent
	{
		public string content;
		public GameObject clone;
		public MessageBoxContent(string _content, GameObject _clone)
		{
			content = _content;
			clone = _clone;
		}
	}
	
	
	void Start()
	{
		if(instance == null)
		{
			instance = this;
		}
	}
	
	void Awake()
	{
		// A length mismatch is only logged; the loop below still reads _fQueueInterval for every
		// prefab index.
		if(_prefabMessageBox.Length != _fQueueInterval.Length)
		{
			string strErr = string.Format("<color=red>[Error]</color>---MessageBox Config Error !!!!!!!!!!!!!!!!!!!! _prefabMessageBox.lenght != _fQueueInterval.Length");
			Debug.LogError(strErr);
		}
		
		_queContent = new MessageQueue[_prefabMessageBox.Length];
		for(int i = 0; i < _queContent.Length; ++i)
		{
			_queContent[i] = new MessageQueue();
			_queContent[i].Interval = _fQueueInterval[i];
		}
	}
	
/// <summary>
/// Normal OutPut
/// </summary>
	#region Normal

	/// <summary>
	/// 增加队列消息 - 属性变化提示
	/// </summary>
	public void PushMessage(string content)
	{
		// The tip is created inactive; MessageQueue.Update activates and plays it when its turn
		// comes.
		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.NormalMsg]);
		go.SetActive(false);
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(content, 2.0f);
		_queContent[(int)MessageBoxType.NormalMsg].Enqueue(tip);
	}
	
	/// <summary>
	/// 增加队列消息 - 属性数字变化提示
	/// </summary>
	public void PushAttributeMessage(string strContent)
	{
		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.AttributeNum]);
		go.SetActive(false);
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(strContent, 0f);			// 队列消息无时间设置
		_queContent[(int)MessageBoxType.AttributeNum].Enqueue(tip);
	}
	
	/// <summary>
	/// 增加队列消息 - Buff属性描述提示
	/// </summary>
	public void PushBuffDescMessage(string strContent)
	{
		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.BuffDesc]);
		// BuffDesc and HitCount tips are created active at once, unlike the other pushes, but
		// still wait in the queue for Play.
		go.SetActive(true);
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(strContent, 0f);			// 队列消息无时间设置
		_queContent[(int)MessageBoxType.BuffDesc].Enqueue(tip);
	}
	
	/// <summary>
	/// 增加队列消息 - 飘血
	/// </summary>
	public void PushHitCount(int nHitCountType, Vector3 pos)
	{
		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.HitCount]);
		go.SetActive(true);
		go.transform.position = pos;
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(nHitCountType);			// 队列消息无时间设置
		_queContent[(int)MessageBoxType.HitCount].Enqueue(tip);
	}
	
	/// <summary>
	/// 清除特定队列消息 - 除将要播放的消息
	/// </summary>
	public void ClearStackMessage(MessageBoxType eType)
	{
		// Drops only tips still waiting; one already playing carries on.
		_queContent[(int)eType].Clear();
	}

	/// <summary>
	/// 增加Message消息
	/// </summary>
	public void ShowMessage(string content, float showTime = 2f)
	{
		// If the same text is still listed, the call returns without showing anything; for
		// example, two identical success messages within 2 s show once.
		int len = messageBoxList.Count;
		for(int i = 0;i < len;++i)
		{
			if(string.Compare(messageBoxList[i].content, content) == 0)
			{
				return;
			}
		}

		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.NormalMsg]);
		go.SetActive(true);
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(content, showTime);
		tip.Play();
		messageBoxList.Add(new MessageBoxContent(content,go));
		// Each call schedules one removal of the oldest list entry after showTime seconds, so
		// entries and pending removals stay equal in number.
		Invoke("RemoveMessageBox",showTime);
	}
	
	/// <summary>
	/// 增加Message消息 - 属性数字变化提示
	/// </summary>
	public void ShowAttributeNum(string strContent, float fDelay = 0f)
	{
		// Not tracked in messageBoxList, so identical texts can overlap; fDelay is passed as
		// InitMessage's second argument.
		GameObject go = NGUITools.AddChild(this.gameObject, _prefabMessageBox[(int)MessageBoxType.AttributeNum]);
		go.SetActive(true);
		MessageBoxBase tip = go.GetComponent<MessageBoxBase>();
		tip.InitMessage(strContent, fDelay);			// 队列消息无时间设置
		tip.Play();
	}
	#endregion
	
/// <summary>
/// 队列消息 Update
/// </summary>
	void Update()
	{
		for(int i = 0; i < _queContent.Length; ++i)
		{
			_queContent[i].Update();
		}
	}

	void RemoveMessageBox()
	{
		messageBoxList.RemoveAt(0);
	}
	#region Tools

	/// <summary>
	/// Returns an empty string for item ID 0. IDs below the number of BankItemID values take their
	/// name from CollectResource, and other IDs from ItemConfig. An ID missing from ItemConfig
	/// leaves the name empty.
	/// </summary>
	public static string GenerateMessageBosContent(sysaria.itemdata item)
	{
		int itemid = (int)item.itemid; 
		int itemcount = (int)item.itemnum;

		if (itemid == 0)
			return string.Empty;

		string name = string.Empty;
		if (itemid < ToolsUseful.GetEnumLength(typeof(BankItemID)))
		{
			name = (CollectResource.dic[itemid]).resourceName; 
		}
		else 
		{
			if(ItemConfig.dic.ContainsKey(itemid))
				name = Localization.Get((ItemConfig.dic[itemid]).itemName); 
		}

		return string.Format(Localization.Get("tishi_ziyuanhuode"), Localization.Get(name), itemcount);     
	}

	/// <summary>
	/// Shows only positive changes from DictAttrChanged. In float mode 1.5 becomes "+1.50". In int
	/// mode the value is truncated first, so 0.8 becomes 0 and nothing is shown.
	/// </summary>
	public static void ShowHeroAttributeMessage(int heroID, AttributeType eType, bool bFloat = false)
	{
		if(bFloat)
		{
			float value = HeroInfo.Instance().heroProperDic[heroID].DictAttrChanged[eType];
			if(value > 0) 
			{
				instance.PushAttributeMessage(Localization.Get(PropertyDefine.dic[(int)eType].propertyDefine) + (value <= 0 ?"-":"+") + value.ToString("f2"));
				Debug.LogWarning("<color=orange>[Warning]</color>---AttrChange:" + eType + ":" + HeroInfo.Instance().heroProperDic[heroID].DictAttrChanged[eType]);
			}
		}
		else
		{
			int value = (int)HeroInfo.Instance().heroProperDic[heroID].DictAttrChanged[eType];
			if(value > 0) 
			{
				instance.PushAttributeMessage(Localization.Get(PropertyDefine.dic[(int)eType].propertyDefine) + (value <= 0 ?"-":"+") + value.ToString());
				Debug.LogWarning("<color=orange>[Warning]</color>---AttrChange:" + eType + ":" + HeroInfo.Instance().heroProperDic[heroID].DictAttrChanged[eType]);
			}
		}
	}
	
	/// <summary>
	/// Same rule as the hero version, without the warning log.
	/// </summary>
	public static void ShowPetAttributeMessage(int nPetId, AttributeType eType, bool bFloat = false)
	{
		if(bFloat)
		{
			float value = PetInfo.Instance().petInfoDic[nPetId].DictAttrChanged[eType];
			if(value > 0) 
			{
				instance.PushAttributeMessage(Localization.Get(PropertyDefine.dic[(int)eType].propertyDefine) + (value <= 0 ?string.Empty:"+") + value.ToString("f2"));
			}
		}
		else
		{
			int value = (int)PetInfo.Instance().petInfoDic[nPetId].DictAttrChanged[eType];
			if(value > 0) 
			{
				instance.PushAttributeMessage(Localization.Get(PropertyDefine.dic[(int)eType].propertyDefine) + (value <= 0 ?string.Empty:"+") + value.ToString());
			}
		}
	}
	#endregion
}




/**
 * 
 * Message Queue
 * 
 * 
 * 队列消息提示
 * 
 * */
public class MessageQueue
{
	/// <summary>
	/// Countdown until the next tip may play; at or below zero the queue may dequeue.
	/// </summary>
	private float			_fLeftDur = 0f;			// 队嫩消息的播放剩余时间
	/// <summary>
	/// Defaults to 0.7 s, replaced from _fQueueInterval in Awake.
	/// </summary>
	private float			_fInterval = 0.7f;			// 队嫩消息的播放总时间
	private Queue<MessageBoxBase> _queue = new Queue<MessageBoxBase>(); 
	
	public float Interval
	{
		get{ return _fInterval;}
		set{ _fInterval = value;}
	}
	
	
	public void Enqueue(MessageBoxBase message)
	{
		_queue.Enqueue(message);
	}
	
	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
		_queue.Clear();
	}
	
	/// <summary>
	/// With an interval of 0.7 s, a tip plays and the countdown is set to 0.7. Later frames
	/// subtract deltaTime, and the next tip plays on the first frame that finds the countdown at or
	/// below zero. The frame that plays a tip does not subtract.
	/// </summary>
	public void Update()
	{
		if(_fLeftDur <= 0f)
		{
			if(_queue.Count > 0)
			{
				MessageBoxBase _tip = _queue.Dequeue();
				_tip.gameObject.SetActive(true);
				_tip.Play();
				_fLeftDur = _fInterval;
			}
		}
		else
		{
			_fLeftDur -= Time.deltaTime;
		}
	}
}
