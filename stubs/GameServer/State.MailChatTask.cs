// Stands in for the game's servers: the part of the player's state that mail and chat keep.
using System.Collections.Generic;

namespace GameServer
{
	public partial class Player
	{
		/// <summary>When each mail arrived (unix seconds) by mail id; a mail without one arrived when first listed.</summary>
		public Dictionary<int, long> MailTimes = new Dictionary<int, long>();
		/// <summary>When the player last spoke in chat (unix milliseconds; not kept in the seed).</summary>
		public long LastChatAt;
	}
}
