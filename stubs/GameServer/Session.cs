// Stands in for the game's servers: one client connection, framed as ClientAssistant reads and writes.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using ProtoBuf;
using wind_common;

namespace GameServer
{
	public sealed class Session
	{
		/// <summary>global_define.HEAD_SERIALIZE_LENGTH: the protohead of four fixed32 fields.</summary>
		public const int HeadLength = 20;
		/// <summary>ClientAssistant's mMaxPackageLength: a longer body makes the client drop the link.</summary>
		public const int MaxBody = 1024 * 16;

		static readonly ConcurrentDictionary<Type, PropertyInfo> _msgidProps = new ConcurrentDictionary<Type, PropertyInfo>();

		readonly TcpClient _client;
		readonly NetworkStream _stream;
		readonly object _writeLock = new object();

		public readonly Server Server;
		/// <summary>True on the account server's port.</summary>
		public readonly bool IsAccountServer;
		/// <summary>The gateway's transaction id, sent in conn_tran_resp.</summary>
		public readonly uint TransId;
		/// <summary>The account logged in on the account server.</summary>
		public Account Account;
		/// <summary>The player logged in on the game server.</summary>
		public Player Player;
		/// <summary>A request come in and not yet answered: its bytes wait on the socket or are being read and handled.</summary>
		public bool Handling { get { try { return _handling || _client.Available > 0; } catch (ObjectDisposedException) { return false; } } }
		volatile bool _handling;
		public bool Closed { get; private set; }

		public GameState State { get { return Server.State; } }

		internal Session(Server server, TcpClient client, bool isAccountServer, uint transId)
		{
			Server = server;
			_client = client;
			_client.NoDelay = true;
			_stream = client.GetStream();
			IsAccountServer = isAccountServer;
			TransId = transId;
		}

		/// <summary>Sends one message under the header id its own msgid field carries (the reply's wire id).</summary>
		public void Send<T>(T msg)
		{
			var prop = _msgidProps.GetOrAdd(msg.GetType(), t => t.GetProperty("msgid"));
			Send(Convert.ToUInt32(prop.GetValue(msg)), msg);
		}

		public void Send<T>(uint msgId, T msg)
		{
			var body = new MemoryStream();
			Serializer.Serialize(body, msg);
			if (body.Length > MaxBody)
				Server.Log("reply " + msgId + " has a body of " + body.Length + " bytes, more than the client reads");
			var head = new MemoryStream();
			Serializer.Serialize(head, new protohead { msgid = msgId, msglen = (uint)body.Length, flag = 0, tranid = TransId });
			head.Write(body.GetBuffer(), 0, (int)body.Length);
			lock (_writeLock)
			{
				if (Closed)
					return;
				try
				{
					_stream.Write(head.GetBuffer(), 0, (int)head.Length);
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException)
				{
					Close();
				}
			}
		}

		public void Close()
		{
			lock (_writeLock)
			{
				if (Closed)
					return;
				Closed = true;
				_client.Close();
			}
		}

		public void CloseAfter(TimeSpan delay)
		{
			Task.Delay(delay).ContinueWith(_ => Close());
		}

		/// <summary>Reads frames until the peer closes: 20 header bytes, then msglen body bytes.</summary>
		internal async Task Run()
		{
			// as a reply: made under the state's lock, which the host holds while a frame runs
			lock (State)
				Send(new conn_tran_resp { transid = TransId });
			var head = new byte[HeadLength];
			try
			{
				while (await Readable() && await ReadExact(head))
				{
					var hdr = Serializer.Deserialize<protohead>(new MemoryStream(head));
					if (hdr.msglen > MaxBody)
						break;
					var body = new byte[hdr.msglen];
					if (!await ReadExact(body))
						break;
					Server.Dispatch(this, hdr.msgid, body);
					_handling = false;
				}
			}
			catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is ProtoException)
			{
			}
			Close();
		}

		/// <summary>Waits for a request's first bytes (or the end) without taking them, then marks the session handling.</summary>
		async Task<bool> Readable()
		{
			await _client.Client.ReceiveAsync(Memory<byte>.Empty, SocketFlags.None);
			_handling = _client.Available > 0;
			return true;
		}

		async Task<bool> ReadExact(byte[] buffer)
		{
			int read = 0;
			while (read < buffer.Length)
			{
				int n = await _stream.ReadAsync(buffer, read, buffer.Length - read);
				if (n <= 0)
					return false;
				read += n;
			}
			return true;
		}
	}
}
