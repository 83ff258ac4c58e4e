// Stand-in for the Unity player on a device: starts the stand-in game server (unless a server URL is
// given), points the game at it, builds scene 0 and runs frames of 1/30 s game time. Typed commands,
// one a line, stand for the player's hands (see README).
using System;
using GameServerStandIn;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		GameServer server = null;
		if (string.IsNullOrEmpty(url))
		{
			server = GameServer.StartFromEnvironment(0);
			url = server.Url;
		}
		Player.Start(url);
		Console.WriteLine("Game started against the server at " + url + ". Commands: wait S, click [path] Component.Method [arg], type Component.field text, key Escape, swipe left/right/up/down, hold S, screen, quit");

		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			try
			{
				if (Player.Command(line) == false)
					break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (Engine.quitRequested)
			Console.WriteLine("The game quit.");
		if (server != null)
			server.Stop();
		return 0;
	}
}
