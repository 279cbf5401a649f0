/*
 * Holds the runtime records for buffs, bases and dungeon stages. BuffInfo copies one buff's
 * settings out of BuffConfig.dic and starts in the READY state. SubStageInfo tracks one dungeon's
 * best-player record, remaining attempts, clear flag and stars, and derives the remaining attempts
 * from CopyConfig.dic's copyLimitTime. BuffConfig and CopyConfig must be loaded before these
 * constructors run.
 */
using System.Collections.Generic;
namespace DataFormat
{
	public class BuffInfo
	{
		public int buffId;
		public string buffName;
		public string buffDesc;
		public int buffType;
		public int buffMutalId;
		public int buffMutalLevel;
		public int buffEffectType;
		public float buffContinuousTime;
		public float buffRealContinuousTime;
		public float buffInterval;
		public int buffEffectId;
		public int buffEffectEndId;
		public string buffBindNode;
		public string buffEndBindNode;
		public int buffLogicId;
		public int buffParam1;
		public int buffParam2;
		public int buffParam3;
		public int buffParam4;
		public int buffParam5;
		public int buffParam6;
		public int buffParam7;
		public int buffParam8;
		public int buffParam9;
		public int buffParam10;
		public bool isInBuff;
		public BuffState buffState;

		public BuffInfo (int _buffID)
		{
			// The lookup has no ContainsKey guard, unlike SubStageInfo's, so _buffID must be a
			// loaded BuffConfig key.
			var config = BuffConfig.dic[_buffID];
			buffId = config.buffId;
			buffName = config.buffName;
			// The description is not copied from config and starts empty.
			buffDesc = string.Empty;
			buffType = config.buffType;
			buffEffectType = config.buffEffectType;
			buffContinuousTime = config.buffContinuousTime;
			// Both durations start equal, so the running value can later move away from the
			// configured one held in buffContinuousTime.
			buffRealContinuousTime = buffContinuousTime;
			buffInterval = config.buffInterval;
			buffEffectId = config.buffEffectId;
			buffEffectEndId = config.buffEffectEndId;
			buffBindNode = config.buffBindNode;
			buffEndBindNode = config.buffEndBindNode;
			buffLogicId = config.buffLogicId;
			buffParam1 = config.buffParam1;
			buffParam2 = config.buffParam2;
			buffParam3 = config.buffParam3;
			buffParam4 = config.buffParam4;
			buffParam5 = config.buffParam5;
			buffParam6 = config.buffParam6;
			buffParam7 = config.buffParam7;
			buffParam8 = config.buffParam8;
			buffParam9 = config.buffParam9;
			buffParam10 = config.buffParam10;
			buffState = BuffState.READY;
		}
	}

	public class BaseInfo
	{
		public int baseID;
		public int baseLvel;
		public int baseHp;
		public int baseMaxHp;

		/// <summary>
		/// Only the id and level are set; baseHp and baseMaxHp stay 0 until assigned.
		/// </summary>
		public BaseInfo (int _baseId, int _baseLevel)
		{
			baseID = _baseId;
			baseLvel = _baseLevel;
		}
	}

	public class SubStageInfo
	{
		public int dungeonID;
		public string bestPlayerName;
		public int bestPlayerHeroID;
		public int bestPlayerFrameID;
		public int recordScore;
		public int currentTimes;
		public bool isCleared;
		public int stars;
		/// <summary>
		/// Starts empty; nothing in this class fills it.
		/// </summary>
		public Dictionary<int, CopyStarInfo> copyStarDic = new Dictionary<int, CopyStarInfo> ();

		public SubStageInfo (int _dungeonID, string _bestPlayerName, int _bestPlayerHeroID, int _bestPlayerFrameId, int _recordScore, int _currentTimes, bool _isCleared)
		{
			dungeonID = _dungeonID;
			bestPlayerName = _bestPlayerName;
			bestPlayerHeroID = _bestPlayerHeroID;
			bestPlayerFrameID = _bestPlayerFrameId;
			recordScore = _recordScore;
			currentTimes = _currentTimes;
			isCleared = _isCleared;
		}

		/// <summary>
		/// Gives a fresh record for one dungeon: remaining attempts start at the configured limit,
		/// and the other fields keep their defaults. If the dungeon has no config, currentTimes
		/// stays 0.
		/// </summary>
		public SubStageInfo (int _dungeonID)
		{
			dungeonID = _dungeonID;
			if (CopyConfig.dic.ContainsKey (dungeonID))
			{
				currentTimes = CopyConfig.dic[dungeonID].copyLimitTime;
			}
		}

		public void ResetBestPlayer (string _bestPlayerName, int _bestPlayerHeroID, int _bestPlayerFrameID, int _recordScore)
		{
			bestPlayerName = _bestPlayerName;
			bestPlayerHeroID = _bestPlayerHeroID;
			bestPlayerFrameID = _bestPlayerFrameID;
			recordScore = _recordScore;
		}

		/// <summary>
		/// Remaining attempts equal the limit minus those consumed, e.g. limit 5 and 2 consumed
		/// gives 3. The result is not clamped, so 7 consumed gives -2. An unconfigured dungeon
		/// keeps its old value.
		/// </summary>
		public void ResetCurrentTimes (int _currentConsumeTimes)
		{
			if (CopyConfig.dic.ContainsKey (dungeonID))
			{
				currentTimes = CopyConfig.dic[dungeonID].copyLimitTime - _currentConsumeTimes;
			}
		}

		public void ResetIsCleared (bool _isCleared)
		{
			isCleared = _isCleared;
		}

		public void ResetStars (int _stars)
		{
			stars = _stars;
		}
	}

	public class CopyStarInfo
	{
		public int star;
		public int bestRecord;

		public CopyStarInfo (int _star)
		{
			star = _star;
		}
	}
}
