// Stands in for the game's servers: the endless mode's part of the state (its items, best scores and distances, the run).
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A day's best endless score and distance (metres).</summary>
	public class EndlessDay
	{
		public int Score, Distance;
	}

	public partial class Player
	{
		/// <summary>Endless items (UseItemConfig ids, apart from the bag's) and their counts.</summary>
		public Dictionary<int, int> EndlessItems = new Dictionary<int, int>();
		public int EndlessBest;
		/// <summary>The last run's score and the place it gave.</summary>
		public int EndlessLastScore, EndlessLastPlace;
		/// <summary>Best score and distance by day (yyyymmdd).</summary>
		public Dictionary<int, EndlessDay> EndlessDays = new Dictionary<int, EndlessDay>();
		/// <summary>The run started and not yet ended (null when none) and the items used in it.</summary>
		public string EndlessUuid;
		public List<int> EndlessUsed = new List<int>();
	}
}
