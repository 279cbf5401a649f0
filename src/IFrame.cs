/*
 * Base behaviour for a UI screen. Show and Hide switch the GameObject and bActive together and
 * report the change through the OnActive hook, while subclasses override the empty virtual hooks
 * for parameters, scene entry, loading and per-frame work. The isRequire flags say which shared
 * parts of CommonUIManager's common frame the screen needs. SetBackBtn gives that frame the
 * previous and current frame ids, so its back button knows where to return.
 */
using UnityEngine;

public class IFrame : MonoBehaviour 
{
    //画面是否显示
	public bool bActive = false;
	public FrameMenuType frameMenuType;

    public bool isRequireBK = true;
    public bool isRequireMenu = true;
    public bool isRequireBack = true;

    public bool isRequireResource;
    public bool isRequirePlayerInfo;
    public bool isRequireMessage;
    public bool isRequireBlackBackGround1;
    public bool isRequireBlackBackGround2;

	[System.NonSerialized]
	public ID_FRAME m_id;


	//上个画面
	[HideInInspector]
	public ID_FRAME lastFrame_Id = ID_FRAME.ID_MAINFRAME;

    UIPanel mPannel;

    /// <summary>
    /// Caches the UIPanel from the same GameObject on the first get or set, so a UIPanel must be
    /// present on that object.
    /// </summary>
    public int pannelDepth
    {
        get
        {
            if (mPannel == null)
            {
                mPannel = gameObject.GetComponent<UIPanel>();
            }
            return mPannel.depth;
        }
        set
        {
            if (mPannel == null)
            {
                mPannel = gameObject.GetComponent<UIPanel>();
            }
            mPannel.depth = value;
        }
    }

    public GameObject[] sluice_objects;

    protected virtual void Start()
    {
        
    }




	//代码设定BackBtn
	public virtual void SetBackBtn()
	{
		// Writes only when this screen uses the back button and the common frame exists.
		// lastFrame_Id falls back to the main frame unless a caller sets it.
		if(isRequireBack && CommonUIManager.Instance.commonFrame != null) 
		{
            CommonUIManager.Instance.commonFrame.lastFrameID = this.lastFrame_Id;
            CommonUIManager.Instance.commonFrame.currentFrameID = this.m_id;
		}
	}

	//显示传送特效
	public virtual void ShowEffect(Vector3 pos)
	{
		
	}

	public virtual void SetParam(int param)
	{
		
	}

	public virtual void OnEnterScene ()
	{
		
	}

    public virtual void OnLoad()
    {

    }

	// Update is called once per frame
	protected virtual void Update () 
	{
		
	}

    public void Redraw()
    {
        UIPanel[] panels  = GetComponentsInChildren<UIPanel>();
        for(int i = 0;i< panels.Length;i++)
        {
        }
    }

	protected virtual void OnActive(bool active)
	{
	}

	protected virtual void FixedUpdate()
	{

	}

	/// <summary>
	/// 显示.
	/// </summary>
	public virtual void Show()
	{
		// The bActive guard makes repeated Show calls return early instead of running
		// OnActive(true) again.
		if(bActive == true)
		{
			return ;
		}

		gameObject.SetActive(true);
		bActive = true;

		OnActive(true);
	}



	/// <summary>
	/// 隐藏.
	/// </summary>
	public virtual void Hide()
	{
		if(bActive == false)
		{
			return ;
		}

		if(null != gameObject)
		{
            gameObject.SetActive(false);
		}

		bActive = false;
        OnActive(false);

        // Background 1 is hidden only when background 2 is not also requested. With both flags
        // set, only background 2 is hidden here.
        if (isRequireBlackBackGround1 && !isRequireBlackBackGround2 && null != CommonUIManager.Instance)
        {
            CommonUIManager.Instance.commonFrame.HideBlackBackGround1();
        }

        if (isRequireBlackBackGround2 && null != CommonUIManager.Instance)
        {
            CommonUIManager.Instance.commonFrame.HideBlackBackGround2();
        }
	}


}
