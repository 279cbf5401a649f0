/*
 * Drives the bag window's category tabs. Each OnClick handler ignores a repeat click on the
 * current tab. Otherwise it records the new bagState, hides every detail panel, asks the matching
 * element to rebuild its list, scrolls back to the start and fades the item info panel out.
 * InitAllItems opens the equipment page first, and OnDestroy removes the item-count handler from
 * GlobalDelegate.
 */
using UnityEngine;

public class BagFrame : IFrame {

    public BAG_STATE bagState;
    public UIScrollView bagScrollView;
    public UITable equipmentTable_UItable;
    public UIBetterGrid weaponTable_UItalbe;
    public UITable widgetTable_UItable;
	public UITable soulStoneTable_UItable;
	public UITable consumeTable_UItable;
    int currentItemID;
    ItemType currentItemType;

    // all game object
    public Transform trAllDetailInfo;
    public Elem_BagframeBtnManager btnManager;

    public Elem_BagFrameEquip elem_equipment;
    public Elem_BagFrameWeapon elem_weapon;
    public Elem_BagFrameWidget elem_widget;
    public Elem_BagFrameMaterial elem_material;
    public Elem_BagFrameConsume elem_consume;

	public Transform trBagItemInfo;


    void OnDestroy()
    {
		// Unsubscribing here keeps the global event from calling OnChangeItemCount on a destroyed
		// frame.
		GlobalDelegate.Instacne().Change_Item_Count_Event -= OnChangeItemCount;
    }

    public void InitAllItems()
    {
        // 初始第一页
        btnManager.OnClickEquipBtn();
        // ShowEquipment is called directly here, so bagState is left as it was; if it already
        // equals EQUIPMENT, a later OnClickEquipment returns without rebuilding.
        ShowEquipment();
    }

    // 处理装备信息
    void InitEquipment()
    {
 
    }

    // 处理灵魂石信息
    void InitSoulStone()
    {

    }

    // 处理消耗品信息
    void InitConsume()
    {

    }

    // 处理武器信息
    void InitWeapon()
    {

    }

    // 处理饰品信息
    void InitWidget()
    {

    }

    void OnInitItems(UnityEngine.Object assert, object arg)
    {
       
    }

    #region 点击道具类型
	// 点击装备分类.
	public void OnClickEquipment ()
	{
		// A repeat click on the open tab returns before any rebuild, so the list and scroll
		// position stay as they are.
		if (bagState == BAG_STATE.EQUIPMENT) {
			return;
		}
		bagState = BAG_STATE.EQUIPMENT;
		HideAll ();
		ShowEquipment ();
		// Runs after the rebuild so the view returns to the start of the new list.
		bagScrollView.ResetPosition ();

		// The tween starts from the panel's current alpha and ends at 0, so a half-visible panel
		// fades out from where it is. ResetToBeginning must follow the change to the start value,
		// and enabling the tween then starts it.
		trBagItemInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trBagItemInfo.GetComponent<TweenAlpha>().to = 0;
		trBagItemInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trBagItemInfo.GetComponent<TweenAlpha> ().enabled = true;
	}
	
	// 点击武器分类.
	public void OnClickWeapon ()
	{
		// Same sequence as OnClickEquipment, using WEAPON and the weapon element.
		if (bagState == BAG_STATE.WEAPON) {
			return;
		}
		bagState = BAG_STATE.WEAPON;
		HideAll ();
		ShowWeapon ();
		bagScrollView.ResetPosition ();

		trBagItemInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trBagItemInfo.GetComponent<TweenAlpha>().to = 0;
		trBagItemInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trBagItemInfo.GetComponent<TweenAlpha> ().enabled = true;
	}
	
	// 点击饰品分类.
	public void OnClickWidget ()
	{
		if (bagState == BAG_STATE.WIDGET) {
			return;
		}
		bagState = BAG_STATE.WIDGET;
		HideAll ();
		ShowWidget ();
		bagScrollView.ResetPosition ();

		trBagItemInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trBagItemInfo.GetComponent<TweenAlpha>().to = 0;
		trBagItemInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trBagItemInfo.GetComponent<TweenAlpha> ().enabled = true;
	}
	
	// 点击灵魂石分类.
	public void OnClickSoulStone ()
	{
		if (bagState == BAG_STATE.SOULSTONE) {
			return;
		}
		bagState = BAG_STATE.SOULSTONE;
		HideAll ();
		ShowSoulStone ();
		bagScrollView.ResetPosition ();
		trBagItemInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trBagItemInfo.GetComponent<TweenAlpha>().to = 0;
		trBagItemInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trBagItemInfo.GetComponent<TweenAlpha> ().enabled = true;
	}
	
	// 点击消耗品分类.
	public void OnClickConsume ()
	{
		if (bagState == BAG_STATE.CONSUME) {
			return;
		}
		bagState = BAG_STATE.CONSUME;
		HideAll ();
		ShowConsume ();
		bagScrollView.ResetPosition ();
		trBagItemInfo.GetComponent<TweenAlpha>().SetStartToCurrentValue();
		trBagItemInfo.GetComponent<TweenAlpha>().to = 0;
		trBagItemInfo.GetComponent<TweenAlpha>().ResetToBeginning();
		trBagItemInfo.GetComponent<TweenAlpha> ().enabled = true;
	}


	// 隐藏仓库界面元素
	void HideAll()
    {
		// Both consume detail panels are hidden, so no detail from the previous tab stays visible
		// after a switch.
		elem_weapon.weaponDetail.gameObject.SetActive(false);
		elem_equipment.EquipDetail.gameObject.SetActive(false);
		elem_widget.widgetDetail.gameObject.SetActive(false);
		elem_material.materialDetail.gameObject.SetActive(false);
		elem_consume.pieceDetail.gameObject.SetActive(false);
		elem_consume.recipeDetail.gameObject.SetActive(false);
	}
	#endregion

	void ShowWeapon()
	{ 
		elem_weapon.InitWeaponBag();
	}

	void HideWeapon()
	{
		// The Hide methods switch off the list containers, which HideAll leaves alone; this one
		// also hides the weapon detail.
		weaponTable_UItalbe.gameObject.SetActive(false);
		elem_weapon.weaponDetail.gameObject.SetActive(false);
	}
	// 展示装备仓库
	void ShowEquipment()
	{
		elem_equipment.InitItemBag();
	}

	void HideEquipment()
	{
		equipmentTable_UItable.gameObject.SetActive(false);
	}

	void ShowWidget()
	{
		elem_widget.InitWidgetBag();
	}
	
	void HideWidget()
	{
		widgetTable_UItable.gameObject.SetActive(false);
	}
	
	void ShowSoulStone()
	{
		elem_material.InitItemBag();
	}
	
	void HideSoulStone()
	{
		soulStoneTable_UItable.gameObject.SetActive(false);
	}
	
	void ShowConsume()
	{
		elem_consume.InitItemBag ();
	}
	
	void HideConsume()
	{
		consumeTable_UItable.gameObject.SetActive(false);
	}

    #region 物品更新通知
    public void OnChangeItemCount(int _itemID)
    {
		// Only logs the changed item id; the lists are not rebuilt here.
		Debug.Log("change count! " + _itemID);
    }

    #endregion
}
