// Stand-in for the game's server (not the real server): answers on 127.0.0.1 the requests the game's code makes
// (getdata.php, setdata.php, getBankUrl.php, the main file, the asset name list, the connectivity check).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class GameServer {
	static string resources;	// the repo's src/Resources folder (data files)
	static string dataPath;		// players' records: {"next_id": n, "players": {user_id: record}, "reward_days": {user_id: "yyyy-MM-dd"}}
	static JsonObject store;
	static readonly string[] idTypes = { "did", "gplus", "facebook" };	// in the order an upload is filed by
	static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public static void Main(string[] args) {
		string env = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		int port = args.Length > 0 ? int.Parse(args[0]) : string.IsNullOrEmpty(env) ? 5080 : int.Parse(env);
		Serve(Start(port));
	}

	/// Loads the records and starts listening; Serve answers until the listener is stopped.
	public static HttpListener Start(int port) {
		resources = Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? FindResources();
		dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_SERVER_DATA") ?? "server-data.json");
		store = File.Exists(dataPath) ? JsonNode.Parse(File.ReadAllText(dataPath)).AsObject()
			: new JsonObject { ["next_id"] = 1, ["players"] = new JsonObject(), ["reward_days"] = new JsonObject() };
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ (data files " + resources + ", records " + dataPath + ")");
		return listener;
	}

	public static void Serve(HttpListener listener) {
		while (listener.IsListening) {
			HttpListenerContext ctx;
			try {
				ctx = listener.GetContext();
			} catch (Exception) {
				return;	// stopped
			}
			int status;
			string body;
			try {
				(status, body) = Answer(ctx.Request);
			} catch (Exception e) {
				(status, body) = (500, e.Message);
			}
			Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " -> " + status);
			try {
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = "text/plain; charset=utf-8";
				ctx.Response.ContentLength64 = bytes.Length;
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			} catch (Exception) {
			}
		}
	}

	static (int, string) Answer(HttpListenerRequest request) {
		switch (request.Url.AbsolutePath) {
		case "/getdata.php":
			return GetData(request.QueryString["type"], request.QueryString["value"]);
		case "/setdata.php":
			return SetData(ReadForm(request));
		case "/getBankUrl.php":
			return (200, (string)JsonNode.Parse(ReadResource("JSONFile/AssetBundle/asset_bundel_main_file"))["store_json"]["bank"]["url"]);
		case "/assets/JsonFiles/MainFile/asset_bundel_main_file.txt":
			return (200, ReadResource("JSONFile/AssetBundle/asset_bundel_main_file"));
		case "/assets/JsonFiles/MainFile/AssetBundleItemsNameList.txt":
			return (200, ReadResource("JSONFile/AssetBundle/Test_asset_bundel_main_file"));
		}
		if (request.Url.AbsolutePath.StartsWith("/assets/"))
			return (404, "no such file here (this stand-in holds no asset bundles)");
		return (200, "ok");	// the connectivity check and any other ping
	}

	/// The player's record; a new player gets the bundled PlayerServerData under a new user_id. The ad
	/// settings and the daily reward come from the bundled file; the reward is due once a day.
	static (int, string) GetData(string type, string value) {
		if (!idTypes.Contains(type) || string.IsNullOrEmpty(value))
			return (400, "type must be did, gplus or facebook, with a value");
		JsonObject template = Template();
		string id = FindPlayer(type, value);
		if (id == null) {
			id = NewId();
			template[type] = value;
			Players()[id] = template.DeepClone();
		}
		JsonObject answer = Players()[id].DeepClone().AsObject();
		answer["user_id"] = id;
		answer["ad_data"] = template["ad_data"].DeepClone();
		JsonNode reward = template["daily_reward"].DeepClone();
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		reward["status"] = (string)store["reward_days"][id] != today;
		store["reward_days"][id] = today;
		answer["daily_reward"] = reward;
		Save();
		return (200, answer.ToJsonString(plain));
	}

	/// ServerDataManager posts the JSON cut in two halves "data"/"data2", each XOR 55 then Base64, with
	/// version 2; the other uploaders post the plain JSON as "data". It is filed under the player whose
	/// user_id, device id, gplus or facebook id it names, tried in that order.
	static (int, string) SetData(Dictionary<string, string> form) {
		string data;
		if (!form.TryGetValue("data", out data))
			return (400, "no data");
		if (form.GetValueOrDefault("version") == "2")
			data = Decode(data) + Decode(form.GetValueOrDefault("data2", ""));
		JsonObject record;
		try {
			record = JsonNode.Parse(data).AsObject();
		} catch (Exception) {
			return (400, "data is not a JSON object");
		}
		string id = Str(record["user_id"]);
		if (string.IsNullOrEmpty(id) || !Players().ContainsKey(id))
			id = null;
		foreach (string type in idTypes) {
			string value = Str(record[type]);
			if (id == null && !string.IsNullOrEmpty(value))
				id = FindPlayer(type, value);
		}
		if (id == null) {
			if (idTypes.All(type => string.IsNullOrEmpty(Str(record[type]))))
				return (400, "data names no player id");
			id = NewId();
		} else {
			foreach (string type in idTypes)
				if (string.IsNullOrEmpty(Str(record[type])) && Players()[id][type] != null)
					record[type] = Players()[id][type].DeepClone();
		}
		record["user_id"] = id;
		Players()[id] = record;
		Save();
		return (200, "{\"status\":true,\"user_id\":\"" + id + "\"}");
	}

	static string Decode(string half) {
		byte[] bytes = Convert.FromBase64String(half.Replace(' ', '+'));
		for (int i = 0; i < bytes.Length; i++)
			bytes[i] = (byte)(bytes[i] ^ 55);
		return Encoding.ASCII.GetString(bytes);
	}

	static Dictionary<string, string> ReadForm(HttpListenerRequest request) {
		Dictionary<string, string> form = new Dictionary<string, string>();
		string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
			int eq = pair.IndexOf('=');
			form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return form;
	}

	static JsonObject Players() {
		return store["players"].AsObject();
	}

	static string FindPlayer(string type, string value) {
		foreach (KeyValuePair<string, JsonNode> player in Players())
			if (Str(player.Value[type]) == value)
				return player.Key;
		return null;
	}

	static string NewId() {
		int id = (int)store["next_id"];
		store["next_id"] = id + 1;
		return id.ToString();
	}

	static string Str(JsonNode node) {
		return node == null ? null : node.ToString();
	}

	static void Save() {
		Directory.CreateDirectory(Path.GetDirectoryName(dataPath));
		File.WriteAllText(dataPath + ".tmp", store.ToJsonString(plain));
		File.Move(dataPath + ".tmp", dataPath, true);
	}

	static JsonObject Template() {
		return JsonNode.Parse(ReadResource("JSONFile/PlayerData/PlayerServerData")).AsObject();
	}

	/// As Resources.Load does: the data file of that path, any extension.
	static string ReadResource(string path) {
		string dir = Path.Combine(resources, Path.GetDirectoryName(path));
		return File.ReadAllText(Directory.GetFiles(dir, Path.GetFileName(path) + ".*").First());
	}

	static string FindResources() {
		string projectDir = typeof(GameServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory, projectDir })
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, "src", "Resources")))
					return Path.Combine(dir.FullName, "src", "Resources");
		throw new DirectoryNotFoundException("src/Resources not found; set GAME_RESOURCES");
	}
}
