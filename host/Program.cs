// The start: `dotnet run --project host [options]` boots the game against the server stand-in and reads commands from standard input.
using System;
using UnityEngine;

namespace GameHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var host = new GameHost();
			host.Boot(Settings.Parse(args));
			Console.WriteLine("ready: account server 127.0.0.1:" + host.Server.AccountPort + ", game server 127.0.0.1:" + host.Server.GamePort);
			for (string line; !host.Quit && !Engine.QuitRequested && (line = Console.ReadLine()) != null; )
			{
				Console.Write(host.Run(line));
				Console.Out.Flush();
			}
			host.Stop();
			return 0;
		}
	}
}
