// The start: plays the engine's part for the game (data folders, scenes, the frame loop, input) and takes typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using ClientProvider;
using UnityEngine;

namespace GameHost
{
	public class Settings
	{
		public string DataPath, PersistentPath, SeedPath;
		public int AccountPort = 9800, GamePort = 9100;
		/// <summary>CallbackEvent.flHeartBeatTime: seconds between heartbeats.</summary>
		public float HeartBeat = 5f;
		public bool Log;

		/// <summary>--data DIR --persistent DIR --seed FILE --account-port N --game-port N --heartbeat S --log</summary>
		public static Settings Parse(string[] args)
		{
			var s = new Settings();
			for (int i = 0; i < args.Length; i++)
			{
				string v = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--data": s.DataPath = v; i++; break;
					case "--persistent": s.PersistentPath = v; i++; break;
					case "--seed": s.SeedPath = v; i++; break;
					case "--account-port": s.AccountPort = int.Parse(v); i++; break;
					case "--game-port": s.GamePort = int.Parse(v); i++; break;
					case "--heartbeat": s.HeartBeat = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); i++; break;
					case "--log": s.Log = true; break;
					default: throw new ArgumentException("unknown option " + args[i]);
				}
			}
			return s;
		}

		/// <summary>The repo's Resources/, looked for above the program and above the current folder.</summary>
		public static string FindResources()
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Environment.CurrentDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Resources", "ServerConfig.csv"))) return Path.Combine(d.FullName, "Resources");
			throw new DirectoryNotFoundException("no Resources/ folder above " + AppContext.BaseDirectory);
		}
	}

	public class GameHost
	{
		public const string Loopback = "127.0.0.1";
		public Settings Settings { get; private set; }
		public GameServer.Server Server { get; private set; }
		/// <summary>Frames Wait runs at most; a wait that hits it reports so.</summary>
		public int WaitBound = 900;
		/// <summary>Set by the quit command.</summary>
		public bool Quit;

		static readonly FieldInfo connectReply = typeof(NetWorkCallBack).GetField("Callback_FromServer_Event", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo recvToken = typeof(ClientAssistant).GetField("mRecvToken", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo replyQueue = typeof(NetWorkCallBack).GetField("mEventQueue", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo sendThread = typeof(ClientAssistant).GetField("mSendThread", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo backThread = typeof(ClientAssistant).GetField("mCallbackThread", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo sendingId = typeof(ClientAssistant).GetField("mSendingFuncId", BindingFlags.Instance | BindingFlags.NonPublic);
		/// <summary>The requests the protocol gives no reply (wind_msgid): they stay the one sending until another reply.</summary>
		static readonly HashSet<int> noReply = new HashSet<int> { (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ, (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGOUT_REQ,
			(int)sysaria.wind_msgid.GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ, (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ };

		/// <summary>Points the engine at the data, starts the server stand-in, registers the scenes and loads Login.</summary>
		public void Boot(Settings s)
		{
			Settings = s;
			Engine.Reset();
			Engine.DataPath = s.DataPath ?? Settings.FindResources();
			Engine.PersistentDataPath = s.PersistentPath ?? Path.Combine(Path.GetTempPath(), "game-host-persistent");
			Directory.CreateDirectory(Application.persistentDataPath);
			UnityEngine.Debug.Quiet = !s.Log;
			GameServer.Tables.Dir = Engine.DataPath;
			if (Server == null)
			{
				Server = new GameServer.Server { Logger = s.Log ? (Action<string>)Console.Error.WriteLine : null };
				Server.Start(s.AccountPort, s.GamePort, s.SeedPath);
			}
			Scenes.Register(this);
			Application.LoadLevel("Login");
			Wait();
		}

		public void Stop()
		{
			if (ClientAssistantMade) ClientAssistant.Instance().Disable();
			Server?.Stop();
			Server = null;
		}

		static bool ClientAssistantMade { get { return typeof(ClientAssistant).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) != null; } }

		/// <summary>The ServerConfig rows on 127.0.0.1 name the server stand-in, whatever port it was given.</summary>
		void PointServerConfig()
		{
			foreach (ServerConfig c in ServerConfig.dic.Values)
				if (c.serverIP == Loopback) c.serverPort = Server.GamePort;
		}

		/// <summary>Runs n frames.</summary>
		public void Frames(int n)
		{
			for (int i = 0; i < n && !Engine.QuitRequested; i++) Step();
		}

		/// <summary>Seconds a frame's end waits at most for the server's answer; a server that has not answered by then is
		/// met as it is (the game's own heartbeat and waiting circle take over).</summary>
		public double ReplyBound = 10;
		bool gaveUp;

		/// <summary>One frame, then the server's answer to what the frame sent (a request, a heartbeat), as a server that
		/// answers between two frames: the game meets each reply on the frame after its request, whatever the machine's load.
		/// The server stand-in answers under its state's lock, held here while the frame runs. What a click or a command
		/// sent between frames is answered before the frame.</summary>
		void Step()
		{
			PointServerConfig();
			Settle();
			lock (Server != null ? (object)Server.State : this) Engine.Step();
			Settle();
		}

		void Settle()
		{
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (!gaveUp && Awaiting) { if (clock.Elapsed.TotalSeconds > ReplyBound) gaveUp = true; else Thread.Sleep(1); }
			if (!Awaiting) gaveUp = false;
		}

		/// <summary>A request or a heartbeat out, its reply on its way, or a live connection's first reply, not yet queued for the game.</summary>
		bool Awaiting
		{
			get
			{
				NetWorkCallBack nw = PublicHolder.Instance != null ? PublicHolder.Instance.NetWorkCallBack : null;
				if (InFlight(true)) return true;
				// the connect reply (conn_tran_resp) that GlobalData listens for
				return nw != null && ClientAssistantMade && ClientAssistant.Instance().Status == ClientStatus.Connected
					&& ((System.Collections.ICollection)replyQueue.GetValue(nw)).Count == 0 && connectReply.GetValue(nw) != null;
			}
		}

		/// <summary>A request in flight, a reply not yet handed out, or a scene loading.</summary>
		public bool Busy
		{
			get
			{
				return Application.loadedLevelName == "Loading" || TryFind("LoadingFrame(Clone)") != null || NetBusy;
			}
		}

		/// <summary>A request in flight or a reply not yet handed out. Read after a frame's network has settled, so not by the
		/// threads' states: a thread woken with nothing left to do may not have run yet.</summary>
		bool NetBusy
		{
			get
			{
				NetWorkCallBack nw = PublicHolder.Instance != null ? PublicHolder.Instance.NetWorkCallBack : null;
				if (nw != null && ((System.Collections.ICollection)replyQueue.GetValue(nw)).Count > 0) return true;
				// GlobalData listens for the connect reply (conn_tran_resp) until it comes
				return nw != null && connectReply.GetValue(nw) != null || InFlight(false);
			}
		}

		/// <summary>A request on its way to the server or its reply (with the server's pushes) on its way back.</summary>
		bool InFlight(bool threads)
		{
			// the server stand-in answers under this lock: held means a reply (or its pushes) is being made
			if (Server != null)
			{
				if (Server.Handling || !Monitor.TryEnter(Server.State)) return true;
				Monitor.Exit(Server.State);
			}
			if (!ClientAssistantMade) return false;
			ClientAssistant ca = ClientAssistant.Instance();
			UserToken tok = (UserToken)recvToken.GetValue(ca);
			// the send and reply threads wait on their events when idle: running, one is taking a package
			// off its queue or handing a reply on (HasBack is set before the reply reaches mEventQueue)
			if (threads && (Working((Thread)sendThread.GetValue(ca)) || Working((Thread)backThread.GetValue(ca)))) return true;
			try { if (ca.mServerSocket != null && ca.mServerSocket.Available > 0) return true; }
			catch (ObjectDisposedException) { }
			// a request (or a heartbeat) sent and its reply not yet taken in
			int sending = (int)sendingId.GetValue(ca);
			if (ca.Status == ClientStatus.Connected && sending != -1 && !noReply.Contains(sending)) return true;
			return tok != null && (!tok.IsHead || tok.Offset > 0) || ca.Status == ClientStatus.TryConnect || !ca.HasSent || ca.SendCount > 0 || ca.RecvCount > 0;
		}

		static bool Working(Thread t) { return t != null && t.IsAlive && (t.ThreadState & ThreadState.WaitSleepJoin) == 0; }

		/// <summary>Runs frames until the game has been idle for a few frames (each frame's network settled by Step).</summary>
		public bool Wait()
		{
			int idle = 0;
			for (int i = 0; i < WaitBound && !Engine.QuitRequested; i++)
			{
				Step();
				if (Busy) idle = 0;
				else if (++idle >= 6) return true;
			}
			return false;
		}

		// ---- paths: names from the root joined by '/', "name[k]" for the k-th (from 0) of same-named active siblings ----
		static IEnumerable<Transform> Children(Transform t)
		{
			return t == null ? Engine.RootObjects.Select(g => g.transform) : t.Cast<Transform>();
		}

		static string Segment(Transform t)
		{
			int k = Children(t.parent).Where(c => c.gameObject.activeInHierarchy && c.name == t.name).ToList().IndexOf(t);
			return k > 0 ? t.name + "[" + k + "]" : t.name;
		}

		public static string PathOf(GameObject go)
		{
			string p = Segment(go.transform);
			for (Transform t = go.transform.parent; t != null; t = t.parent) p = Segment(t) + "/" + p;
			return p;
		}

		static void Walk(Transform parent, string prefix, List<KeyValuePair<string, GameObject>> into)
		{
			var seen = new Dictionary<string, int>();
			foreach (Transform t in Children(parent).ToList())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				seen.TryGetValue(t.name, out int k);
				seen[t.name] = k + 1;
				string p = prefix + (k > 0 ? t.name + "[" + k + "]" : t.name);
				into.Add(new KeyValuePair<string, GameObject>(p, t.gameObject));
				Walk(t, p + "/", into);
			}
		}

		/// <summary>Every active object with its path.</summary>
		public static List<KeyValuePair<string, GameObject>> Active()
		{
			var all = new List<KeyValuePair<string, GameObject>>();
			Walk(null, "", all);
			return all;
		}

		/// <summary>The active object at PATH: its full path, or the unique one whose path ends with "/PATH".</summary>
		public GameObject Find(string path)
		{
			var hits = Matches(path);
			if (hits.Count == 1) return hits[0].Value;
			if (hits.Count == 0) throw new ArgumentException("no active object at " + path);
			throw new ArgumentException(path + " names " + hits.Count + " objects: " + string.Join(", ", hits.Take(5).Select(h => h.Key)));
		}

		public GameObject TryFind(string path)
		{
			var hits = Matches(path);
			return hits.Count == 1 ? hits[0].Value : null;
		}

		static List<KeyValuePair<string, GameObject>> Matches(string path)
		{
			path = path.Trim().TrimStart('/');
			var all = Active();
			var exact = all.Where(kv => kv.Key == path).ToList();
			return exact.Count > 0 ? exact : all.Where(kv => kv.Key.EndsWith("/" + path)).ToList();
		}

		public bool Click(string path) { return UICamera.Click(Find(path)); }
		public bool Type(string path, string text) { return UICamera.Type(Find(path), text); }
		/// <summary>Holds a button down (jump, fire) until it is released.</summary>
		public bool Press(string path, bool pressed) { return UICamera.Press(Find(path), pressed); }

		/// <summary>The active hierarchy under PATH (all when null), a line each: path, label text, sprite, toggle, input.</summary>
		public string Show(string path = null)
		{
			var sb = new StringBuilder();
			string root = null;
			if (!string.IsNullOrWhiteSpace(path)) root = PathOf(Find(path));
			foreach (var kv in Active())
			{
				if (root != null && kv.Key != root && !kv.Key.StartsWith(root + "/")) continue;
				sb.Append(kv.Key);
				// by name: GetComponent<T> would add the component to a placeholder
				GameObject go = kv.Value;
				if (go.GetComponent("UILabel") is UILabel l) sb.Append("  label=\"").Append(l.text).Append('"');
				if (go.GetComponent("UISprite") is UISprite s) sb.Append("  sprite=").Append(s.spriteName).Append(s.enabled ? "" : " (hidden)");
				if (go.GetComponent("UIToggle") is UIToggle t) sb.Append("  toggle=").Append(t.value ? "on" : "off");
				if (go.GetComponent("UIInput") is UIInput i) sb.Append("  input=\"").Append(i.value).Append('"');
				if (go.GetComponent("UIButton") != null) sb.Append("  [button]");
				sb.Append('\n');
			}
			return sb.ToString();
		}

		/// <summary>The scene, the connection, the heartbeat and the player, on one line.</summary>
		public string Status()
		{
			var sb = new StringBuilder("scene=" + Application.loadedLevelName);
			if (ClientAssistantMade) sb.Append(" connection=" + ClientAssistant.Instance().Status);
			CallbackEvent ce = PublicHolder.Instance != null ? PublicHolder.Instance.CallbackEvent : null;
			if (ce != null) sb.Append(" heartbeat=" + (!ce.isInHeartBeat ? "off" : ce.isHeartBeat ? "alive" : "waiting"));
			if (PlayerInfo.Instance().playerId != 0)
				sb.Append(" player=" + PlayerInfo.Instance().playerNickname + " level=" + PlayerInfo.Instance().playerLevel + " gold=" + BankInfo.Instance().Gold.value + " diamond=" + BankInfo.Instance().Diamond.value);
			return sb.ToString();
		}

		/// <summary>Runs one command line and returns what it prints.</summary>
		public string Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return "";
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			try
			{
				switch (cmd)
				{
					case "click": return Click(rest) ? "clicked " + rest + "\n" : "not clickable: " + rest + "\n";
					case "type":
						{
							// the path is up to the first space that follows an existing object's path
							string[] words = rest.Split(' ');
							for (int n = words.Length - 1; n >= 1; n--)
							{
								string p = string.Join(" ", words.Take(n));
								if (TryFind(p) != null) return Type(p, string.Join(" ", words.Skip(n))) ? "typed into " + p + "\n" : "can't type into " + p + "\n";
							}
							// no text: the input is emptied
							return Type(rest, "") ? "cleared " + rest + "\n" : "can't type into " + rest + "\n";
						}
					case "drag":
						{
							// PATH and TARGET split at the space where both name an object
							string[] words = rest.Split(' ');
							for (int n = 1; n < words.Length; n++)
							{
								GameObject item = TryFind(string.Join(" ", words.Take(n))), target = TryFind(string.Join(" ", words.Skip(n)));
								if (item != null && target != null) return UICamera.DragAndDrop(item, target) ? "dragged onto " + PathOf(target) + "\n" : "can't drag " + PathOf(item) + "\n";
							}
							return "drag needs PATH TARGET, each naming one active object\n";
						}
					case "press":
					case "release": return Press(rest, cmd == "press") ? (cmd == "press" ? "pressed " : "released ") + rest + "\n" : "not pressable: " + rest + "\n";
					case "frames": Frames(int.Parse(rest)); return "";
					case "wait": return Wait() ? "" : "still busy after " + WaitBound + " frames\n";
					case "show": return Show(rest);
					case "status": return Status() + "\n";
					case "drop": Drop(); return "connection dropped\n";
					case "kick": return OtherLogin(rest.Split(' ')[0], rest.Split(' ').Skip(1).FirstOrDefault() ?? "") + "\n";
					case "say": return OtherLogin(rest.Split(' ')[0], rest.Split(' ').Skip(1).FirstOrDefault() ?? "", string.Join(" ", rest.Split(' ').Skip(2))) + "\n";
					case "quit": Quit = true; return "";
					default: return "commands: click PATH, type PATH TEXT, drag PATH TARGET, frames N, wait, show [PATH], status, drop, kick ACCOUNT PASSWORD, say ACCOUNT PASSWORD TEXT, quit\n";
				}
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IOException)
			{
				return "error: " + e.Message + "\n";
			}
		}

		/// <summary>The game's connection breaks, as when the network goes away.</summary>
		public void Drop()
		{
			System.Net.Sockets.Socket s = ClientAssistant.Instance().mServerSocket;
			if (s == null) return;
			s.Close();
			// the client's receive fails and takes the connection down (Disable) on its own thread
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (ClientAssistant.Instance().Status != ClientStatus.Disconnected && clock.Elapsed.TotalSeconds < ReplyBound) Thread.Sleep(1);
		}

		/// <summary>Logs ACCOUNT in from another client (account server, then game server), as a second device would; with SAY, it says that line in the world channel, as another player online would.</summary>
		public string OtherLogin(string account, string password, string say = null)
		{
			return OtherClient.Login(Server.AccountPort, Server.GamePort, account, password, say);
		}
	}
}
