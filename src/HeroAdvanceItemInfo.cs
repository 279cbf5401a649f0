/// <summary>
/// Holds an item ID together with its equip state, as plain data with no behavior.
/// </summary>
public class HeroAdvanceItemInfo
{
    public int itemID;
    public SingleEquipItem.EquipItemState state;
}
