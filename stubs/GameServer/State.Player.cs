// Stands in for the game's servers: the part of the player's state that the player's own settings read.
namespace GameServer
{
	public partial class Player
	{
		/// <summary>The arena's best rank (player_arena_init_info_resp historyboard); head frames of need type 4 ask for it.</summary>
		public int ArenaBestRank;
	}
}
