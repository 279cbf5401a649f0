// Stands in for the game's servers: the bag's part of a player's state.
using System.Collections.Generic;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>The workshop recipes learned from blueprints (MakeItem ids), beyond those its level opens.</summary>
		public List<int> LearnedRecipes = new List<int>();
	}
}
