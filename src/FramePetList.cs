/*
 * Lists every pet defined in PetConfig, owned or not, with an owned/total counter. On load it
 * either requests the pet list and waits for Pet_GainList_Event, or calls OnGainList directly when
 * PetInfo already has the data. Both branches end by deactivating the object. While enabled, it
 * listens for activation, add and owner-change events, and refreshes one item or the counter in
 * response. Items are sorted by ComparePetItems.
 */
using sysaria;

public class FramePetList : IFrame
{
    public UIControl_List _lstPetItems;
    public Elem_PetListItem _prefabItem;
    public UILabel _lbOwnPetCount;

    public override void OnLoad()
    {
        base.OnLoad();
        if (!PetInfo.Instance().isGetPetInfo)
        {
            PetInfo.Instance().Req_GainPetList();
            // The handler is attached after the request is sent and is removed only in OnDestroy.
            PetInfo.Instance()._event.Pet_GainList_Event += OnGainList;
        }
        else
        {
            OnGainList();
        }
        
        gameObject.SetActive(false);
    }

    protected override void OnActive(bool active)
    {
        base.OnActive(active);
        if (active)
        {
            Init();
        }
    }

    void OnDestroy()
    {
        PetInfo.Instance()._event.Pet_GainList_Event -= OnGainList;
    }

    /// <summary>
    /// OnEnable and OnDisable pair up, so these three handlers are attached only while the object
    /// is active.
    /// </summary>
    void OnEnable()
    {
        PetInfo.Instance()._event.Pet_Actived_Event += OnPetActived;
        PetInfo.Instance()._event.Pet_Add_Event += OnPetAdd;
        PetInfo.Instance()._event.Pet_Changed_Owner += OnPetChangedOwner;
    }

    void OnDisable()
    {
        PetInfo.Instance()._event.Pet_Actived_Event -= OnPetActived;
        PetInfo.Instance()._event.Pet_Add_Event -= OnPetAdd;
        PetInfo.Instance()._event.Pet_Changed_Owner -= OnPetChangedOwner;
    }

    public void Init()
    {
        UpdateOwnCount();
        ReGenerateList();
    }

    private void OnPetActived(int nPetId)
    {
        UpdateListItem(nPetId);
    }

    private void OnPetAdd(int nPetId)
    {
        UpdateOwnCount();
    }

    private void OnGainList()
    {
        gameObject.SetActive(true);
        Init();
    }

    private void OnPetChangedOwner(int nPetId)
    {
        UpdateListItem(nPetId);
    }

    public void OnBnClickClose()
    {
        Hide();
    }

    /// <summary>
    /// Clears the list and creates one item per PetConfig entry, then sorts them. Each item's
    /// callback sets the item to that entry's petId.
    /// </summary>
    void ReGenerateList()
    {
        _lstPetItems.ResetContent();
        foreach( PetConfig config in PetConfig.dic.Values )
        {
            _lstPetItems.CreateAndAddItem(_prefabItem, (UIControl_ListItemBase item) => 
            {
                item.GetComponent<Elem_PetListItem>().UpdatePet(config.petId);
            });
        }
        _lstPetItems.ReSortCustom( ComparePetItems );
    }

    /// <summary>
    /// With an empty list, it rebuilds everything. Otherwise it refreshes the first item whose
    /// PetId matches and re-sorts. An id with no matching item only triggers the re-sort.
    /// </summary>
    void UpdateListItem(int nPetId)
    {
        if (_lstPetItems.ElemCount() == 0)
        {
            ReGenerateList();
            return;
        }
        for (int i = 0; i < _lstPetItems.Items.Count; ++i)
        {
            Elem_PetListItem item = (Elem_PetListItem)_lstPetItems.Items[i];
            if (item.PetId == nPetId)
            {
                item.UpdatePet(nPetId);
                break;
            }
        }
        _lstPetItems.ReSortCustom( ComparePetItems );
    }

    /// <summary>
    /// Puts unlockable pets first, then owned pets, then sorts by ascending pet id. It returns 0 if
    /// either transform lacks the item component. For example, if both pets are owned and have the
    /// same unlock state, ids 3 and 7 give -4, so 3 comes first.
    /// </summary>
    public int ComparePetItems( UnityEngine.Transform tr0, UnityEngine.Transform tr1 )
    {
        var item0 = tr0.GetComponent<Elem_PetListItem>();
        var item1 = tr1.GetComponent<Elem_PetListItem>();
        if( item0 == null || item1 == null )
            return 0;

        // Compare is can unlock
        if( item0.IsCanUnlock && !item1.IsCanUnlock )
        {
            return -1;
        }
        else if( !item0.IsCanUnlock && item1.IsCanUnlock )
        {
            return 1;
        }
        // Compare is has pet
        else if(PetInfo.Instance().petInfoDic.ContainsKey(item0.PetId) && !PetInfo.Instance().petInfoDic.ContainsKey(item1.PetId))
        {
            return -1;
        }
        else if (!PetInfo.Instance().petInfoDic.ContainsKey(item0.PetId) && PetInfo.Instance().petInfoDic.ContainsKey(item1.PetId))
        {
            return 1;
        }
        return item0.PetId - item1.PetId;
    }

    /// <summary>
    /// For example, 4 owned out of 20 configured gives "4/20".
    /// </summary>
    private void UpdateOwnCount()
    {
        int nTotalCount = PetConfig.dic.Count;
        int nOwnCount = PetInfo.Instance().petInfoDic.Count;

        _lbOwnPetCount.text = nOwnCount + "/" + nTotalCount;
    }
}
