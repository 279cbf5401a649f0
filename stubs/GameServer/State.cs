// Stands in for the game's servers: the accounts and players they keep, in memory, seeded from a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace GameServer
{
	public class Account
	{
		public string Name;
		public string Password;
		/// <summary>The id the account server hands out; the game server knows the account by it.</summary>
		public string LoginId;
	}

	public class Skill
	{
		/// <summary>The skill's config id; it doubles as the unique id the client names it by.</summary>
		public int Id;
		public int Level;
	}

	public class Hero
	{
		public int Id;
		public int Level = 1;
		public int Exp;
		public int Rank = 1;
		public int Star = 1;
		public List<Skill> Skills = new List<Skill>();
		/// <summary>Equipment item ids by slot.</summary>
		public List<int> Equipment = new List<int>();
	}

	public class Pet
	{
		public int Id;
		public int Level = 1;
		public int Exp;
		public int Rank = 1;
		public int Star = 1;
		/// <summary>The hero carrying it, 0 when none.</summary>
		public int HeroId;
		public List<int> Equipment = new List<int>();
	}

	/// <summary>A weapon or a widget: one owned piece of a config id.</summary>
	public class Gear
	{
		public int Uid;
		public int Id;
		public int Level = 1;
		/// <summary>The hero wearing it, 0 when in the bag.</summary>
		public int HeroId;
	}

	public class Mail
	{
		public int Id;
		public string Title = "";
		public string Text = "";
		public Dictionary<int, long> Bank = new Dictionary<int, long>();
		public Dictionary<int, int> Items = new Dictionary<int, int>();
		public bool Received;
	}

	public class TaskState
	{
		public int Id;
		public int Progress;
		public bool Received;
	}

	/// <summary>One copy's record: the best score at each star difficulty, and the runs and VIP resets of Day.</summary>
	public class CopyRecord
	{
		/// <summary>Best score by star difficulty (1..3); the copy is passed once it has one.</summary>
		public Dictionary<int, int> Scores = new Dictionary<int, int>();
		public int Runs;
		public int VipResets;
		/// <summary>The day (yyyymmdd) Runs and VipResets count.</summary>
		public int Day;
	}

	/// <summary>A lottery pool's counters: draws in all, free draws used on FreeDay (yyyymmdd), the end of the free draw's cooldown.</summary>
	public class Lottery
	{
		public int Id;
		public int Times;
		public int FreeUsed;
		public int FreeDay;
		/// <summary>Unix seconds.</summary>
		public long FreeAt;
	}

	/// <summary>A chat line as sent; the speaker's nick, head and level are the player's own.</summary>
	public class ChatLine
	{
		public int Channel;
		public int PlayerId;
		public string Content = "";
		/// <summary>Unix seconds.</summary>
		public long Time;
	}

	public class Buildings
	{
		public int Warehouse = 1;
		public int ResCreator = 1;
		public int Workshop = 1;
		/// <summary>The time building's two tracks (login_userinfo_resp genlevel / maxtimelevel).</summary>
		public int GenLevel = 1;
		public int MaxTimeLevel = 1;
		/// <summary>Unix seconds of the resource creator's last collection (0 in the seed: the start).</summary>
		public long ResStart;
	}

	public partial class Player
	{
		public int Id;
		public string LoginId;
		/// <summary>Made anew at each login; a reconnect logs in with it.</summary>
		public string LoginCode = "";
		public string Nick = "";
		public int Level = 1;
		public int Exp;
		public int HeadIcon;
		public int HeadFrame;
		public int Vip;
		public int FirstChargeAwardTaken;
		public int HasCharged;
		public int GuideStep;
		/// <summary>The first hero chosen, 0 until then.</summary>
		public int InitHero;
		public int[] BattleArray = new int[3];
		public int[] DefendArray = new int[3];
		public int VipBuyGoldTimes;
		public int VipArenaResetTimes;
		/// <summary>Resources by BankItemID.</summary>
		public Dictionary<int, long> Bank = new Dictionary<int, long>();
		/// <summary>Item counts by item id.</summary>
		public Dictionary<int, int> Items = new Dictionary<int, int>();
		public List<Hero> Heroes = new List<Hero>();
		public List<Pet> Pets = new List<Pet>();
		public List<Gear> Weapons = new List<Gear>();
		public List<Gear> Widgets = new List<Gear>();
		public Buildings Buildings = new Buildings();
		/// <summary>Copy records by copy id.</summary>
		public Dictionary<int, CopyRecord> Copies = new Dictionary<int, CopyRecord>();
		public List<Mail> Mails = new List<Mail>();
		public List<TaskState> Tasks = new List<TaskState>();
		public List<Lottery> Lotteries = new List<Lottery>();
		/// <summary>Chat lines sent on ChatDay (yyyymmdd).</summary>
		public int ChatTimes;
		public int ChatDay;
		/// <summary>Arena defences fought since the record list was last viewed.</summary>
		public int ArenaAttacksUnseen;

		public long GetBank(int id) { return Bank.TryGetValue(id, out long v) ? v : 0; }
		public Hero GetHero(int id) { return Heroes.Find(h => h.Id == id); }
	}

	public class NickWords
	{
		public List<string> First = new List<string>();
		public List<string> Second = new List<string>();
	}

	/// <summary>
	/// Everything the servers know. The server runs each handler under a lock on this object.
	/// </summary>
	public partial class GameState
	{
		public List<Account> Accounts = new List<Account>();
		public List<Player> Players = new List<Player>();
		/// <summary>What a new role starts with (a copy is taken).</summary>
		public Player NewPlayer = new Player();
		/// <summary>What a first hero starts with (a copy is taken).</summary>
		public Hero NewHero = new Hero();
		/// <summary>The heroes a new role may take as its first.</summary>
		public List<int> InitHeroes = new List<int>();
		public NickWords Nicks = new NickWords();
		/// <summary>The chat lines of all channels, oldest first.</summary>
		public List<ChatLine> Chat = new List<ChatLine>();

		static readonly JsonSerializerOptions Json = new JsonSerializerOptions
		{
			IncludeFields = true,
			ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true,
			WriteIndented = true,
		};

		// seeded, as the stand-in's other draws: the same session gets the same nicknames on every run
		readonly Random _random = new Random(0);

		public static GameState Load(string path)
		{
			var state = JsonSerializer.Deserialize<GameState>(File.ReadAllText(path), Json);
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			foreach (var p in state.Players)
				if (p.Buildings.ResStart == 0)
					p.Buildings.ResStart = now;
			return state;
		}

		public Account FindAccount(string name) { return Accounts.Find(a => a.Name == name); }
		public Account FindAccountByLoginId(string loginId) { return Accounts.Find(a => a.LoginId == loginId); }
		public Player FindPlayer(int id) { return Players.Find(p => p.Id == id); }
		public Player FindPlayerByLoginId(string loginId) { return Players.Find(p => p.LoginId == loginId); }
		public Player FindPlayerByCode(string code) { return string.IsNullOrEmpty(code) ? null : Players.Find(p => p.LoginCode == code); }
		public bool NickTaken(string nick, Player except = null) { return Players.Exists(p => p != except && p.Nick == nick); }

		public Account AddAccount(string name, string password)
		{
			var a = new Account { Name = name, Password = password, LoginId = NewCode() };
			Accounts.Add(a);
			return a;
		}

		public Player AddPlayer(string loginId, string nick)
		{
			var p = Copy(NewPlayer);
			p.Id = Players.Count == 0 ? 10001 : Players.Max(o => o.Id) + 1;
			p.LoginId = loginId;
			p.Nick = nick;
			p.Buildings.ResStart = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Players.Add(p);
			return p;
		}

		public Hero AddFirstHero(Player p, int heroId)
		{
			var h = Copy(NewHero);
			h.Id = heroId;
			p.Heroes.Add(h);
			p.InitHero = heroId;
			p.BattleArray[0] = heroId;
			return h;
		}

		public string NewCode() { return Guid.NewGuid().ToString("N"); }

		/// <summary>Today as yyyymmdd (local time): the day daily counters are kept for.</summary>
		public static int Today() { var d = DateTime.Now; return d.Year * 10000 + d.Month * 100 + d.Day; }

		/// <summary>A nick of one word from each list that no player has, with a number added when all are taken.</summary>
		public string RandomNick()
		{
			for (int n = 0; ; n++)
			{
				string nick = Nicks.First[_random.Next(Nicks.First.Count)] + Nicks.Second[_random.Next(Nicks.Second.Count)];
				if (n >= 20)
					nick += _random.Next(10, 100);
				if (!NickTaken(nick))
					return nick;
			}
		}

		/// <summary>The client's own nick rule (Elem_ChangeNickName): its characters, 6 to 21 UTF-8 bytes.</summary>
		public static bool NickCharsValid(string nick) { return Regex.IsMatch(nick ?? "", "^[一-龥_a-zA-Z0-9_]+$"); }
		public static bool NickLengthValid(string nick) { int n = Encoding.UTF8.GetByteCount(nick ?? ""); return n >= 6 && n <= 21; }

		static T Copy<T>(T o) { return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(o, Json), Json); }
	}
}
