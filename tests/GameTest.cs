using System;
using System.IO;
using System.Reflection;
using GameServerStandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own stand-in game server and PlayerPrefs file; StartGame starts the game as
/// the host does, with the engine and the game's static state as at launch.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly GameServer server;
	readonly string dir;

	protected GameTest()
	{
		dir = Path.Combine(Path.GetTempPath(), "rpg-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(dir, "prefs.json"));
		server = GameServer.Start(0, Path.Combine(dir, "server.json"));
	}

	protected void StartGame()
	{
		Engine.Reset();
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType))
					f.SetValue(null, null);
		}
		typeof(Singleton<DataManager>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		DataManager.language = SystemLanguage.Unknown;
		GooglePlayGames.PlayGamesPlatform.ResetStandIn();
		Player.Start(server.Url);
	}

	// 타이틀에서 게임 씬까지
	protected void StartToGameScene()
	{
		StartGame();
		Player.Wait(10);
		Assert.Equal(1, Engine.loadedScene);
	}

	public virtual void Dispose()
	{
		server.Stop();
		try { Directory.Delete(dir, true); } catch (IOException) { }
	}
}
