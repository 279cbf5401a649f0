using UnityEngine;

/// <summary>
/// Colours an item slot's count label by whether the player holds at least the needed amount, and
/// sets its type icon.
/// </summary>
public class DecorateSingleItem_CheckCount
{
    private Color _colorEnough = Color.green;
    private Color _colorNotEnough = Color.red;

    /// <summary>
    /// Recheck the count and color for the single item(using default color )
    /// </summary>
    /// <param name="singleItem"></param>
    public void ReDecorate(SingleItem singleItem)
    {
        // The argument order is the not-enough colour first, then the enough colour.
        ReDecorate(singleItem, _colorNotEnough, _colorEnough);
    }

    /// <summary>
    /// Recheck the count and color for the single item(using input color)
    /// </summary>
    /// <param name="singleItem"></param>
    public static bool ReDecorate(SingleItem singleItem, Color cNotEnough, Color cEnough)
    {
        bool bReturn = true;

        int nLeftCount = TreasureInfo.Instance().GetItemCount(singleItem.ItemID);
        int nNeedCount = singleItem.itemCount;

        // Owning exactly the needed amount counts as enough, e.g. 3 owned for 3 needed gives the
        // enough colour and returns true.
        if (nLeftCount >= nNeedCount)
        {
            singleItem.itemCount_UIlabel.color = cEnough;
            bReturn = true;
        }
        else
        {
            singleItem.itemCount_UIlabel.color = cNotEnough;
            bReturn = false;
        }

        /// If the needed count is 1 , only show the count
        if (singleItem.itemCount == 1)
        {
            // A need of 1 overwrites the label with just "1"; other counts keep whatever text the
            // label already has.
            singleItem.itemCount_UIlabel.text = singleItem.itemCount + string.Empty;
        }  

        return bReturn;
    }

    /// <summary>
    /// Hide the count and only show the icon
    /// </summary>
    /// <param name="singleitem"></param>
    public static void Decorate_HideCountShow(SingleItem singleitem)
    {
        singleitem.itemCount_UIlabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Make the sigle item show the new item type icon , or hide it
    /// </summary>
    /// <param name="typeIcon"></param>
    /// <param name="nType"></param>
    public static void Decorate_UpdateIconType(UISprite typeIcon, int nType)
    {
        // A null icon is ignored.
        if (typeIcon != null)
        {
            // Example: type 3 looks up the sprite "ItemType3".
            string strNewIconName = "ItemType" + nType;

            // If the atlas has no sprite for this type, the icon is hidden.
            if(typeIcon.atlas.GetSprite(strNewIconName) != null)
            {
                typeIcon.gameObject.SetActive(true);
                typeIcon.spriteName = strNewIconName;
            }
            else
            {
                typeIcon.gameObject.SetActive(false);
            }
        }
    }
}
