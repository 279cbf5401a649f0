// Stands in for the game's servers: the run a player has started and not yet ended (stages; other modes may keep theirs here too).
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>A started run: what its end must match.</summary>
	public class StageRun
	{
		/// <summary>The copy id (0 for an endless run, 0xFFFFFF01 for arena, as CopyInfo.GetPauseExitID names them).</summary>
		public uint CopyId;
		public int Star;
		public List<int> Heroes = new List<int>();
		public string Uuid = "";
	}

	public partial class Player
	{
		/// <summary>The run started and not yet ended, null when none.</summary>
		public StageRun Run;
	}
}
