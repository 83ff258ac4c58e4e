// Stand-in for the engine's part on a device: the scene setup and the player's hands (typed commands).
// Used by Program and by the tests.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Every Step and Run advances game time in 1/30 s frames.
	/// </summary>
	public const float FRAME = 1f / 30f;

	// 게임을 시작한다: 서버 주소, 씬 등록, 타이틀 씬
	public static void Start(string serverUrl)
	{
		DataManager.URL = serverUrl;
		// Trimming a trailing slash keeps exactly one slash before portrait.png whether or not the
		// server URL ends with one.
		GooglePlayGames.PlayGamesPlatform.portraitUrl = serverUrl.TrimEnd('/') + "/portrait.png";
		// Scene 0 is the title and scene 1 the game. Loading 0 builds the title scene; the game
		// scene is built only when it is loaded.
		Engine.RegisterScene(0, TitleScene.Build);
		Engine.RegisterScene(1, GameScene.Build);
		Engine.LoadScene(0);
	}

	public static void Wait(float seconds)
	{
		Engine.Run(seconds, FRAME);
	}

	// 명령 한 줄, quit이면 false
	public static bool Command(string line)
	{
		// Splits off the command word, and everything after it stays as one argument. A blank line
		// leaves no words and is skipped, keeping the loop going.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "wait": Wait(ParseFloat(rest)); break;
			case "click": Click(rest); break;
			case "type": Type(rest); break;
			// The key name is matched case-insensitively ("escape" works), pressed, and given one
			// frame to be seen.
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Engine.Step(FRAME); break;
			case "swipe": Swipe(rest); break;
			case "hold": Hold(ParseFloat(rest)); break;
			case "screen": Console.Write(Screen()); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return true;
	}

	static float ParseFloat(string s)
	{
		// The invariant culture makes "0.5" parse with a dot on any machine locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// click [path] Component.Method [arg]: 그 메서드에 연결된 버튼을 누른 것과 같다 (NGUI OnClick)
	public static void Click(string args)
	{
		// Component.Method 앞은 모두 경로 (공백이 들어갈 수 있다: "UI Root/...")
		string[] words = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The first word shaped like Name.Name is the target, and all words before it form the
		// path. For "UI Root/Popup ConfirmPopup.OnClickConfirm", i = 2 and the path is "UI
		// Root/Popup". If no word matches, i is -1 and the next indexing throws, which Program
		// prints as an error.
		int i = Array.FindIndex(words, w => System.Text.RegularExpressions.Regex.IsMatch(w, @"^\w+\.\w+$"));
		// When the target is the first word, there is no path and the component is searched
		// scene-wide.
		string path = i > 0 ? string.Join(" ", words, 0, i) : null;
		string[] target = words[i++].Split('.');
		string arg = i < words.Length ? string.Join(" ", words.Skip(i)) : null;

		Component component = FindComponent(path, target[0]);
		// Picks the first public method with that name whose parameter count matches: one when an
		// argument was typed, none otherwise.
		MethodInfo method = component.GetType().GetMethods().First(m => m.Name == target[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
		object[] parameters = arg == null ? new object[0] : new object[] { Convert(arg, method.GetParameters()[0].ParameterType) };
		method.Invoke(component, parameters);
		// One frame lets the clicked method's effects show before the next command.
		Engine.Step(FRAME);
	}

	// type Component.field text: UIInput에 입력
	public static void Type(string args)
	{
		// Only the first space splits, so the typed text may contain spaces; with no text the
		// field is cleared.
		string[] words = args.Split(' ', 2);
		string[] target = words[0].Split('.');
		Component component = FindComponent(null, target[0]);
		FieldInfo field = component.GetType().GetField(target[1]);
		if (field == null)
			throw new Exception("no field " + words[0]);
		// The named field must hold a UIInput; any other type fails this cast.
		UIInput input = (UIInput)field.GetValue(component);
		input.value = words.Length > 1 ? words[1] : string.Empty;
		Engine.Step(FRAME);
	}

	static Component FindComponent(string path, string typeName)
	{
		// Looks in the game's assembly first, then in the one holding the UI classes. The name
		// must match the type's full name.
		Type type = typeof(GameManager).Assembly.GetType(typeName) ?? typeof(UILabel).Assembly.GetType(typeName);
		if (type == null)
			throw new Exception("no component type " + typeName);
		Component c;
		if (path != null)
		{
			GameObject go = GameObject.Find(path);
			if (go == null)
				throw new Exception("no object at " + path);
			c = go.GetComponent(type);
		}
		else
		{
			// With no path, the first object of that type found is used.
			c = (Component)UnityEngine.Object.FindObjectOfType(type);
		}
		if (c == null)
			throw new Exception("no " + typeName + (path != null ? " at " + path : " in the scene"));
		return c;
	}

	static object Convert(string arg, Type type)
	{
		// Enum arguments match case-insensitively, and numbers parse with the invariant culture.
		if (type.IsEnum)
			return Enum.Parse(type, arg, true);
		if (type == typeof(string))
			return arg;
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	// 터치 스와이프: 화면 가운데에서 그 방향으로 빠르게 민다 (DeviceManager가 반대로 매핑하는 방향 그대로)
	public static void Swipe(string direction)
	{
		Vector2 step;
		switch (direction.ToLowerInvariant())
		{
			case "left": step = new Vector2(-40, 0); break;
			case "right": step = new Vector2(40, 0); break;
			case "up": step = new Vector2(0, 40); break;
			default: step = new Vector2(0, -40); break;
		}
		// Starts at screen centre and makes four 40-pixel moves, 160 pixels in all, one frame
		// each. A final empty frame clears the touches.
		Vector2 pos = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		Input.SetTouches(new Touch { position = pos, phase = TouchPhase.Began });
		Engine.Step(FRAME);
		for (int i = 0; i < 4; i++)
		{
			pos += step;
			Input.SetTouches(new Touch { position = pos, deltaPosition = step, phase = TouchPhase.Moved });
			Engine.Step(FRAME);
		}
		Input.SetTouches(new Touch { position = pos, phase = TouchPhase.Ended });
		Engine.Step(FRAME);
		Input.SetTouches();
		Engine.Step(FRAME);
	}

	// 길게 누르기: 마우스(데스크톱)와 터치(모바일) 모두
	public static void Hold(float seconds)
	{
		Vector2 pos = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
		// Mouse and touch are both held, so code reading either input sees the same long press.
		Input.mousePosition = pos;
		Input.SetMouseButton(0, true);
		Input.SetTouches(new Touch { position = pos, phase = TouchPhase.Began });
		Engine.Step(FRAME);
		// Stationary for the whole wait, then released with Ended and cleared.
		Input.SetTouches(new Touch { position = pos, phase = TouchPhase.Stationary });
		Wait(seconds);
		Input.SetMouseButton(0, false);
		Input.SetTouches(new Touch { position = pos, phase = TouchPhase.Ended });
		Engine.Step(FRAME);
		Input.SetTouches();
	}

	// 보이는 오브젝트들과 그 글자, 스프라이트, 진행바 (보일 것이 없는 가지는 생략)
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Engine.RootObjects())
			Print(sb, root.transform, 0);
		return sb.ToString();
	}

	/// <summary>
	/// Returns whether this object or any descendant has something to show. An object whose own
	/// active flag is off hides its whole subtree. Children are printed into their own buffer first
	/// and appended after this object's line, only when something below showed. An empty "Popup"
	/// holding a label with text "Hi" prints "Popup" and then an indented "Text: "Hi"", two spaces
	/// per level.
	/// </summary>
	static bool Print(StringBuilder sb, Transform t, int depth)
	{
		if (!t.gameObject.activeSelf)
			return false;
		StringBuilder own = new StringBuilder();
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text))
			own.Append(": \"").Append(label.text.Replace("\r", "").Replace("\n", "\\n")).Append('"');
		tk2dTextMesh mesh = t.GetComponent<tk2dTextMesh>();
		if (mesh != null && !string.IsNullOrEmpty(mesh.text))
			own.Append(": \"").Append(mesh.text).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			own.Append(" [").Append(sprite.spriteName).Append(']');
		UIProgressBar bar = t.GetComponent<UIProgressBar>();
		if (bar != null)
			own.Append(" (").Append(Mathf.RoundToInt(bar.value * 100)).Append("%)");
		StringBuilder children = new StringBuilder();
		bool any = own.Length > 0;
		foreach (Transform child in t)
			any |= Print(children, child, depth + 1);
		if (any)
			sb.Append(' ', depth * 2).Append(t.name).Append(own).Append('\n').Append(children);
		return any;
	}
}
