// Stands in for the game's servers: account register/login, game login, role creation, heartbeat.
using System;
using System.Linq;
using DataFormat;
using selrinix;
using soltevia;
using sysaria;
using wind_common;

namespace GameServer
{
	public static class Login
	{
		static uint Ret(albeza_errordef e) { return (uint)e; }

		#region account server
		/// <summary>The client asks for 5+ characters of name and 6+ of password (Elem_LoginRegister); so does the server.</summary>
		[Request(BasicProtoBufSdkMsg.BasicMsg_Sdk_Register_Req)]
		static void Register(Session s, byte[] body)
		{
			var req = Handlers.Parse<sdk_sh_register_req>(body);
			var resp = new sdk_sh_register_resp { accountid = req.accountid ?? "" };
			if (string.IsNullOrEmpty(req.accountid) || req.accountid.Length < 5)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_INPUT_ACCOUNT_INVALID);
			else if (string.IsNullOrEmpty(req.pwd) || req.pwd.Length < 6)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_INPUT_PWD_INVALID);
			else if (s.State.FindAccount(req.accountid) != null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_SDK_GALVETOR_REGIST_ACCOUNT_REPEATED_ERROR);
			else
			{
				s.Account = s.State.AddAccount(req.accountid, req.pwd);
				resp.loginid = s.Account.LoginId;
			}
			s.Send(resp);
		}

		[Request(BasicProtoBufSdkMsg.BasicMsg_Sdk_Login_Req)]
		static void LoginAccount(Session s, byte[] body)
		{
			var req = Handlers.Parse<sdk_sh_login_req>(body);
			var resp = new sdk_sh_login_resp { accountid = req.accountid ?? "" };
			var account = s.State.FindAccount(req.accountid);
			if (account == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_NOTEXIST);
			else if (account.Password != req.pwd)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_PWD_FAULT);
			else
			{
				s.Account = account;
				resp.loginid = account.LoginId;
			}
			s.Send(resp);
		}
		#endregion

		#region game server
		[Request(BasicProtoBufGameMsg.BasicMsg_HeartBeat_Req)]
		static void HeartBeat(Session s, byte[] body)
		{
			s.Send(new heartbeat_req());
		}

		/// <summary>
		/// userid is the login id the account server gave. No role yet: not_regrole. A role without its
		/// first hero: inithero 0 and no pushes (the client drops them and shows the hero choice).
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Login_Req)]
		static void LoginGame(Session s, byte[] body)
		{
			var req = Handlers.Parse<login_req>(body);
			var resp = new login_resp();
			var player = s.State.FindPlayerByLoginId(req.userid);
			if (string.IsNullOrEmpty(req.userid) || s.State.FindAccountByLoginId(req.userid) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (player == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_LOGIN_NOTREGROLE);
			else
			{
				player.LoginCode = s.State.NewCode();
				s.Server.Bind(s, player);
				resp.playerid = (uint)player.Id;
				resp.inithero = (uint)player.InitHero;
			}
			s.Send(resp);
			if (resp.ret == 0 && player.InitHero != 0)
				SendPlayerPushes(s);
		}

		/// <summary>A reconnect: the code of the last login, or USER_DONT_LOGIN (the client then asks to log in again).</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Login_ByCode_Req)]
		static void LoginByCode(Session s, byte[] body)
		{
			var req = Handlers.Parse<login_bycode_req>(body);
			var player = s.State.FindPlayerByCode(req.logincode);
			var resp = new login_bycode_resp();
			if (player == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else
				s.Server.Bind(s, player);
			s.Send(resp);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerRandomNick_Req)]
		static void RandomNick(Session s, byte[] body)
		{
			s.Send(new player_rand_nick_resp { nick = s.State.RandomNick() });
		}

		/// <summary>
		/// Creates the account's role. A role that has not chosen its first hero may register again
		/// (the client shows the choice once more after such a login): it keeps its id and takes the nick.
		/// </summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_RegRole_Req)]
		static void RegisterRole(Session s, byte[] body)
		{
			var req = Handlers.Parse<regrole_req>(body);
			var resp = new regrole_resp();
			var player = s.State.FindPlayerByLoginId(req.userid);
			if (string.IsNullOrEmpty(req.userid) || s.State.FindAccountByLoginId(req.userid) == null)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (player != null && player.InitHero != 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_PLAYER_INVALID_ACTION);
			else if (!GameState.NickCharsValid(req.nick))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_INCLUDE_INVALID_CHAR);
			else if (!GameState.NickLengthValid(req.nick))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_CHARACTER_LENGTH_OR_CHAR_INVALID);
			else if (s.State.NickTaken(req.nick, player))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_REGROLE_REPEATNICK);
			else
			{
				if (player == null)
					player = s.State.AddPlayer(req.userid, req.nick);
				else
					player.Nick = req.nick;
				player.LoginCode = s.State.NewCode();
				s.Server.Bind(s, player);
				resp.playerid = (uint)player.Id;
			}
			s.Send(resp);
		}

		/// <summary>The first hero, one of the seed's InitHeroes; then the user info and extra info pushes.</summary>
		[Request(BasicProtoBufGameMsg.BasicMsg_Initplayerhero_Req)]
		static void InitPlayerHero(Session s, byte[] body)
		{
			var req = Handlers.Parse<initplayerhero_req>(body);
			var resp = new initplayerhero_resp();
			var player = s.Player;
			if (player == null || player.Id != req.playerid)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN);
			else if (player.InitHero != 0)
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_IS_ACTIVED);
			else if (!s.State.InitHeroes.Contains((int)req.heroid))
				resp.ret = Ret(albeza_errordef.ALBEZA_ERROR_HERO_CSVCONFIG);
			else
				Heroes.Learn(s.State.AddFirstHero(player, (int)req.heroid));
			s.Send(resp);
			if (resp.ret == 0)
				SendPlayerPushes(s);
		}

		[Request(BasicProtoBufGameMsg.BasicMsg_PlayerInitExtraInfo_Req)]
		static void InitExtraInfo(Session s, byte[] body)
		{
			if (s.Player != null)
				s.Send(ExtraInfo(s.Player));
		}
		#endregion

		#region pushes
		/// <summary>login_userinfo_resp, player_init_extrainfo_resp and the recharge log, as after a login.</summary>
		public static void SendPlayerPushes(Session s)
		{
			s.Send(UserInfo(s.Player));
			s.Send(ExtraInfo(s.Player));
			s.Send(Vip.RechargeLog(s.Player));
		}

		public static login_userinfo_resp UserInfo(Player p)
		{
			var m = new login_userinfo_resp
			{
				id = (uint)p.Id,
				nick = p.Nick,
				level = (uint)p.Level,
				exp = (uint)p.Exp,
				logincode = p.LoginCode,
				headimg = (uint)p.HeadIcon,
				headframe = (uint)p.HeadFrame,
				guidesn = (uint)p.GuideStep,
				array_hero_1 = (uint)p.BattleArray[0],
				array_hero_2 = (uint)p.BattleArray[1],
				array_hero_3 = (uint)p.BattleArray[2],
				genlevel = (uint)p.Buildings.GenLevel,
				maxtimelevel = (uint)p.Buildings.MaxTimeLevel,
				vip = (uint)p.Vip,
				frtrecv = (uint)p.FirstChargeAwardTaken,
				isfstcharg = (uint)p.HasCharged,
			};
			foreach (var r in p.Bank.OrderBy(r => r.Key))
				m.bankvect.Add(new res_item_data { resid = (uint)r.Key, count = (uint)Math.Clamp(r.Value, 0, uint.MaxValue) });
			return m;
		}

		public static player_init_extrainfo_resp ExtraInfo(Player p)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			return new player_init_extrainfo_resp
			{
				resstartime = (uint)Math.Max(0, now - p.Buildings.ResStart),
				warelevel = (uint)p.Buildings.Warehouse,
				defend_hero_1 = (uint)p.DefendArray[0],
				defend_hero_2 = (uint)p.DefendArray[1],
				defend_hero_3 = (uint)p.DefendArray[2],
				resfaclvl = (uint)p.Buildings.ResCreator,
				mkbuildlvl = (uint)p.Buildings.Workshop,
				vipbuyttimes = (uint)p.VipBuyGoldTimes,
				viprartimes = (uint)p.VipArenaResetTimes,
			};
		}
		#endregion
	}
}
