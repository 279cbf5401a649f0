using UnityEngine;

/// <summary>
/// script on  a prefab called SummonHero
/// </summary>
public class SummonHero : MonoBehaviour {
	
	/// <summary>
    /// the frame sprite of the hero
	/// </summary>
	public UISprite iconFrame;
	/// <summary>
    /// the icon sprite of the hero
	/// </summary>
	public UISprite icon;
	/// <summary>
    /// the type of the hero
	/// </summary>
	public UISprite typeIcon;
	/// <summary>
    /// the name of the hero
	/// </summary>
	public UILocalize heroName_UIlocalize;
	/// <summary>
    /// the plus level of hero
	/// </summary>
	public UILabel heroPlus;
	public Transform trHeroAllInfo;
	public Transform trHeroExp;
	public UILabel heroExp;
	
	private int uniHeroID;
	
	/// <summary>
    /// the id of the hero
	/// </summary>
	private int heroID;
	
	/// <summary>
    /// the collider component of this object
	/// </summary>
	public Collider clickCollider;

	public void ShowHeroDetailBtn()
    {
        if (PublicHolder.Instance.GlobalData.isBtnNotWork)
            return;

		// Buttons are disabled for half a second to stop repeated taps from opening the detail
		// frame twice.
		PublicHolder.Instance.GlobalData.DisableBtn(0.5f);
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERINTERFACE);
		if (null != frame)
        {
			CharacterInterfaceFrame cifFrame = frame as CharacterInterfaceFrame;
			cifFrame.Hide();
		}
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_CHARACTERDETAIL, OnShowHeroDetail);	
	}
	
	private void OnShowHeroDetail () {
		IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_CHARACTERDETAIL);
		if(null != frame){
			CharacterDetailFrame cdFrame = frame as CharacterDetailFrame;
			cdFrame.Init(heroID,cdFrame.battleSeqType);
			CommonUIManager.Instance.commonFrame.currentFrameID = ID_FRAME.ID_CHARACTERDETAIL;
		}
	}
	
	/// <summary>
    /// Sets the hero info.
	/// </summary>
	/// <param name="_heroID">_hero I.</param>
	public void SetHeroInfo (int _heroID) {
		heroID = _heroID;
		// The atlas is located asynchronously, and OnLoadIconAtlas applies the sprite once it is
		// found.
		IconSet.Instance().FindAtlasBySpriteName("summon_"+Hero.dic[heroID].heroIcon, icon, OnLoadIconAtlas);
	}


	/// <summary>
    /// Raises the load icon event.
	/// </summary>
	/// <param name="atlas">Atlas.</param>
	/// <param name="spriteName">Sprite name.</param>
	/// <param name="sprite">Sprite.</param>
	private void OnLoadIconAtlas (UIAtlas atlas, string spriteName, UISprite sprite) {
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
	}
	
	/// <summary>
    /// sets the hero all information.
	/// </summary>
	public void SetAllHeroInfo () {
		trHeroAllInfo.gameObject.SetActive(true);
		typeIcon.spriteName = "herotype_"+Hero.dic[heroID].heroType.ToString();
		heroName_UIlocalize.key = Hero.dic[heroID].heroName;
	}
	
	/// <summary>
    /// Sets the hero exp.
	/// </summary>
	/// <param name="_exp">_exp.</param>
	public void SetHeroExp (int _exp) {
		trHeroExp.gameObject.SetActive(true);
		heroExp.text = _exp.ToString();
	}
	
	/// <summary>
    /// Disables the collider.
	/// </summary>
	public void DisableCollider () {
		clickCollider.enabled = false;
	}
}
