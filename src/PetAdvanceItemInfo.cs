/// <summary>
/// Pairs an item ID with an equip state, holding data only.
/// </summary>
public class PetAdvanceItemInfo
{
    public int itemID;
    public SingleEquipItem.EquipItemState state;
}
