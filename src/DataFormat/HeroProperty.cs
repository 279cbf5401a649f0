/*
 * Tracks one owned hero's progression (star, rank, level, exp), its equipment (six suit item
 * slots, plus a weapon and a widget held by unique instance id) and the combat stats derived from
 * them. The full constructor and the Reset mutators for rank, star, level, suit, weapon and widget
 * first update their inputs and then call ResetAllAttribute. That method recomputes each stat from
 * the static Hero, GameDefine, ItemConfig, WeaponConfig and WidgetConfig tables and from the
 * WeaponInfo and WidgetInfo singletons, keeps integer _Display copies, and raises
 * onAtrributeChange_Event. Power is built from the other stats, so it is computed last, and
 * GeneratePower adds the equipped pet's power from PetInfo. BackUpAttrs and GenerateAttrsChanged
 * bracket a change to produce per-attribute deltas.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using sysaria;

namespace DataFormat
{
	public class HeroProperty
	{
		private int mId;
		private int mHeroId;
		private int mHeroType;
		private int mStar;
		private int mRank;
		private int mExp;
		private int mLevel;
		private int mSuit_1;
		private bool mIsFight;
		private int mEnergy;
		private int mEnergyLimit;
		/// <summary>
		/// Each stat pairs a computed value with an _Display copy truncated to int; the Reset
		/// methods subtract the old _Display value from the new one and store the difference in
		/// heroAtrributeChangeValues.
		/// </summary>
		private float mHp;
		public int hp_Display;

		private int mMp;
		public int mp_Display;
		public float mAttack;
		public int attack_Display;
		public float mDefense;
		public int defense_Display;
		public float mCrit;
		public int crit_Display;
		public int mCritDam;
		public int critDam_Display;
		//hero base attribute

		public int[] skillIDs;
		/// <summary>
		/// growNumStar and growNumRank cache the star and rank growth for BackUpAttrs and
		/// GenerateAttrsChanged; the stat formulas read the same tables directly rather than these
		/// fields.
		/// </summary>
		public float growNumStar;
		public float growNumRank;
		/// <summary>
		/// Read from ActionConfig through the hero row's CDTimeId, and used as a divisor in
		/// ResetPower.
		/// </summary>
		public float summonCD;

		public float attackSpeed_Display;
		public int mpRecovery;
		public int mpRecovery_Display;
		public int mpCost_Jump;
		public int mpCost_Jump_Display;
		public int mpCost_Float;
		public int mpCost_Float_Display;
		/// <summary>
		/// Percentage from 0 to 100, set by ResetCriticalRate from crit and level.
		/// </summary>
		public float criticalRate;
		public float power;
		public int power_Display;

		public string heroName;
		public string heroDesc;
		public string heroIcon;
		public string heroProfeb;
		public int heroRestrainedPercentage;
		public int heroRestraintPercentage;
		public string matchingHeroName;
		public int matchingHeroID;
		public int heroMatchingAttributeID;
		public int heroMatchingAttributeNum;

		public string heroRunEffectBindPoint;
		public int heroRunEffectId;
		public int isFollowHeroRun;

		public string heroJump1EffectBindPoint;
		public int heroJump1EffectId;
		public int isFollowHeroJump1;

		public string heroJump2EffectBindPoint;
		public int heroJump2EffectId;
		public int isFollowHeroJump2;

		/// <summary>
		/// Lightweight constructor that seeds hp, mp, attack, crit and mp recovery straight from
		/// the raw Hero row, with no growth, equipment or level scaling, and fixes level and rank
		/// at 1. It never calls ResetAllAttribute, so the _Display fields and power stay 0 and
		/// skillsInfo stays empty.
		/// </summary>
		public HeroProperty(int _heroid)
		{
			this.mHeroId = _heroid;
			this.mHp = Hero.dic[_heroid].heroAttributeNum[0];
			this.mMp = Hero.dic[_heroid].heroEnergy;
			this.mAttack = Hero.dic[_heroid].heroAttributeNum[1];
			this.mCrit = Hero.dic[_heroid].heroAttributeNum[2];
			this.mpRecovery = Hero.dic[_heroid].heroEnergyRecovery;
			this.mHeroType = Hero.dic[_heroid].heroType;
			
			this.mLevel = 1;
			rank = 1;
			this.heroRunEffectBindPoint = Hero.dic[_heroid].heroRunEffectBindPoint;
			this.heroRunEffectId = Hero.dic[_heroid].heroRunEffectId;
			this.isFollowHeroRun = Hero.dic[_heroid].isFollowHeroRun;
			
			this.heroJump1EffectBindPoint = Hero.dic[_heroid].heroJump1EffectBindPoint;
			this.heroJump1EffectId = Hero.dic[_heroid].heroJump1EffectId;
			this.isFollowHeroJump1 = Hero.dic[_heroid].isFollowHeroJump1;
			
			this.heroJump2EffectBindPoint = Hero.dic[_heroid].heroJump2EffectBindPoint;
			this.heroJump2EffectId = Hero.dic[_heroid].heroJump2EffectId;
			this.isFollowHeroJump2 = Hero.dic[_heroid].isFollowHeroJump2;

			if (Hero.dic.ContainsKey(_heroid))
			{
				this.heroName = Hero.dic[_heroid].heroName;
				this.heroDesc = Hero.dic[_heroid].heroDesc;
				this.heroIcon = Hero.dic[_heroid].heroIcon;
				this.heroProfeb = Hero.dic[_heroid].heroProfeb;
				heroRestraintPercentage = Hero.dic[_heroid].heroRestraintPercentage;
				heroRestrainedPercentage = Hero.dic[_heroid].heroRestrainedPercentage;
				this.skillIDs = Hero.dic[_heroid].skillId;
				// heroId already holds _heroid at this point, because mHeroId was set at the top
				// of the constructor.
				this.summonCD = ActionConfig.dic[Hero.dic[heroId].CDTimeId].actionCDTime;
			}
		}

		/// <summary>
		/// Builds a fully owned hero from server data: it assigns identity, progression and
		/// equipment, merges skill levels, caches growth and cooldown, and then derives all stats.
		/// If heroId is missing from Hero.dic, only the plain fields are set and no stats are
		/// computed.
		/// </summary>
		public HeroProperty(int _id, int _heroid, int _herotype, int _star, int _rank, int _exp, int _level, int _suit_1, int _suit_2, int _suit_3, int _suit_4, int _suit_5, int _suit_6, bool _isfight, int _weaponUniID, int _widgetUniID,
			user_pet_info_item petItem, List<user_hero_skill_itemdata> lstSkillInfo)
		{
			this.id = _id;
			this.heroId = _heroid;
			this.heroType = _herotype;
			this.star = _star;
			this.rank = _rank;
			this.exp = _exp;
			this.level = _level;
			// heroSuitList is already a six-slot array from its field initializer, which runs
			// before this body. A slot holds an item config id, and a value of 0 or less counts as
			// empty because the Reset methods skip it.
			this.heroSuitList[0] = _suit_1;
			this.heroSuitList[1] = _suit_2;
			this.heroSuitList[2] = _suit_3;
			this.heroSuitList[3] = _suit_4;
			this.heroSuitList[4] = _suit_5;
			this.heroSuitList[5] = _suit_6;
			this.isFight = _isfight;
			// Weapon and widget ids must be set before ResetAllAttribute below, because every stat
			// formula reads them.
			this.weaponUniID = _weaponUniID;
			this.widgetUniID = _widgetUniID;
			
			if (Hero.dic.ContainsKey(heroId))
			{
				this.heroName = Hero.dic[heroId].heroName;
				this.heroDesc = Hero.dic[heroId].heroDesc;
				this.heroIcon = Hero.dic[heroId].heroIcon;
				this.heroProfeb = Hero.dic[heroId].heroProfeb;
				heroRestraintPercentage = Hero.dic[heroId].heroRestraintPercentage;
				heroRestrainedPercentage = Hero.dic[heroId].heroRestrainedPercentage;
				this.skillIDs = Hero.dic[heroId].skillId;

				// Server skill records are added first, keyed by skillid; a duplicate skillid in
				// lstSkillInfo makes Dictionary.Add throw.
				skillsInfo.Clear();
				if (lstSkillInfo != null)
				{
					for (int i = 0; i < lstSkillInfo.Count; i++)
					{
						skillsInfo.Add((int)lstSkillInfo[i].skillid, new SkillInfo((int)lstSkillInfo[i].skillid, (int)lstSkillInfo[i].id, (int)lstSkillInfo[i].level));
					}
				}
				// Each configured skill that is missing from the server list gets a default entry
				// with id 0 and level 1, so ResetPower's skillsInfo[skillIDs[i]] lookups always
				// find a key.
				for (int i = 0; i < skillIDs.Length; i++)
				{
					if (!skillsInfo.ContainsKey(skillIDs[i]))
					{
						skillsInfo.Add(skillIDs[i], new SkillInfo(skillIDs[i], 0, 1));
					}
				}

				// star and rank are 1-based: star 3 reads GrowNum[2] and rank 2 reads
				// defineNum[1], while a value of 0 would index -1 and throw.
				this.growNumStar = Hero.dic[heroId].GrowNum[star - 1];
				this.growNumRank = GameDefine.dic[2].defineNum[rank - 1];
				this.summonCD = ActionConfig.dic[Hero.dic[heroId].CDTimeId].actionCDTime;

				this.heroRunEffectBindPoint = Hero.dic[_heroid].heroRunEffectBindPoint;
				this.heroRunEffectId = Hero.dic[_heroid].heroRunEffectId;
				this.isFollowHeroRun = Hero.dic[_heroid].isFollowHeroRun;
				
				this.heroJump1EffectBindPoint = Hero.dic[_heroid].heroJump1EffectBindPoint;
				this.heroJump1EffectId = Hero.dic[_heroid].heroJump1EffectId;
				this.isFollowHeroJump1 = Hero.dic[_heroid].isFollowHeroJump1;
				
				this.heroJump2EffectBindPoint = Hero.dic[_heroid].heroJump2EffectBindPoint;
				this.heroJump2EffectId = Hero.dic[_heroid].heroJump2EffectId;
				this.isFollowHeroJump2 = Hero.dic[_heroid].isFollowHeroJump2;

				// Runs only after suits, weapon, widget, star, rank and level are all assigned.
				// The _Display fields start at 0, so the first change values equal the full stats.
				ResetAllAttribute();

				// The pet is registered with PetInfo after the stats are computed; SetPetItem
				// ignores a null petItem.
				SetPetItem(petItem);
			}
		}

		public int id
		{
			get
			{
				return this.mId;
			}
			
			set
			{
				if (this.mId != value)
				{
					this.mId = value;
				}
			}
		}
		
		public int heroId
		{
			get
			{
				return this.mHeroId;
			}
			
			set
			{
				if (this.mHeroId != value)
				{
					this.mHeroId = value;
				}
			}
		}
		
		public int heroType
		{
			get
			{
				return this.mHeroType;
			}
			
			set
			{
				if (this.mHeroType != value)
				{
					this.mHeroType = value;
				}
			}
		}
		
		public int star
		{
			get
			{
				return this.mStar;
			}
			
			set
			{
				if (this.mStar != value)
				{
					this.mStar = value;
				}
			}
		}
		
		public int rank
		{
			get
			{
				return this.mRank;
			}
			
			set
			{
				if (this.mRank != value)
				{
					this.mRank = value;
				}
			}
		}
		
		public int exp
		{
			get
			{
				return this.mExp;
			}
			
			set
			{
				if (this.mExp != value)
				{
					this.mExp = value;
				}
			}
		}
		
		public int level
		{
			get
			{
				return this.mLevel;
			}
			
			set
			{
				if (this.mLevel != value)
				{
					this.mLevel = value;
				}
			}
		}
		
		public bool isFight
		{
			get
			{
				return this.mIsFight;
			}
			
			set
			{
				if (this.mIsFight != value)
				{
					this.mIsFight = value;
				}
			}
		}
		
		public int energy
		{
			get
			{
				return this.mEnergy;
			}
			
			set
			{
				if (this.mEnergy != value)
				{
					this.mEnergy = value;
				}
			}
		}
		
		public int energyLimit
		{
			get
			{
				return this.mEnergyLimit;
			}
			
			set
			{
				if (this.mEnergyLimit != value)
				{
					this.mEnergyLimit = value;
				}
			}
		}
		
		public float hp
		{
			get
			{
				return this.mHp;
			}
			
			set
			{
				if (this.mHp != value)
				{
					this.mHp = value;
				}
			}
		}
		
		public int mp
		{
			get
			{
				return this.mMp;
			}
			
			set
			{
				if (this.mMp != value)
				{
					this.mMp = value;
				}
			}
		}
		
		public float attack
		{
			get
			{
				return this.mAttack;
			}
			
			set
			{
				if (this.mAttack != value)
				{
					this.mAttack = value;
				}
			}
		}
		
		public float defense
		{
			get
			{
				return this.mDefense;
			}
			
			set
			{
				if (this.mDefense != value)
				{
					this.mDefense = value;
				}
			}
		}
		
		public float crit
		{
			get
			{
				return this.mCrit;
			}
			
			set
			{
				if (this.mCrit != value)
				{
					this.mCrit = value;
				}
			}
		}
		
		public int critDam
		{
			get
			{
				return this.mCritDam;
			}
			
			set
			{
				if (this.mCritDam != value)
				{
					this.mCritDam = value;
				}
			}
		}
		
		public int weaponUniID
		{
			get
			{
				return this.mWeaponUniID;
			}
			
			set
			{
				if (this.mWeaponUniID != value)
				{
					this.mWeaponUniID = value;
				}
			}
		}

		/// <summary>
		/// Maps the weapon's unique instance id to its config id through the WeaponInfo singleton,
		/// and returns 0 when that instance is not found.
		/// </summary>
		public virtual int weaponID
		{
			get
			{
				if (WeaponInfo.Instance().weaponInfoDic.ContainsKey(weaponUniID))
				{
					return WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponID;
				}
				else
				{
					return 0;
				}
			}
			
			set
			{
			}
		}
		
		public int widgetUniID
		{
			get
			{
				return this.mWidgetUniID;
			}
			
			set
			{
				if (this.mWidgetUniID != value)
				{
					this.mWidgetUniID = value;
				}
			}
		}

		/// <summary>
		/// Maps the widget's unique instance id to its config id through WidgetInfo, or returns 0
		/// when the instance is not found.
		/// </summary>
		public virtual int widgetID
		{
			get
			{
				if (WidgetInfo.Instance().widgetInfoDic.ContainsKey(widgetUniID))
				{
					return WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetID;
				}
				else
				{
					return 0;
				}
			}
			
			set {
			}
		}
		
		/// <summary>
		/// Asks PetInfo which pet is equipped on this hero on every read; there is no backing
		/// field, so the result follows PetInfo's current state.
		/// </summary>
		public virtual int petID
		{
			get
			{
				return PetInfo.Instance().GetEquipedPetId(heroId);
			}
		}

		public delegate void CHANGEATRRIBUTE();
		public int[] heroSuitList = new int[6];
		/// <summary>
		/// Per-stat deltas written by the Reset methods: slot 0 hp, 1 mp, 2 attack, 4 crit, 5
		/// critical damage.
		/// </summary>
		public int[] heroAtrributeChangeValues = new int[6];
		/// <summary>
		/// Raised by ResetAllAttribute after every recomputation; exceptions thrown by listeners
		/// are caught and logged.
		/// </summary>
		public CHANGEATRRIBUTE onAtrributeChange_Event;
		public delegate void VOIDDELEGATE();
		public VOIDDELEGATE StarChange_Event;
		public VOIDDELEGATE RankChange_Event;
		/// <summary>
		/// WeaponChange_Event and WidgetChange_Event are invoked without a try block, unlike
		/// StarChange_Event, so a listener's exception reaches the caller of ResetWeapon or
		/// ResetWidget.
		/// </summary>
		public VOIDDELEGATE WeaponChange_Event;
		public VOIDDELEGATE WidgetChange_Event;

		private int mWeaponUniID;
		private int mWidgetUniID;
		/// <summary>
		/// Keyed by skill config id and filled only by the full constructor.
		/// </summary>
		public Dictionary<int, SkillInfo> skillsInfo = new Dictionary<int, SkillInfo>();
		/// <summary>
		/// Multiplier with a base of 1; ResetAttackSpeed rebuilds it from 1 on every recomputation.
		/// </summary>
		public float attackSpeed = 1f;
		
		public int GetSkillLv(int nSkillId)
		{
			// Skills missing from skillsInfo report level 0, which differs from the level 1
			// default given to configured skills the server did not send.
			if (!skillsInfo.ContainsKey(nSkillId))
			{
				return 0;
			}
			
			return skillsInfo[nSkillId]._nSkillLv;
		}
		
		/// <summary>
		/// Forwards the pet's fields to PetInfo.AddPet, casting each from the server item's types
		/// to int; virtual so a subclass can change how the pet is attached.
		/// </summary>
		public virtual void SetPetItem(user_pet_info_item petItem)
		{
			if (petItem != null)
			{
				PetInfo.Instance().AddPet((int)petItem.petid, (int)petItem.rank, (int)petItem.star,
				                         (int)petItem.level, (int)petItem.suit_1, (int)petItem.suit_2, (int)petItem.suit_3, (int)petItem.suit_4, (int)petItem.heroid);
			}
		}
		
		/// <summary>
		/// ResetRank the rank.
		/// </summary>
		public void ResetRank(int _rank)
		{
			// The order between ResetAllAttribute and the growNumRank refresh does not affect the
			// stats, because the formulas read GameDefine.dic[2] by rank directly.
			rank = _rank;
			ResetAllAttribute();
			growNumRank = GameDefine.dic[2].defineNum[rank - 1];
		}
		
		//resetstar
		public void ResetStar(int _star)
		{
			// The new star must lie between 1 and the length of the hero's GrowNum array, or the
			// lookup below throws.
			star = _star;
			growNumStar = Hero.dic[heroId].GrowNum[star - 1];
			ResetAllAttribute();

			if (this.StarChange_Event != null)
			{
				try
				{
					// Fires after the stats are recomputed, so listeners see the new values; its
					// exceptions are logged instead of rethrown.
					StarChange_Event();
				}
				catch (Exception e)
				{
					Debug.Log(e.Message + e.StackTrace);
				}
			}
		}
		
		//resetexp
		public void ResetExp(int _exp)
		{
			// Only stores the experience, because none of the stat formulas read exp, so nothing
			// is recomputed.
			exp = _exp;
		}
		
		//resetlevel
		public void ResetLevel(int _level)
		{
			// Level scales hp, attack and crit and the crit-rate denominator, so every stat is
			// recomputed.
			level = _level;
			ResetAllAttribute();
		}
		
		public Dictionary<AttributeType, float> DictAttrChanged
		{
			get
			{
				return _dictAttrChanged;
			}
		}
		
		//reset all attribute
		public void ResetAllAttribute()
		{
			// Order matters: ResetCriticalRate divides the crit produced by ResetCritical, and
			// ResetPower must come last because it weighs hp, mp, mpRecovery, attack, defense,
			// crit, critDam, summonCD and attackSpeed.
			ResetHp();
			ResetMp();
			ResetAttack();
			ResetDefense();
			ResetCritical();
			ResetCriticalDamage();
			ResetMpRecovery();
			ResetMpCost_Jump();
			ResetMpCost_Float();
			ResetCriticalRate();
			ResetAttackSpeed();
			ResetPower();

			if (onAtrributeChange_Event != null)
			{
				try
				{
					onAtrributeChange_Event();
				}
				catch (Exception e)
				{
					Debug.Log(e.Message + e.StackTrace);
				}
			}
		}

		//resethp
		public void ResetHp()
		{
			// hp = base hp × star growth × (1 + level / GameDefine 3) + rank factor × level ×
			// GameDefine 6, and then flat bonuses for property code 1 from suits, widget and
			// weapon are added.
			hp = (float)Hero.dic[heroId].heroAttributeNum[0] * (float)Hero.dic[heroId].GrowNum[star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[rank - 1] * level * GameDefine.dic[6].defineNum[0];
			
			// Each non-empty suit slot adds every itemPropertyValue whose matching
			// itemPropertyAddition code is 1; an item with codes {1, 3} and values {50, 20} adds
			// 50 here and leaves 20 for ResetAttack.
			for (int i = 0; i < heroSuitList.Length; i++)
			{
				if (heroSuitList[i] > 0)
				{
					for (int j = 0; j < ItemConfig.dic[heroSuitList[i]].itemPropertyAddition.Length; j++)
					{
						if (ItemConfig.dic[heroSuitList[i]].itemPropertyAddition[j] == 1)
						{
							hp += ItemConfig.dic[heroSuitList[i]].itemPropertyValue[j];
						}
					}
				}
			}
			
			// Widget and weapon bonuses grow linearly with their own level as value + pram ×
			// (level − 1): value 10 and pram 2 at level 3 give 14, and level 1 gives the value
			// alone. The result is truncated to int before it is added.
			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 1)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     * (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);
						hp += (int)widgetValue;
					}
				}
			}
			
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 1)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						hp += (int)weaponValue;
					}
				}
			}

			// The previous hp_Display is kept so the change value holds the delta: 500 before and
			// 520 after stores 20 in slot 0.
			int heroAtrribute = hp_Display;
			hp_Display = (int)hp;
			heroAtrributeChangeValues[0] = hp_Display - heroAtrribute;
		}
		
		/// <summary>
		/// Returns the growth-and-level part of hp for a given star and rank at the current level,
		/// without touching state or adding equipment bonuses.
		/// </summary>
		public float CalcHp(int _star, int _rank)
		{
			float hpNumber = (float)Hero.dic[heroId].heroAttributeNum[0] * (float)Hero.dic[heroId].GrowNum[_star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[_rank - 1] * level * GameDefine.dic[6].defineNum[0];
			return hpNumber;
		}
		
		//resetmp
		public void ResetMp()
		{
			// Mp has no growth or level term: it starts from heroEnergy and adds suit, weapon and
			// widget bonuses for property code 2. mp is an int, so each bonus is truncated.
			mp = Hero.dic[heroId].heroEnergy;
			
			for (int i = 0; i < heroSuitList.Length; i++)
			{
				if (heroSuitList[i] > 0)
				{
					for (int j = 0; j < ItemConfig.dic[heroSuitList[i]].itemPropertyAddition.Length; j++)
					{
						if (ItemConfig.dic[heroSuitList[i]].itemPropertyAddition[j] == 2)
						{
							mp += (int)ItemConfig.dic[heroSuitList[i]].itemPropertyValue[j];
						}
					}
				}
			}
			
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 2)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						mp += (int)weaponValue;
					}
				}
			}

			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 2)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     * (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);
						mp += (int)widgetValue;
					}
				}
			}

			int heroAtrribute = mp_Display;
			mp_Display = mp;
			heroAtrributeChangeValues[1] = mp_Display - heroAtrribute;
		}
		
		//resetattack
		public void ResetAttack()
		{
			// Same shape as ResetHp, with heroAttributeNum slot 1, GameDefine 4 as the rank weight
			// and property code 3; its delta goes to change slot 2.
			attack = (float)Hero.dic[heroId].heroAttributeNum[1] * (float)Hero.dic[heroId].GrowNum[star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[rank - 1] * level * GameDefine.dic[4].defineNum[0];
			
			for (int i = 0; i < heroSuitList.Length; i++)
			{
				if (heroSuitList[i] > 0)
				{
					for (int j = 0; j < ItemConfig.dic[heroSuitList[i]].itemPropertyAddition.Length; j++)
					{
						if (ItemConfig.dic[heroSuitList[i]].itemPropertyAddition[j] == 3)
						{
							attack += (int)ItemConfig.dic[heroSuitList[i]].itemPropertyValue[j];
						}
					}
				}
			}
			
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 3)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						attack += (int)weaponValue;
					}
				}
			}

			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 3)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     *
						                     (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);

						attack += (int)widgetValue;
					}
				}
			}

			int tempAttack = attack_Display;
			attack_Display = (int)attack;
			heroAtrributeChangeValues[2] = attack_Display - tempAttack;
		}
		
		/// <summary>
		/// Equipment-free attack for a given star and rank at the current level, matching the first
		/// term of ResetAttack.
		/// </summary>
		public float CalcAttack(int _star, int _rank)
		{
			float attackNumber = (float)Hero.dic[heroId].heroAttributeNum[1] * (float)Hero.dic[heroId].GrowNum[_star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[_rank - 1] * level * GameDefine.dic[4].defineNum[0];
			return attackNumber;
		}
		
		//resetdefense
		public void ResetDefense()
		{
		}
		
		//resetcritical
		public void ResetCritical()
		{
			// Crit uses heroAttributeNum slot 2, GameDefine 7 as the rank weight and property code
			// 5; its delta goes to change slot 4.
			crit = (float)Hero.dic[heroId].heroAttributeNum[2] * (float)Hero.dic[heroId].GrowNum[star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[rank - 1] * level * GameDefine.dic[7].defineNum[0];
			
			for (int i = 0; i < heroSuitList.Length; i++)
			{
				if (heroSuitList[i] > 0)
				{
					for (int j = 0; j < ItemConfig.dic[heroSuitList[i]].itemPropertyAddition.Length; j++)
					{
						if (ItemConfig.dic[heroSuitList[i]].itemPropertyAddition[j] == 5)
						{
							crit += (int)ItemConfig.dic[heroSuitList[i]].itemPropertyValue[j];
						}
					}
				}
			}
			
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 5)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						crit += (int)weaponValue;
					}
				}
			}

			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 5)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     * (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);

						crit += (int)widgetValue;
					}
				}
			}

			int tempCrit = crit_Display;
			crit_Display = (int)crit;
			heroAtrributeChangeValues[4] = crit_Display - tempCrit;
		}
		
		/// <summary>
		/// Equipment-free crit for a given star and rank, matching the first term of ResetCritical.
		/// </summary>
		public float CalcCritical(int _star, int _rank)
		{
			float criticalNumber = (float)Hero.dic[heroId].heroAttributeNum[2] * (float)Hero.dic[heroId].GrowNum[_star - 1] * (1 + level / GameDefine.dic[3].defineNum[0])
				+ GameDefine.dic[2].defineNum[_rank - 1] * level * GameDefine.dic[7].defineNum[0];
			return criticalNumber;
		}
		
		public void ResetCriticalDamage()
		{
			// Critical damage has no base in the hero row: it starts at 0 and comes only from
			// suit, weapon and widget bonuses for property code 6, so a hero with nothing equipped
			// has 0.
			critDam = 0;
			
			for (int i = 0; i < heroSuitList.Length; i++)
			{
				if (heroSuitList[i] > 0)
				{
					for (int j = 0; j < ItemConfig.dic[heroSuitList[i]].itemPropertyAddition.Length; j++)
					{
						if (ItemConfig.dic[heroSuitList[i]].itemPropertyAddition[j] == 6)
						{
							critDam += (int)ItemConfig.dic[heroSuitList[i]].itemPropertyValue[j];
						}
					}
				}
			}
			
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 6)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						critDam += (int)weaponValue;
					}
				}
			}

			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 6)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     * (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);
						
						critDam += (int)widgetValue;
					}
				}
			}

			int tempCritDam = critDam_Display;
			critDam_Display = critDam;
			heroAtrributeChangeValues[5] = critDam_Display - tempCritDam;
		}
		
		public void ResetMpRecovery()
		{
			// Only widgets add mp recovery, through property code 8; suits and weapons are not
			// scanned, and no change value is recorded.
			mpRecovery = Hero.dic[heroId].heroEnergyRecovery;
			if (widgetUniID != 0)
			{
				for (int j = 0; j < WidgetConfig.dic[widgetID].widgetPropertyAddition.Length; j++)
				{
					if (WidgetConfig.dic[widgetID].widgetPropertyAddition[j] == 8)
					{
						float widgetValue = (float)WidgetConfig.dic[widgetID].widgetPropertyValue[j] + WidgetConfig.dic[widgetID].widgetPropertyPram[j] 
						                     * (WidgetInfo.Instance().widgetInfoDic[widgetUniID].widgetLevel - 1);

						mpRecovery += (int)widgetValue;
					}
				}
			}

			mpRecovery_Display = mpRecovery;
		}
		
		public void ResetMpCost_Jump()
		{
		}
		public void ResetMpCost_Float()
		{
			// Float cost is copied from the hero row's flyEnergyConsumption with no modifiers.
			mpCost_Float = Hero.dic[heroId].flyEnergyConsumption;
			mpCost_Float_Display = mpCost_Float;
		}
		
		public void ResetCriticalRate()
		{
			// Crit rate = crit / (GameDefine 8 + level × GameDefine 3), capped at 1 and scaled to
			// a percentage: crit 50 over a denominator of 200 gives 25, while crit 300 over 200
			// gives 1.5, which is capped to 100.
			criticalRate = this.crit / (GameDefine.dic[8].defineNum[0] + level * GameDefine.dic[3].defineNum[0]);
			criticalRate = Mathf.Min(1, criticalRate) * 100;
		}
		
		public void ResetAttackSpeed()
		{
			// Starts at 1 and adds the weapon bonus for property code 7 without truncating it;
			// suits and widgets do not affect attack speed. A weapon value of 0.2 at level 1 gives
			// 1.2.
			attackSpeed = 1;
			if (weaponUniID != 0)
			{
				for (int j = 0; j < WeaponConfig.dic[weaponID].weaponPropertyAddition.Length; j++)
				{
					if (WeaponConfig.dic[weaponID].weaponPropertyAddition[j] == 7)
					{
						float weaponValue = (float)WeaponConfig.dic[weaponID].weaponPropertyValue[j] + WeaponConfig.dic[weaponID].weaponPropertyPram[j] 
						                     * (WeaponInfo.Instance().weaponInfoDic[weaponUniID].weaponLevel - 1);
						attackSpeed += weaponValue;
					}
				}
			}
			attackSpeed_Display = attackSpeed;
		}
		
		public void ResetPower()
		{
			// Power is a weighted sum whose weights come from GameDefine.dic[10].defineNum slots 0
			// to 8. summonCD enters inverted as 100 / summonCD, so a shorter cooldown raises
			// power: a cooldown of 20 contributes 5 before weighting.
			power = hp * GameDefine.dic[10].defineNum[0] + mp * GameDefine.dic[10].defineNum[1]
				+ mpRecovery * GameDefine.dic[10].defineNum[2] + attack * GameDefine.dic[10].defineNum[3] + defense * GameDefine.dic[10].defineNum[4] + crit 
					* GameDefine.dic[10].defineNum[5] + critDam * GameDefine.dic[10].defineNum[6]
					+ 100 / (summonCD) * GameDefine.dic[10].defineNum[7] + attackSpeed * GameDefine.dic[10].defineNum[8];

			// Skill levels count only when the hero has at least three skill ids and three skill
			// entries; the lightweight constructor leaves skillsInfo empty, so objects built that
			// way skip this step.
			if (skillIDs.Length > 2 && skillsInfo.Count > 2)
			{
				for (int i = 0; i < 3; i++)
				{
					int skill_activated = Hero.dic[heroId].skillActivated[i];
					// Each of the first three skills adds its level × weight slot 11 once the
					// hero's level reaches that skill's activation level in skillActivated.
					if (level >= skill_activated)
					{
						power += skillsInfo[skillIDs[i]]._nSkillLv * GameDefine.dic[10].defineNum[11];
					}
				}
			}


			power_Display = (int)power;
		}
		
		public virtual int GeneratePower()
		{
			// Starts from the truncated hero power and adds the equipped pet's power; when no pet
			// is equipped (id 0), the hero power is returned alone.
			int power = this.power_Display;
			
			int petId = PetInfo.Instance().GetEquipedPetId(heroId);
			
			if (petId != 0)
			{
				power += PetInfo.Instance().petInfoDic[petId].power;
			}
			
			return power;
		}
		
		//reset suit[i]
		public void ResetSuit(int _index, int _id)
		{
			// _index must be 0 to 5 for the six-slot array; an id of 0 or less empties the slot,
			// because the Reset methods skip such entries.
			this.heroSuitList[_index] = _id;
			ResetAllAttribute();
		}
		
		public void ResetWeapon(int _weaponUniID)
		{
			// Passing 0 unequips the weapon, because every Reset method skips weapon bonuses when
			// weaponUniID is 0.
			weaponUniID = _weaponUniID;
			ResetAllAttribute();
			if (WeaponChange_Event != null)
			{
				WeaponChange_Event();
			}
		}
		
		public void ResetWidget(int _widgetUniID)
		{
			// Passing 0 unequips the widget, in the same way as ResetWeapon.
			widgetUniID = _widgetUniID;
			ResetAllAttribute();
			
			if (WidgetChange_Event != null)
			{
				WidgetChange_Event();
			}
		}



		
		/// <summary>
		/// Applies the equipped pet's special-skill bonus for the given attribute type as
		/// fBaseValue × multiplier + addend, so 100 × 1.1 + 5 gives 115. With no pet, or when the
		/// pet reports no enhancement, the base value is returned unchanged.
		/// </summary>
		public virtual float GeneratePetEnhanceValue(BuffLogic_AttrChangeType eType, float fBaseValue)
		{
			int petId = PetInfo.Instance().GetEquipedPetId(this.heroId);
			if (petId != 0)
			{
				float fMultiValue = 0;
				float fAddValue = 0;
				if (PetInfo.Instance().petInfoDic[petId].GetEnhanceHeroAttrValueBySpecialSkill(eType, ref fAddValue, ref fMultiValue))
				{
					fBaseValue = fBaseValue * fMultiValue + fAddValue;
				}
			}
			
			return fBaseValue;
		}
		
		/// <summary>
		/// Upgrade cost is linear in level as base + level × pram, so base 100 and pram 20 at level
		/// 5 give 200; an unknown hero id costs 0.
		/// </summary>
		public int GetUpgradeNeedConsume()
		{
			if (!Hero.dic.ContainsKey(heroId))
			{
				return 0;
			}
			
			return Hero.dic[heroId].heroConsumptionBase + level * Hero.dic[heroId].heroConsumptionPram;
		}

		/// <summary>
		/// Holds a snapshot after BackUpAttrs and per-attribute deltas after GenerateAttrsChanged;
		/// DictAttrChanged exposes this same instance.
		/// </summary>
		Dictionary<AttributeType, float> _dictAttrChanged = new Dictionary<AttributeType, float>();

		/// <summary>
		/// Call before a change that recomputes stats, to record the ten attributes that
		/// GenerateAttrsChanged later subtracts. hp and mp are taken from their _Display copies,
		/// and attack and crit from the unrounded values.
		/// </summary>
		public void BackUpAttrs()
		{
			_dictAttrChanged.Clear();

			_dictAttrChanged[AttributeType.ShengMing] = hp_Display;//命
			_dictAttrChanged[AttributeType.NengLiang] = mp_Display;// 魔   
			_dictAttrChanged[AttributeType.GongJi] = attack;
			_dictAttrChanged[AttributeType.ChengZhang] = growNumStar + growNumRank;
			_dictAttrChanged[AttributeType.BaoJi] = crit;
			_dictAttrChanged[AttributeType.BaoJiShangHai] = critDam;
			_dictAttrChanged[AttributeType.GongSu] = attackSpeed_Display;
			_dictAttrChanged[AttributeType.NengLiangHuiFu] = mpRecovery_Display;
			_dictAttrChanged[AttributeType.ZhaoHuanLengQue] = summonCD;
			_dictAttrChanged[AttributeType.FuKongXiaoHao] = mpCost_Float_Display;

		}

		/// <summary>
		/// Turns the snapshot into deltas in place as new minus old. It must follow BackUpAttrs: on
		/// an empty dictionary the indexer throws KeyNotFoundException, and a second call subtracts
		/// deltas rather than the original values.
		/// </summary>
		public void GenerateAttrsChanged()
		{
			_dictAttrChanged[AttributeType.ShengMing] = hp_Display - _dictAttrChanged[AttributeType.ShengMing];//命
			_dictAttrChanged[AttributeType.NengLiang] = mp_Display - _dictAttrChanged[AttributeType.NengLiang];// 魔   
			_dictAttrChanged[AttributeType.GongJi] = attack - _dictAttrChanged[AttributeType.GongJi];
			_dictAttrChanged[AttributeType.ChengZhang] = growNumStar + growNumRank - _dictAttrChanged[AttributeType.ChengZhang];
			_dictAttrChanged[AttributeType.BaoJi] = crit - _dictAttrChanged[AttributeType.BaoJi];
			_dictAttrChanged[AttributeType.BaoJiShangHai] = critDam - _dictAttrChanged[AttributeType.BaoJiShangHai];
			_dictAttrChanged[AttributeType.GongSu] = attackSpeed_Display - _dictAttrChanged[AttributeType.GongSu];
			_dictAttrChanged[AttributeType.NengLiangHuiFu] = mpRecovery_Display - _dictAttrChanged[AttributeType.NengLiangHuiFu];
			_dictAttrChanged[AttributeType.ZhaoHuanLengQue] = summonCD - _dictAttrChanged[AttributeType.ZhaoHuanLengQue];
			_dictAttrChanged[AttributeType.FuKongXiaoHao] = mpCost_Float_Display - _dictAttrChanged[AttributeType.FuKongXiaoHao];
		}
	}
}
