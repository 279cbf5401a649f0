/*
 * Drives a battle pet that follows its master's petpoint child and acts as a skill caster. MyStart
 * picks the pet data and facing for the player or PvP side, finds the master and its petpoint,
 * then creates the PetCom_Skill component that fires the pet's skills. Update keeps the pet on the
 * petpoint, easing only its height, and pushes it down when its top would leave the screen. The
 * caster overrides report stats from the SinglePetInfo record.
 */
using UnityEngine;

public class Pet : SkillCasterMono
{
	public Transform petPoint;
	public Transform myTop;
	public float checkRadiu;

	private Vector3 viewPositon;
	private Vector3 moveTarget = new Vector3();
	private Vector3 myAddY;
	private RoleBindPointsMgr _bindMgr = new RoleBindPointsMgr();
	private bool canFire;
	public int attackPower;
	public int myType;
	public int myLevel;
	public int myHitRate;
	public int myRestrainAdd;
	public int myRestrainReduce;
	private float yVelocity;
	private PetCom_Skill _comSkill;
	private int _nPetId;
	private SinglePetInfo _Pet;
	private RunPlayerController _ctrlMaster;

	public PetCom_Skill petSkillCom
	{
		get { return _comSkill; }
	}

	public SinglePetInfo petInfo
	{
		get { return _Pet; }
	}

	public RunPlayerController CtrlMaster
	{
		get { return _ctrlMaster; }
	}

	public void MyStart(int nPetId, RunPlayerController ctrler = null, bool bIsPvPPet = false)
	{
		_nPetId = nPetId;
		// The PvP side faces y = -90 on the Enemy layer; the player side faces y = 90 on the
		// Player layer.
		if (bIsPvPPet)
		{
			_Pet = PvPManager.Instance.PetInfo.petInfoDic[_nPetId];
			transform.eulerAngles = Vector3.down * 90f;
			gameObject.layer = ToolsUseful.GetLayerIndex("Enemy");
		}
		else
		{
			_Pet = PetInfo.Instance().petInfoDic[_nPetId];
			transform.eulerAngles = Vector3.up * 90f;
			gameObject.layer = ToolsUseful.GetLayerIndex("Player");
		}

		// With no controller passed, the master defaults to the current player of the PvP team or
		// of the GameManager.
		_ctrlMaster = ctrler;
		if (_ctrlMaster == null)
		{
			if (bIsPvPPet)
				_ctrlMaster = PvPManager.Instance.PlayerTeam.curPlayer;
			else
				_ctrlMaster = GameManager.self.curPlayer;
		}
		petPoint = _ctrlMaster.transform.FindChild("petpoint");
		if (petPoint != null)
		{
			transform.position = petPoint.position;
			transform.Translate(0, 0.1f, 0);
		}
		else
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---petPoint找不到！");
		}

		// This comes last because InitSkill reads petInfo, which must already be set above.
		_comSkill = ToolsUseful.DefaultGetComponent<PetCom_Skill>(gameObject);
		_comSkill.InitSkill();
	}
	
	void Update () 
	{
		if (GameState.none == GameManager.self.state
		    || GameState.dying == GameManager.self.state)
		{
			return;
		}

		if (null != petPoint)
		{
			moveTarget.x = petPoint.position.x;
			moveTarget.y = petPoint.position.y;
			moveTarget.z = petPoint.position.z;

			// x and z snap to the petpoint, while y eases toward it with SmoothDamp over roughly
			// 0.5 seconds.
			float viewY = Mathf.SmoothDamp(transform.position.y, moveTarget.y, ref yVelocity, 0.5f);
			transform.position = new Vector3(petPoint.position.x, viewY, petPoint.position.z);

			// Projects the pet's top into the viewport; at y >= 1 it is at or above the screen
			// top, and the pet is lowered by the gap to the world point on the top edge, e.g. a
			// top at 6 and an edge at 5 moves it down 1.
			viewPositon = Camera.main.WorldToViewportPoint(myTop.position);
			Vector3 convertUI = Camera.main.ViewportToWorldPoint(new Vector3(viewPositon.x, 1,Mathf.Abs(Camera.main.transform.position.z - transform.position.z)));
			if (viewPositon.y >= 1)
			{
				transform.position = new Vector3(transform.position.x,convertUI.y-myTop.position.y + transform.position.y, transform.position.z);
			}
		}
	}

	public override void PlayAnim(int nAnimID){}

	public override void ResetAnim(){}

	public override bool CheckCanRunSkill(int nSkillId)
	{
		return true;
	}

	public override void CostEnergy(int nSkillId){}

	public override float _attackPower {
		get {
			if (_Pet != null)
			{
				return _Pet.attack;
			}
			return 0;
		}
	}

	public override int _myType {
		get {
			if (_Pet != null)
			{
				return PetConfig.dic[_Pet.petID].petType; 
			}
			return 0;
		}
	}

	public override int _myLevel {
		get {
			if (_Pet != null)
			{
				return _Pet.petLevel; 
			}
			return 0;
		}
		// The getter reads the pet data, so a value set here is only stored in myLevel.
		set {
			myLevel = value;
		}
	}

	public override int _myHitRate {
		get {
			if (_Pet != null)
			{
				// critRate is scaled to a whole percent, e.g. 0.15 becomes 15.
				return (int)(_Pet.critRate*100); 
			}
			return 0;
		}
		set {
			myHitRate = value;
		}
	}

	public override int _myRestrainAdd {
		get
		{
			return this.myRestrainAdd;
		}
		set
		{
			this.myRestrainAdd = value;
		}
	}

	public override int _myRestrainReduce {
		get
		{
			return this.myRestrainReduce;
		}
		set
		{
			this.myRestrainReduce = value;
		}
	}

	public override int _myHitRateHurt {
		get {
			if (_Pet != null)
			{
				return _Pet.critDam;
			}
			return 0;
		}
		set {
		}
	}

	public override int _fireId {
		get {
			return 0;
		}
		set {
		}
	}

	public override int _CasterId
	{
		get { return _nPetId; }
		set { _nPetId = value; }
	}

	public override Transform GetBindPoint(string strPointName, int nIndex = 0)
	{
		return _bindMgr.GetBindPointEx(strPointName, transform, nIndex, transform);
	}

	public override Transform GetTransform()
	{
		return transform;
	}

	public override MonoBehaviour GetMono()
	{
		return this;
	}

	public override GameObject GetGameObject()
	{
		return gameObject;
	}

	public override bool IsPVPRole()
	{
		return _ctrlMaster.isPVPAI;
	}

	public override HeroTeamMgrBase GetTeamMgr()
	{
		return CtrlMaster.GetTeam();
	}

	/// <summary>
	/// Index 0 gives the normal skill and 1 the special skill; any other index, or no skill
	/// component, gives 0.
	/// </summary>
	public override int GetSkillId(int nIndex = 0)
	{
		if (_comSkill == null)
		{
			return 0;
		}
		else
		{
			if (nIndex == 0)
			{
				return _comSkill.PetNorSkillId;
			}
			else if (nIndex == 1)
			{
				return _comSkill.PetSpecialSkillId;
			}
			return 0;
		}
	}
}
