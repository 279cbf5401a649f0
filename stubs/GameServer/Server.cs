// Stands in for the game's account server and game server: both listen on 127.0.0.1, one task per connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using wind_common;

namespace GameServer
{
	public sealed class Server : IDisposable
	{
		/// <summary>How long a kicked connection stays open, so the client reads the kick before the close.</summary>
		public static TimeSpan KickCloseDelay = TimeSpan.FromSeconds(1);

		readonly List<Session> _sessions = new List<Session>();
		readonly List<Task> _tasks = new List<Task>();
		TcpListener _account, _game;
		int _nextTransId;

		public GameState State { get; private set; }
		/// <summary>The ports actually listened on (a 0 given to Start picks a free one).</summary>
		public int AccountPort { get; private set; }
		public int GamePort { get; private set; }
		/// <summary>Where the server's notes go; silent unless set.</summary>
		public Action<string> Logger;

		/// <summary>The seed shipped next to this assembly.</summary>
		public static string DefaultSeedPath
		{
			get { return Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "seed.json"); }
		}

		/// <summary>Loads the seed (null for the shipped one) and starts listening on 127.0.0.1.</summary>
		public void Start(int accountPort, int gamePort, string seedPath = null)
		{
			State = GameState.Load(seedPath ?? DefaultSeedPath);
			_account = Listen(accountPort, true);
			_game = Listen(gamePort, false);
			AccountPort = ((IPEndPoint)_account.LocalEndpoint).Port;
			GamePort = ((IPEndPoint)_game.LocalEndpoint).Port;
		}

		public void Stop()
		{
			_account?.Stop();
			_game?.Stop();
			Task[] tasks;
			lock (_sessions)
			{
				foreach (var s in _sessions)
					s.Close();
				tasks = _tasks.ToArray();
			}
			Task.WaitAll(tasks, TimeSpan.FromSeconds(2));
		}

		public void Dispose() { Stop(); }

		public void Log(string text)
		{
			Logger?.Invoke("[GameServer] " + text);
		}

		TcpListener Listen(int port, bool isAccountServer)
		{
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			lock (_sessions)
				_tasks.Add(Task.Run(() => Accept(listener, isAccountServer)));
			return listener;
		}

		async Task Accept(TcpListener listener, bool isAccountServer)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await listener.AcceptTcpClientAsync();
				}
				catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
				{
					return;
				}
				var s = new Session(this, client, isAccountServer, (uint)Interlocked.Increment(ref _nextTransId));
				lock (_sessions)
				{
					_sessions.Add(s);
					_tasks.RemoveAll(t => t.IsCompleted);
					_tasks.Add(Task.Run(async () =>
					{
						await s.Run();
						lock (_sessions)
							_sessions.Remove(s);
					}));
				}
			}
		}

		/// <summary>A request come in on some connection and not yet answered.</summary>
		public bool Handling { get { lock (_sessions) return _sessions.Exists(s => s.Handling); } }

		internal void Dispatch(Session s, uint msgId, byte[] body)
		{
			if (!Handlers.TryGet(msgId, s.IsAccountServer, out var handler))
			{
				Log((s.IsAccountServer ? "account" : "game") + " server has no handler for request " + msgId);
				return;
			}
			lock (State)
			{
				try
				{
					handler(s, body);
				}
				catch (Exception e)
				{
					Log("request " + msgId + " failed: " + e);
				}
			}
		}

		/// <summary>
		/// Makes s the player's one connection: any other connection logged in as the same player gets
		/// svrbroken_client_resp LOGIN_IN_OTHER and is closed.
		/// </summary>
		/// <summary>The game server's sessions logged in as a player.</summary>
		public List<Session> Online()
		{
			lock (_sessions)
				return _sessions.FindAll(o => !o.IsAccountServer && !o.Closed && o.Player != null);
		}

		public void Bind(Session s, Player p)
		{
			List<Session> others;
			lock (_sessions)
				others = _sessions.FindAll(o => o != s && o.Player == p && !o.Closed);
			foreach (var o in others)
			{
				o.Player = null;
				o.Send(new svrbroken_client_resp { reason = break_reason.LOGIN_IN_OTHER });
				o.CloseAfter(KickCloseDelay);
			}
			s.Player = p;
		}
	}
}
