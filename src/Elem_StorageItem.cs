/// <summary>
/// Shows one stored resource: an icon from BankInfo, a name localized from the CollectResource
/// record for the type, and a count formatted by ToolsUseful.
/// </summary>
public class Elem_StorageItem : UIControl_ListItemBase
{
    public UILabel _lbName;
    public UISprite _spIcon;
    public UILabel _lbCount;

    //public 
    public void SetData(BankItemID eType, int nCount)
    {
        _spIcon.spriteName = BankInfo.GetResIconName(eType);
        _lbName.text = Localization.Get(CollectResource.dic[(int)eType].resourceName);
        _lbCount.text = ToolsUseful.TranslateIntToString(nCount);
    }


}
