/*
 * Lazily created singleton that holds the item id, detail state and chosen copy id shared between
 * frames.
 */
using UnityEngine;

public class ItemDetailManager
{
    private static ItemDetailManager instance = null;

    public int needShowCopyID;
    public int itemID;
    public ItemDetailState state;

    public static ItemDetailManager Instance()
    {
        if (instance == null)
        {
            instance = new ItemDetailManager();
        }

        return instance;
    }
}
