// Stands in for the game's servers: the guide's progress (player_set_new_guidesn_req), given back in login_userinfo_resp.guidesn.
using DataFormat;
using sysaria;

namespace GameServer
{
	public static class Guide
	{
		/// <summary>
		/// sn is the step the guide goes on with (GuideManager sends its step + 1 when a step ends or is
		/// skipped); the next login starts there. The request has no reply: one from another player, or
		/// one that would take the guide back (a late repeat), is logged and dropped.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Player_Set_New_GuideSn_Req)]
		static void SetGuideStep(Session s, byte[] body)
		{
			var req = Handlers.Parse<player_set_new_guidesn_req>(body);
			var p = s.Player;
			if (p == null || p.Id != req.playerid)
				s.Server.Log("player_set_new_guidesn_req from a session not logged in as player " + req.playerid);
			else if (req.sn <= p.GuideStep || req.sn > int.MaxValue)
				s.Server.Log("player_set_new_guidesn_req: step " + req.sn + " does not follow step " + p.GuideStep);
			else
				p.GuideStep = (int)req.sn;
		}
	}
}
