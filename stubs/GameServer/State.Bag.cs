// Stands in for the game's servers: the bag's part of a player's state.
using System.Collections.Generic;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>Recipes (MakeItem ids) learned apart from the workshop's levels, from a blueprint (the same field as the buildings' state, which makebuilding info sends).</summary>
		public List<int> Recipes = new List<int>();
	}
}
