/*
 * Builds a flat record of one hero's configuration from the static Hero.dic table by hero id; only
 * the id, type, name, skill ids and life are copied, other fields keep their defaults, and an id
 * missing from the table leaves every field at its default.
 */
namespace DataFormat
{
	public class HeroInfo
	{
		public int heroID;
		public string heroName;
		public string heroDesc;
		public string heroIcon;
		public string heroProfeb;
		public int heroType;
		public int heroRestrainedPercentage;
		public int heroRestraintPercentage;
		public int[] attributeNum;
		public int jumpEnergyConsumption;
		public int flyEnergyConsumption;
		public string matchingHeroName;
		public int matchingHeroID;
		public int heroMatchingAttributeID;
		public int[] skillIDs;
		public float growNum;
		public int life;
		public int mp;
		public int mpRecovery;
		public int attack;
		public int defense;
		public int critical;
		public int criticalDamage;
		public int summonCD;
		public int attackSpeed;

		public HeroInfo(int _id)
		{
			if (Hero.dic.ContainsKey(_id))
			{
				this.heroID = Hero.dic[_id].heroId;
				this.heroType = Hero.dic[_id].heroType;
				this.heroName = Hero.dic[_id].heroName;
				this.skillIDs = Hero.dic[_id].skillId;
				// Life comes from slot 0 of heroAttributeNum, the same slot HeroProperty reads as
				// base hp.
				this.life = Hero.dic[_id].heroAttributeNum[0];
			}
		}
	}
}
