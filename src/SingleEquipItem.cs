/*
 * Runs a four-state machine on an item slot that also carries a SingleItem component. A check
 * function from the caller picks the state, and each state object re-initializes the SingleItem
 * with its own click handler and look. Clicks open either the equip frame or the make-item frame;
 * after an item is made, the slot asks the check function again, switches state and goes straight
 * into the equip flow. The states read the slot's ID, count and callbacks through its properties,
 * and InitEquipItem stores these before entering a state.
 */
using UnityEngine;

[RequireComponent(typeof(SingleItem))]
public class SingleEquipItem : FSMMono<SingleEquipItem, SingleEquipItem.EquipItemState>
{
    #region  enum...
    public enum EquipItemState
    {
        Equiped,
        NoHave,
        CanEquip,
        CanNotEquip,
        /// <summary>
        /// Full shares Equiped's value, so a check function that returns Full puts the slot in the
        /// Equiped state.
        /// </summary>
        Full = Equiped,
    }
    #endregion

    #region SingleEquipItemState...
    #region 构造函数
    // stateEquiped.
    SingleEquipItemState_Equiped stateEquiped = new SingleEquipItemState_Equiped();
    // stateNoHave.
    SingleEquipItemState_NoHave stateNoHave = new SingleEquipItemState_NoHave();
    // stateCanEquip.
    public SingleEquipItemState_CanEquip stateCanEquip = new SingleEquipItemState_CanEquip();
    // stateCanNotEquip.
    SingleEquipItemState_CanNotEquip stateCanNotEquip = new SingleEquipItemState_CanNotEquip();

    public override void FSMInit()
    {
        //这里就用父类方法..
        base.FSMInit();
        // Registers one state object for each distinct enum value; Full has no object of its own
        // because it equals Equiped.
        FSM = new FiniteStateMachine<SingleEquipItem, EquipItemState>(this);

        //StateRegister
        FSM.RegisterState(stateEquiped);
        FSM.RegisterState(stateNoHave);
        FSM.RegisterState(stateCanEquip);
        FSM.RegisterState(stateCanNotEquip);
    }
    #endregion
    #endregion

    SingleItem _comSingleItem;
    public SingleItem singleItem
    {
        get
        {
            return _comSingleItem;
        }
    }
    int _nItemId;
    public int ItemId
    {
        get
        {
            return _nItemId;
        }
    }
    int _nItemCount;
    public int ItemCount
    {
        get
        {
            return _nItemCount;
        }
    }
    System.Func<int, EquipItemState> _checkFunc;
    public System.Func<int, EquipItemState> checkfunc
    {
        get { return _checkFunc; }
    }
    System.Action<int> _clickEquipIfCanFunc;
    public System.Action<int> clickEquipIfCanFunc
    {
        get { return _clickEquipIfCanFunc; }
    }

    #region cache...
    /// <summary>
    /// Caches the required SingleItem and builds the state machine; if the component is missing it
    /// logs an error and the state machine is not built.
    /// </summary>
    private void Awake()
    {
        _comSingleItem = GetComponent<SingleItem>();
        if (_comSingleItem == null)
        {
            Debug.LogError("<color=red>[Error]</color>---" + gameObject.name + " Must Have SingleItem Com!!!!!!!!!!!!!");
            return;
        }

        FSMInit();
    }
    #endregion

    #region InitInterface... .
    /// <summary>
    /// A null checkFunc leaves the slot's previous data and state untouched. Otherwise the ID,
    /// count and callbacks are stored before ChangeState, because the entered state reads them
    /// during Enter.
    /// </summary>
    public void InitEquipItem(int nitemID, int nitemCount, System.Func<int, EquipItemState> checkFunc, System.Action<int> clickEquipIfCan)
    {
        if (checkFunc == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有设置CheckFunc");
            return;
        }

        _nItemId = nitemID;
        _nItemCount = nitemCount;
        _checkFunc = checkFunc;
        _clickEquipIfCanFunc = clickEquipIfCan;

        EquipItemState _state = checkFunc(_nItemId);
        ChangeState(_state);
    }
    #endregion
}

#region EquipState...
public class SingleEquipItemState_Equiped : FSMState<SingleEquipItem, SingleEquipItem.EquipItemState>
{
    public override SingleEquipItem.EquipItemState StateID
    {
        get
        {
            return SingleEquipItem.EquipItemState.Equiped;
        }
    }

    public override void Enter()
    {
        base.Enter();
        // 初始化按钮.
        entity.singleItem.InitItem(entity.ItemId, entity.ItemCount, OnClickItem_Equiped);
        // Equipped items hide the stack count.
        entity.singleItem.itemCount_UIlabel.enabled = false;
    }

    void OnClickItem_Equiped(int itemID, ItemType itemType, int count)
    {
        // The frame is fetched and configured right after ShowUI, with no load callback, and its
        // button is hidden so the frame offers no action.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_EQUIP, null);
        EquipItemFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_EQUIP) as EquipItemFrame;
        _frame.InitFrame(itemID, 0, null, false);
        _frame.btnSprite_UIsprite.gameObject.SetActive(false);
    }
}
public class SingleEquipItemState_NoHave : FSMState<SingleEquipItem, SingleEquipItem.EquipItemState>
{
    public override SingleEquipItem.EquipItemState StateID
    {
        get
        {
            return SingleEquipItem.EquipItemState.NoHave;
        }
    }

    public override void Enter()
    {
        base.Enter();
        entity.singleItem.InitItem(entity.ItemId, entity.ItemCount, OnClickItem_NoHave);
        // InitItem sets the click handler, and SetUnEquipment then applies the not-owned look with
        // that same handler.
        entity.singleItem.SetUnEquipment(entity.ItemId, entity.ItemCount, OnClickItem_NoHave);
    }

    void OnClickItem_NoHave(int itemID, ItemType itemType, int count)
    {
        // An item with no config entry logs a warning and opens nothing.
        if(!ItemConfig.dic.ContainsKey(entity.ItemId))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + entity.ItemId + "找不到配置！！");
            return;
        }
        ItemConfig _item = ItemConfig.dic[entity.ItemId];
        

        // 显示MakeItemFrame.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_MAKEITEMDETAIL, null);
        MakeItemDetailFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_MAKEITEMDETAIL) as MakeItemDetailFrame;
        // Opens the make-item detail for the first obtain route in the item's config;
        // AfterMakeItem runs when that frame reports back.
        _frame.InitFrame(_item.obtainRoute[0], AfterMakeItem);
    }

    void AfterMakeItem()
    {
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_MAKEITEMDETAIL);
        if (null != _frame)
        {
            _frame.Hide();
        }
        
        // Re-evaluates the slot so its look matches the new stock, then calls the CanEquip click
        // handler directly whatever state was just chosen, which is why stateCanEquip is public.
        // That handler ignores its arguments.
        SingleEquipItem.EquipItemState _state = entity.checkfunc(entity.ItemId);
        entity.ChangeState(_state);

        // 直接点击可以装备的材料.
        entity.stateCanEquip.OnClickItem_CanEquip(entity.ItemId, ItemType.EQUIPMENT, 1);
    }
}
public class SingleEquipItemState_CanEquip : FSMState<SingleEquipItem, SingleEquipItem.EquipItemState>
{
    public override SingleEquipItem.EquipItemState StateID
    {
        get
        {
            return SingleEquipItem.EquipItemState.CanEquip;
        }
    }

    public override void Enter()
    {
        base.Enter();
        entity.singleItem.InitItem(entity.ItemId, entity.ItemCount, OnClickItem_CanEquip);
        entity.singleItem.SetCanEquipment(entity.ItemId, entity.ItemCount, OnClickItem_CanEquip);
    }

    public void OnClickItem_CanEquip(int itemID, ItemType itemType, int count)
    {
        // The equip frame is configured in the ShowUI callback, after it has loaded.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_EQUIP, AfterLoadEquipFrame);
    }

    void AfterLoadEquipFrame()
    {
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_EQUIP);
        if (null != _frame)
        {
            EquipItemFrame _eFrame = _frame as EquipItemFrame;
            // After the equip click, the item ID is passed to the slot's equip callback if one was
            // given.
            _eFrame.InitFrame(entity.ItemId, 99999, AfterClickEquipItem);
        }
    }

    void AfterClickEquipItem()
    {
        if (entity.clickEquipIfCanFunc != null)
        {
            entity.clickEquipIfCanFunc(entity.ItemId);
        }
    }
}
public class SingleEquipItemState_CanNotEquip : FSMState<SingleEquipItem, SingleEquipItem.EquipItemState>
{
    public override SingleEquipItem.EquipItemState StateID
    {
        get
        {
            return SingleEquipItem.EquipItemState.CanNotEquip;
        }
    }

    public override void Enter()
    {
        base.Enter();
        entity.singleItem.InitItem(entity.ItemId, entity.ItemCount, OnClickItem_CanNotEquip);
        entity.singleItem.SetCannotEquipment(entity.ItemId, entity.ItemCount, OnClickItem_CanNotEquip);
    }
    void OnClickItem_CanNotEquip(int itemID, ItemType itemType, int count)
    {
        // Same flow as CanEquip, but the frame is initialized with -1 and the follow-up after the
        // click only logs a message.
        CommonUIManager.Instance.ShowUI(ID_FRAME.ID_EQUIP, AfterLoadEquipFrame);
    }

    void AfterLoadEquipFrame()
    {
        IFrame _frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_EQUIP);
        if (null != _frame)
        {
            EquipItemFrame _eFrame = _frame as EquipItemFrame;
            _eFrame.InitFrame(entity.ItemId, -1, AfterClickEquipItem);
        }
    }

    void AfterClickEquipItem()
    {
        Debug.Log("ToDo: 还可以点？！！");        
    }
}
#endregion
