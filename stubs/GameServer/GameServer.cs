// The stand-in for the game's server: the POST forms WWWManager sends (values made with Encryption.EncryptIt("M" + value)),
// answered with JSON whose values are Encryption.EncryptIt(value). Users kept by UserID in memory and in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace GameServerStandIn
{
	public class GameServer
	{
		// Settings (the console start reads them from GAMESERVER_* environment variables)
		public string Version { get; set; } = "1.0.0";
		public bool ServerDown { get; set; }
		public string DownDescription { get; set; } = "";
		public int NewUserGift { get; set; }
		public string ChangeUrl { get; set; } = "http://127.0.0.1/";
		public string IAPKey { get; set; } = "";

		public string Url { get; private set; }
		public int Port { get; private set; }
		public string DataPath { get; private set; }
		/// <summary>PurchaseLog, AssetLog, ADLog, SendContact, ConsumeGift: the decrypted form (with "Mode"). Lock it to read.</summary>
		public List<Dictionary<string, string>> Logs { get; } = new List<Dictionary<string, string>>();

		internal class StoreItemRow { public string UserID { get; set; } public int No { get; set; } public string ItemBuffType { get; set; } public string FinishDate { get; set; } }
		internal class Store
		{
			public Dictionary<string, Dictionary<string, string>> Users { get; set; } = new Dictionary<string, Dictionary<string, string>>();
			public List<StoreItemRow> StoreItems { get; set; } = new List<StoreItemRow>();
			public int LastStoreItemNo { get; set; }
		}

		static readonly string[] RowFields = { "UserID", "UserGID", "UserName", "UserPortrait", "CurrentStage", "MaxClearStage", "Gold", "Heart",
			"Jewel", "HeartRegenDate", "SlotDataNo", "SlotData", "CharDataNo", "CharData", "SkillLevelData", "StatLevelData", "PvPDataNo",
			"PvP3Data", "PvP5Data", "PvP8Data", "CharInventoryData", "GameInventoryData", "ExpandInventoryRow", "LastLoginDate", "LastPvPDate",
			"Gift", "Reviewed" };
		static readonly string[] TextFields = { "SlotData", "CharData", "SkillLevelData", "StatLevelData", "PvP3Data", "PvP5Data", "PvP8Data",
			"CharInventoryData", "GameInventoryData" };
		static readonly string[] LogModes = { "PurchaseLog", "AssetLog", "ADLog", "SendContact", "ConsumeGift" };
		static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		static readonly byte[] Portrait = BlankPng(96, 96);

		Store store = new Store();
		HttpListener listener;
		Thread thread;

		/// <summary>Starts on 127.0.0.1:port (0 = a free port); dataPath null = GAMESERVER_DATA or "gameserver-data.json".</summary>
		public static GameServer Start(int port = 0, string dataPath = null)
		{
			return new GameServer().Begin(port, dataPath);
		}

		/// <summary>Start with the settings from the GAMESERVER_* environment variables.</summary>
		public static GameServer StartFromEnvironment(int port = 0)
		{
			Func<string, string> env = Environment.GetEnvironmentVariable;
			int gift;
			GameServer server = new GameServer {
				Version = env("GAMESERVER_VERSION") ?? "1.0.0",
				ServerDown = env("GAMESERVER_DOWN") == "1",
				DownDescription = env("GAMESERVER_DOWN_DESCRIPTION") ?? "",
				NewUserGift = int.TryParse(env("GAMESERVER_GIFT"), out gift) ? gift : 0,
				ChangeUrl = env("GAMESERVER_CHANGE_URL") ?? "http://127.0.0.1/",
				IAPKey = env("GAMESERVER_IAPKEY") ?? "",
			};
			return server.Begin(port, null);
		}

		GameServer Begin(int port, string dataPath)
		{
			DataPath = dataPath ?? Environment.GetEnvironmentVariable("GAMESERVER_DATA") ?? "gameserver-data.json";
			Load();
			Listen(port);
			return this;
		}

		public void Stop()
		{
			try { listener.Close(); } catch (ObjectDisposedException) { }
			if (thread != Thread.CurrentThread) thread.Join(2000);
		}

		/// <summary>A copy of the stored row of that user, or null.</summary>
		public Dictionary<string, string> GetUser(string userID)
		{
			lock (store) return store.Users.TryGetValue(userID, out var row) ? new Dictionary<string, string>(row) : null;
		}

		void Listen(int port)
		{
			for (int tries = 0; ; tries++) {
				int p = port;
				if (p == 0) { TcpListener t = new TcpListener(IPAddress.Loopback, 0); t.Start(); p = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop(); }
				listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
				try { listener.Start(); Port = p; break; }
				catch (HttpListenerException) { listener.Close(); if (port != 0 || tries >= 5) throw; }
			}
			Url = "http://127.0.0.1:" + Port + "/";
			thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		void Loop()
		{
			while (true) {
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); } catch (Exception) { return; } // stopped
				try { Handle(ctx); }
				catch (Exception e) { Console.WriteLine("[GameServer] error: " + e.Message); Reply(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
			}
		}

		void Handle(HttpListenerContext ctx)
		{
			HttpListenerRequest req = ctx.Request;
			if (req.HttpMethod == "GET") {
				if (req.Url.AbsolutePath.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) Reply(ctx, 200, "image/png", Portrait);
				else Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				return;
			}
			Dictionary<string, string> form = new Dictionary<string, string>();
			try {
				string body;
				using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
				foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
					int eq = pair.IndexOf('=');
					string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
					string value = Encryption.DecryptIt(WebUtility.UrlDecode(eq < 0 ? "" : pair.Substring(eq + 1)));
					form[key] = value.StartsWith('M') ? value.Substring(1) : value;
				}
			} catch (Exception e) {
				Reply(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("bad form: " + e.Message));
				return;
			}
			object answer;
			lock (store) answer = Answer(form);
			if (answer == null) Reply(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("unknown mode"));
			else Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer, JsonOptions)));
		}

		static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
		{
			try {
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = body.Length;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			} catch (Exception) { } // the client went away
		}

		static string E(string value) { return Encryption.EncryptIt(value ?? ""); }
		static string F(Dictionary<string, string> form, string key, string def = "") { return form.TryGetValue(key, out var v) ? v : def; }
		static Dictionary<string, string> Result(string result) { return new Dictionary<string, string> { { "Result", E(result) } }; }

		object Answer(Dictionary<string, string> form)
		{
			string mode = F(form, "Mode");
			string userID = F(form, "UserID");
			store.Users.TryGetValue(userID, out var user);
			switch (mode) {
			case "GetServerInfo":
				return new Dictionary<string, string> { { "ServerInfo", E(ServerDown ? "SERVERDOWN" : "OK") }, { "Description", E(ServerDown ? DownDescription : "") } };
			case "GetVersion":
				return new Dictionary<string, string> { { "Version", E(Version) }, { "IAPKey", E(IAPKey) }, { "CHANGE_URL", E(ChangeUrl) } };
			case "LoadData":
				if (user == null) user = NewUser(form);
				foreach (string k in new[] { "UserGID", "UserName", "UserPortrait", "LastLoginDate" })
					if (form.ContainsKey(k)) user[k] = form[k];
				Save();
				return new[] { RowAnswer(user) };
			case "SaveData":
				if (user == null) user = NewUser(form);
				foreach (var kv in form) if (kv.Key != "Mode") user[kv.Key] = kv.Value;
				Save();
				return Result("OK");
			case "FindOpponent": {
				string powerField = F(form, "PvPMode") == "PVP3" ? "PvP3Power" : F(form, "PvPMode") == "PVP5" ? "PvP5Power" : "PvP8Power";
				double power = Number(F(form, "BattlePower"));
				var opponent = store.Users.Values.Where(u => F(u, "UserID") != userID)
					.OrderBy(u => Math.Abs(Number(F(u, powerField)) - power)).FirstOrDefault();
				return opponent == null ? new Dictionary<string, string>[0] : new[] { RowAnswer(opponent) };
			}
			case "AddStoreItem": {
				StoreItemRow item = new StoreItemRow { UserID = userID, No = ++store.LastStoreItemNo, ItemBuffType = F(form, "ItemBuffType"), FinishDate = F(form, "FinishDate") };
				store.StoreItems.Add(item);
				Save();
				return new Dictionary<string, string> { { "No", E(item.No.ToString()) } };
			}
			case "UpdateStoreItem":
			case "DeleteStoreItem": {
				StoreItemRow item = store.StoreItems.Find(i => i.No.ToString() == F(form, "ItemNo"));
				if (item == null) return Result("NOTFOUND");
				if (mode == "UpdateStoreItem") item.FinishDate = F(form, "FinishDate");
				else store.StoreItems.Remove(item);
				Save();
				return Result("OK");
			}
			}
			if (!LogModes.Contains(mode)) return null;
			lock (Logs) Logs.Add(new Dictionary<string, string>(form));
			Console.WriteLine("[GameServer] " + mode + ": " + string.Join(", ", form.Where(kv => kv.Key != "Mode").Select(kv => kv.Key + "=" + kv.Value)));
			if (mode == "ConsumeGift" && user != null) { user["Gift"] = "0"; Save(); }
			return Result("OK");
		}

		static double Number(string s)
		{
			double d;
			return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		Dictionary<string, string> NewUser(Dictionary<string, string> form)
		{
			Dictionary<string, string> row = new Dictionary<string, string>();
			foreach (string k in RowFields) row[k] = TextFields.Contains(k) ? "" : "0";
			foreach (string k in new[] { "UserID", "UserGID", "UserName", "UserPortrait", "LastLoginDate", "LastPvPDate" }) row[k] = F(form, k);
			row["CurrentStage"] = "1";
			row["Gold"] = F(form, "InitGold", "0");
			row["Jewel"] = F(form, "InitJewel", "0");
			row["HeartRegenDate"] = F(form, "LastLoginDate");
			row["Gift"] = NewUserGift.ToString();
			row["PvP3Power"] = row["PvP5Power"] = row["PvP8Power"] = "0";
			store.Users[row["UserID"]] = row;
			return row;
		}

		Dictionary<string, string> RowAnswer(Dictionary<string, string> user)
		{
			Dictionary<string, string> answer = new Dictionary<string, string>();
			foreach (string k in RowFields) answer[k] = E(F(user, k));
			var items = store.StoreItems.Where(i => i.UserID == F(user, "UserID"))
				.Select(i => new Dictionary<string, object> { { "No", i.No }, { "ItemBuffType", i.ItemBuffType }, { "FinishDate", i.FinishDate } }).ToList();
			answer["StoreItemData"] = E(items.Count == 0 ? "null" : JsonSerializer.Serialize(items, JsonOptions));
			return answer;
		}

		void Load()
		{
			if (File.Exists(DataPath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(DataPath)) ?? new Store();
		}

		void Save()
		{
			string tmp = DataPath + ".tmp";
			File.WriteAllText(tmp, JsonSerializer.Serialize(store, new JsonSerializerOptions(JsonOptions) { WriteIndented = true }));
			File.Move(tmp, DataPath, true);
		}

		// A blank (transparent) RGBA PNG: signature, IHDR, zlib-compressed rows in IDAT, IEND.
		static byte[] BlankPng(int width, int height)
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] ihdr = new byte[13];
			BE(ihdr, 0, (uint)width); BE(ihdr, 4, (uint)height);
			ihdr[8] = 8; ihdr[9] = 6; // 8 bits, RGBA
			Chunk(png, "IHDR", ihdr);
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(new byte[height * (1 + width * 4)]); // filter 0, zero pixels
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BE(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BE(head, 0, (uint)data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in head.Skip(4).Concat(data)) {
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BE(tail, 0, ~crc);
			s.Write(head); s.Write(data); s.Write(tail);
		}
	}
}
