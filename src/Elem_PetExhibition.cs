/*
 * Displays the selected pet: its type icon, a name tinted by rank, a row of stars, a 3D exhibit
 * model loaded by prefab name, and a button back to its hero when it has one. While enabled, it
 * listens to PetInfo events. Star, owner and rank changes for the shown pet refresh the view, and
 * level, star and rank changes play one-shot particle effects at fixed anchor points. UpdatePet is
 * the entry point, and it stores the pet that the event handlers compare against.
 */
using UnityEngine;

public class Elem_PetExhibition : MonoBehaviour {
    public UISprite _spType;
    public UILabel _lbName;
    public UIButton _btnToRole;
    public Transform _petExhibitPoint;

	public Transform _effectPos_LvUp;
	public Transform _effectPos_RankUp;
	public Transform _effectPos_StarUp;
	
    public Elem_UpgradeStarsList _starList;

    SinglePetInfo _curPetInfo;
    	
	Transform _petRoot;
	
	/// <summary>
	/// Each subscription is removed in OnDisable, so a hidden panel receives no pet events;
	/// OnDisable also destroys any effects still under the three anchors.
	/// </summary>
	void OnEnable()
	{
		PetInfo.Instance()._event.Pet_Star_Change_Event += OnPetUpstar;
        PetInfo.Instance()._event.Pet_Changed_Owner += OnChangedOwner ;
        PetInfo.Instance()._event.Pet_Level_Change_Event += OnLevelUp;
        PetInfo.Instance()._event.Pet_Rank_Change_Event += OnPetUpRank;
	}
	
	void OnDisable()
	{
		PetInfo.Instance()._event.Pet_Star_Change_Event -= OnPetUpstar;
        PetInfo.Instance()._event.Pet_Changed_Owner -= OnChangedOwner ;
        PetInfo.Instance()._event.Pet_Level_Change_Event -= OnLevelUp;
        PetInfo.Instance()._event.Pet_Rank_Change_Event -= OnPetUpRank;
		
        ToolsUseful.DestroyChildren(_effectPos_LvUp);
        ToolsUseful.DestroyChildren(_effectPos_RankUp);
        ToolsUseful.DestroyChildren(_effectPos_StarUp);			
	}
	
    public void UpdatePet(SinglePetInfo petInfo)
    {
        if( petInfo == null )
            return ;

        // The pet is stored before the config check, so event handlers still match it even when
        // its config is missing and the view isn't refreshed.
        _curPetInfo = petInfo;

        if (!PetConfig.dic.ContainsKey(petInfo.petID))
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---" + petInfo.petID + " Not Found Config !!!!!!!!!!!!!~");
            return;
        }

        PetConfig petConfig = PetConfig.dic[petInfo.petID];

        // For example, petType 2 selects the sprite "Type2".
        _spType.spriteName = "Type" + petConfig.petType;

        //1. 设置名称和品质。 
        UpdatePet_Name(petInfo, petConfig);

        //2. 设置宠物模型。 由于表现关系比较大 并且加载时机也涉及到了网络下载等多种情况 所以拿出来单独设置。
        ChangePetExhibit(petConfig);

        //3. 设置星级列表。 
        _starList.RegenerateStarList(petInfo.petStar);

        //4. 是否显示英雄切换按钮。
        if( petInfo.heroId == 0)
        {
            // A heroId of 0 hides the back-to-hero button; any other value shows it.
            _btnToRole.gameObject.SetActive(false);
        }
        else
        {
            _btnToRole.gameObject.SetActive(true);
        }
    }

    void OnPetUpstar(int nPetId)
    {
        if( _curPetInfo != null && _curPetInfo.petID == nPetId )
        {
            // The whole view is refreshed, including a new model load, before the star-up effect
            // plays.
            UpdatePet(_curPetInfo);
			
			OneShotParticleParam para = new OneShotParticleParam("Particle/UI", "Wake");
			para._vecPos = _effectPos_StarUp.position;
			para._bindPos = _effectPos_StarUp;
			para._effectComplete = null;
			OneShotEffectMgr.Instance().OneShotParticleEffect(para);
        }
    }

    void OnChangedOwner(int nPetId)
    {
        if( _curPetInfo != null && _curPetInfo.petID == nPetId)
        {
            UpdatePet(_curPetInfo);
        }
    }

    public void OnBnClickBackToRole()
    {
		CommonUIManager.Instance.GetFrame(ID_FRAME.ID_FRAMEPETGRADE).Hide();
		// The pet grade frame is hidden first; the detail frame is filled in inside the callback
		// once it is shown.
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERDETAIL, OnShowHeroDetail);
    }

    void OnShowHeroDetail()
    {
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL);
        if (null != frame)
        {
            CharacterDetailFrame f = frame as CharacterDetailFrame;
            f.Init(_curPetInfo.heroId, f.battleSeqType);

            // The back target is set only when none is recorded, so an existing return path is
            // kept.
            if (f.lastFrame_Id == ID_FRAME.NULL_FRAME)
            {
                f.lastFrame_Id = ID_FRAME.ID_FRAMEPETGRADE;
            }
            f.SetBackBtn();
        }
    }

    void ChangePetExhibit(PetConfig config)
    {
        // The previous model is removed and a load is requested on every call; OnLoadPet sets
        // _petRoot when the model arrives.
        if (_petRoot != null)
        {
            Destroy(_petRoot.gameObject);
            _petRoot = null;
        }

        if (_petRoot == null)
        {
            // For example, a petPrefabName of X loads the prefab "XEx" from Prefabs/PetExhibit.
            ResourceManager.MyResMgr.AddRequest(config.petPrefabName+"Ex", "Prefabs/PetExhibit", OnLoadPet, null);
        }
    }

    void OnLoadPet(Object assert, object arg)
    {
        if (assert == null)
        {
            _petRoot = null;
            Debug.LogWarning("<color=orange>[Warning]</color>---assert is null !!!!");
            return;
        }

        GameObject petRoot = Instantiate(assert) as GameObject;
        // The model is parented under the exhibit point with its local position and scale reset,
        // so it sits at the anchor's origin at unit scale.
        petRoot.transform.parent = _petExhibitPoint;
        petRoot.transform.localPosition = Vector3.zero;
        petRoot.transform.localScale = Vector3.one;
        _petRoot = petRoot.transform;

    }

    void UpdatePet_Name(SinglePetInfo petInfo, PetConfig config)
    {
        _lbName.text = Localization.Get(config.petName);
        int petRank = petInfo.petRank;
        ToolsUseful.SetQualityColor(petRank, _lbName, ToolsUseful.QualityColorType.Pet);
    }
	
	void OnLevelUp(int nPetId)
	{
		// Unlike the other handlers, this one doesn't compare nPetId with the shown pet, so a
		// level change on any pet plays the effect here.
		OneShotParticleParam para = new OneShotParticleParam("Particle/UI", "LevelUp");
		para._vecPos = _effectPos_LvUp.position;
		para._bindPos = _effectPos_LvUp;
		para._effectComplete = null;
		OneShotEffectMgr.Instance().OneShotParticleEffect(para);
	}
	
	void OnPetUpRank(int nPetId)
	{
		if( _curPetInfo != null && _curPetInfo.petID == nPetId)
		{
			// Only the name colour depends on rank, so only the name is redrawn.
			UpdatePet_Name(_curPetInfo, PetConfig.dic[nPetId]);
			
			OneShotParticleParam para = new OneShotParticleParam("Particle/UI", "Advanced");
			para._vecPos = _effectPos_RankUp.position;
			para._bindPos = _effectPos_RankUp;
			para._effectComplete = null;
			OneShotEffectMgr.Instance().OneShotParticleEffect(para);
		}
	}
}
