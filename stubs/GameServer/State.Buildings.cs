// Stands in for the game's servers: what they keep of a player's buildings beyond their levels (State.cs Buildings; the recipes learned apart from the workshop's levels are State.Bag.cs Recipes).
using System.Collections.Generic;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>The resource creator's robots by resource id (CollectResource); resources left out have none.</summary>
		public Dictionary<int, int> Robots = new Dictionary<int, int>();

		/// <summary>Moves the resource creator's clock on: as if seconds more had passed since its last collection.</summary>
		public void PassTime(long seconds) { Buildings.ResStart -= seconds; }
	}
}
