// Stands in for the game's servers: the arena's part of the state (ranks, challenges of the day, cooldown, records).
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>One arena fight as the record list shows it: the challenger's and the defender's ranks before and after.</summary>
	public class ArenaRecord
	{
		public int Attacker, Defender;
		public int AttackerBefore, AttackerAfter, DefenderBefore, DefenderAfter;
		public bool Won;
		/// <summary>Unix seconds.</summary>
		public long Time;
	}

	public partial class Player
	{
		/// <summary>The arena rank (1 is the top), 0 until the player first opens the arena.</summary>
		public int ArenaRank;
		/// <summary>Unix seconds when the challenge cooldown ends.</summary>
		public long ArenaCdEnd;
		/// <summary>The rival of the challenge started and not yet ended, 0 when none.</summary>
		public int ArenaRival;
		public string ArenaUuid;
	}

	public partial class GameState
	{
		public List<ArenaRecord> ArenaRecords = new List<ArenaRecord>();
	}
}
