// The stand-in for the game's server: console start (`dotnet run --project stubs/GameServer -- PORT`).
using System;
using System.Threading;

namespace GameServerStandIn
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port;
			if (args.Length == 0 || !int.TryParse(args[0], out port))
				if (!int.TryParse(Environment.GetEnvironmentVariable("GAMESERVER_PORT"), out port)) port = 8642;
			GameServer server = GameServer.StartFromEnvironment(port);
			Console.WriteLine("[GameServer] listening on " + server.Url + " (data: " + server.DataPath + ")");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
