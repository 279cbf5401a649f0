// Stands in for the game's servers: the part of the state that VIP, recharge, the first-charge award and activation codes keep.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>One package's recharges: how many, and for a month card the end of its period (unix seconds).</summary>
	public class Recharge
	{
		public int Count;
		public long End;
	}

	public class ActivationCode
	{
		public string Code = "";
		/// <summary>The GiftConfig row it grants.</summary>
		public int GiftId;
		/// <summary>The player who used it, 0 while unused.</summary>
		public int UsedBy;
	}

	public partial class Player
	{
		/// <summary>Diamonds bought in all (the VIP level follows VIP.VIPNeed / 100).</summary>
		public int VipTotal;
		/// <summary>The day (yyyymmdd) VipBuyGoldTimes and VipArenaResetTimes count.</summary>
		public int VipDay;
		/// <summary>Arena challenges fought on ArenaDay (yyyymmdd); GameDefine 41 is the day's allowance.</summary>
		public int ArenaChallengesUsed;
		public int ArenaDay;
		/// <summary>Recharges by Money id.</summary>
		public Dictionary<int, Recharge> Recharges = new Dictionary<int, Recharge>();
	}

	public partial class GameState
	{
		/// <summary>Transaction ids of the receipts already credited.</summary>
		public List<string> UsedReceipts = new List<string>();
		public List<ActivationCode> ActivationCodes = new List<ActivationCode>();
		/// <summary>The GiftConfig row of the first-charge award.</summary>
		public int FirstChargeGift;
	}
}
