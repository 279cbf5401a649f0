/*
 * Tab bar for the bag. Each handler shows every tab's unselected button, swaps its own slot to the
 * selected one, then asks BagFrame to switch content. Slots are fixed: 0 equipment, 1 weapon, 2
 * widget, 3 soul stone, 4 consumables.
 */
using UnityEngine;

public class Elem_BagframeBtnManager : MonoBehaviour 
{
	public BagFrame bagframe;
	public Transform[] unChoosenBtns;
	public Transform[] choosenBtns;
	
	public void OnClickEquipBtn()
	{
		// Both arrays are walked by unChoosenBtns' length, so choosenBtns must be at least as
		// long, and each needs five entries for the fixed indices.
		for(int i = 0;i < unChoosenBtns.Length;i++)
		{
			unChoosenBtns[i].gameObject.SetActive(true);
			choosenBtns[i].gameObject.SetActive(false);
		}
		unChoosenBtns[0].gameObject.SetActive(false);
		choosenBtns[0].gameObject.SetActive(true);
		
		bagframe.OnClickEquipment();
	}
	
	public void OnClickWeaponBtn()
	{
		for(int i = 0;i < unChoosenBtns.Length;i++)
		{
			unChoosenBtns[i].gameObject.SetActive(true);
			choosenBtns[i].gameObject.SetActive(false);
		}
		unChoosenBtns[1].gameObject.SetActive(false);
		choosenBtns[1].gameObject.SetActive(true);
		
		bagframe.OnClickWeapon();
	}
	
	public void OnClickWidgetBtn()
	{
		for(int i = 0;i < unChoosenBtns.Length;i++)
		{
			unChoosenBtns[i].gameObject.SetActive(true);
			choosenBtns[i].gameObject.SetActive(false);
		}
		unChoosenBtns[2].gameObject.SetActive(false);
		choosenBtns[2].gameObject.SetActive(true);
		
		bagframe.OnClickWidget();
	}
	
	public void OnClickSoulStoneBtn()
	{
		for(int i = 0;i < unChoosenBtns.Length;i++)
		{
			unChoosenBtns[i].gameObject.SetActive(true);
			choosenBtns[i].gameObject.SetActive(false);
		}
		unChoosenBtns[3].gameObject.SetActive(false);
		choosenBtns[3].gameObject.SetActive(true);
		
		bagframe.OnClickSoulStone();
	}
	
	public void OnClickConsumeBtn()
	{
		for(int i = 0;i < unChoosenBtns.Length;i++)
		{
			unChoosenBtns[i].gameObject.SetActive(true);
			choosenBtns[i].gameObject.SetActive(false);
		}
		unChoosenBtns[4].gameObject.SetActive(false);
		choosenBtns[4].gameObject.SetActive(true);
		
		bagframe.OnClickConsume();
	}
}
