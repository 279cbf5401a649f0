// Stands in for the game's servers: the request-id -> handler table, filled by reflection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DataFormat;

namespace GameServer
{
	/// <summary>
	/// Marks a static method <c>void M(Session s, byte[] body)</c> as the handler of one request id. An
	/// area adds its own static class with such methods; nothing else needs editing. Sdk ids are
	/// answered on the account port, game ids on the game port.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RequestAttribute : Attribute
	{
		public readonly uint Id;
		public readonly bool Account;
		public RequestAttribute(BasicProtoBufGameMsg id) { Id = (uint)id; }
		public RequestAttribute(BasicProtoBufSdkMsg id) { Id = (uint)id; Account = true; }
	}

	public delegate void Handler(Session session, byte[] body);

	public static class Handlers
	{
		static Dictionary<uint, (Handler run, bool account)> _map;

		public static bool TryGet(uint id, bool account, out Handler handler)
		{
			if (_map == null)
				_map = Scan();
			handler = null;
			if (!_map.TryGetValue(id, out var e) || e.account != account)
				return false;
			handler = e.run;
			return true;
		}

		static Dictionary<uint, (Handler, bool)> Scan()
		{
			var map = new Dictionary<uint, (Handler, bool)>();
			foreach (var type in typeof(Handlers).Assembly.GetTypes())
				foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var a = m.GetCustomAttribute<RequestAttribute>();
					if (a == null)
						continue;
					if (map.ContainsKey(a.Id))
						throw new InvalidOperationException("two handlers for request " + a.Id + ": " + type.Name + "." + m.Name);
					map[a.Id] = ((Handler)Delegate.CreateDelegate(typeof(Handler), m), a.Account);
				}
			return map;
		}

		/// <summary>Reads a request body.</summary>
		public static T Parse<T>(byte[] body)
		{
			return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
		}
	}
}
