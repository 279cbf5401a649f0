/*
 * Fills the weapon detail panel from the stored weapon's ID, level and rank and from its
 * WeaponConfig entry: icon, localized name colored by rank, level, description, per-level
 * attribute values and the sell price. All attribute labels are cleared before the configured ones
 * are written, so a weapon with fewer attributes than the last one leaves no old text.
 */
using UnityEngine;


public class Elem_BagFrameWeaponDetail : MonoBehaviour {
	public SingleItem_Weapon weaponIcon;
	public UILabel weaponName_UIlabel;
	public UILabel weaponLevel_UIlabel;
	public UILabel[] weaponAttrText;
	public UILabel[] weapoonAttrValue;
	public UILabel weaponDes_UIlabel;
	public UILabel weaponSellPrice_UIlabel;
	
	public void ShowWeaponDetail(int _weaponUniID)
	{
		int weaponID = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponID;
		int level = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponLevel;
		int rank = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponRank;
		
		weaponIcon.InitItem(_weaponUniID,null);
		weaponName_UIlabel.text = Localization.Get(WeaponConfig.dic[weaponID].weaponName);
		
		
		// Ranks 1 to 4 each pick a fixed color pair; any other value takes the last branch.
		if(rank == 4)
		{
			weaponName_UIlabel.color = new Color(1,140f/255f,0);
			weaponName_UIlabel.effectColor = new Color((float)100/255,(float)30/255,0); 
			
		}
		else if(rank == 3)
		{
			weaponName_UIlabel.color = new Color(1f,120f/255f,1f);
			weaponName_UIlabel.effectColor = new Color((float)100/255,0,(float)100/255); 
		}
		else if(rank == 2)
		{
			weaponName_UIlabel.color = new Color(0,(float)160/255,1);
			weaponName_UIlabel.effectColor = new Color(0,(float)40/255,(float)120/255); 
		}
		else if(rank == 1)
		{
			weaponName_UIlabel.color = new Color((float)100/255,(float)250/255,0);
			weaponName_UIlabel.effectColor = new Color((float)20/255,(float)80/255,0); 
		}
		else 
		{
			weaponName_UIlabel.color = new Color(1,1,1);
			weaponName_UIlabel.effectColor = new Color((float)60/255,(float)60/255,(float)60/255); 
		}
		
		
		weaponLevel_UIlabel.text = level.ToString();
		weaponDes_UIlabel.text = Localization.Get(WeaponConfig.dic[weaponID].weaponDesc);
		for(int i = 0;i < weaponAttrText.Length;i++) weaponAttrText[i].text = "";
		for(int i = 0;i < weapoonAttrValue.Length;i++) weapoonAttrValue[i].text = "";
		// Index i of weaponPropertyAddition, weaponPropertyValue and weaponPropertyPram describes
		// the same attribute, and both label arrays must be at least as long as
		// weaponPropertyAddition.
		for(int i = 0;i < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length;i++)
		{
			weaponAttrText[i].text = Localization.Get(PropertyDefine.dic[WeaponConfig.dic[weaponID].weaponPropertyAddition[i]].propertyDefine);
			weapoonAttrValue[i].text = CalcAttriValue(i,weaponID,level).ToString();
		}

		weaponSellPrice_UIlabel.text = ((int)CalcSellPrice(_weaponUniID)).ToString();
		
	}
	
	
	/// <summary>
	/// Base value plus one step per level above 1: value 10, step 2, level 5 gives 10 + 2*4 = 18,
	/// and level 1 returns the base value.
	/// </summary>
	float CalcAttriValue(int index,int weaponID,int level)
	{
		float valueResult = 0;
		
		valueResult = WeaponConfig.dic[weaponID].weaponPropertyValue[index] + WeaponConfig.dic[weaponID].weaponPropertyPram[index]*(level-1);
		
		return valueResult;
	}
	
	/// <summary>
	/// Same formula as Elem_BagFrameWeapon.CalcSellPrice, so the panel price matches the one in the
	/// sell confirmation.
	/// </summary>
	float CalcSellPrice(int _weaponUniID)
	{
		float price = 0;
		int weaponID = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponID;
		int level = WeaponInfo.Instance().weaponInfoDic[_weaponUniID].weaponLevel;
		
		price = level*WeaponConfig.dic[weaponID].weaponConsumptionBase;
		price += level*(level-1)*WeaponConfig.dic[weaponID].weaponConsumptionPram/2;
		
		price *= 0.6f;
		
		return price;
	}
	
}
