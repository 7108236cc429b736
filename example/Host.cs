// The example host: does Unity's part for the game's scripts on the engine stand-in. It builds each
// level's scene (Scenes.cs), runs the frame loop and takes input as typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host {
	/// <summary>
	/// Scripts that have had Start: Add is true only the first time, so each gets Start once, and
	/// because the set is never cleared, a script kept across a load is not started again.
	/// </summary>
	readonly HashSet<Component> started = new HashSet<Component>();
	public string level;

	public static void Main(string[] args) {
		// The first argument names the first level, garage when none is given; each input line is
		// then one command.
		Host host = new Host(args.Length > 0 ? args[0] : "garage");
		string line;
		while ((line = Console.ReadLine()) != null) host.Run(line);
	}

	public Host(string firstLevel) {
		// Invariant culture makes floats parse and print with a dot on any machine, so the same
		// lines give the same output.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		GameObject.live.Clear();
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Load(firstLevel);
	}

	// Builds the level's scene, keeping what was passed to DontDestroyOnLoad, then wakes it.
	void Load(string name) {
		Application.isLoadingLevel = false;
		level = name;
		// Unkept objects are dropped; RemoveAll keeps the order, so kept ones stay at the front
		// and Skip(kept) picks out just what the builder adds, which alone gets Awake.
		GameObject.live.RemoveAll(g => !g.keep);
		int kept = GameObject.live.Count;
		Action build;
		if (Scenes.builders.TryGetValue(name, out build)) build();
		else Console.WriteLine("level " + name + " has no scene here: empty");
		foreach (GameObject g in GameObject.live.Skip(kept).ToList())
			foreach (Component c in g.components.ToList()) Send(c, "Awake");
	}

	public void Frame() {
		// Example: timeScale 0.5 gives deltaTime 0.01; timeScale 0 stops time and skips
		// FixedUpdate, while Update, LateUpdate and OnGUI still run.
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.time += Time.deltaTime;
		// The pass with no message starts every enabled script not yet started, so each gets Start
		// before this frame's FixedUpdate.
		Each(null);
		if (Time.timeScale > 0) Each("FixedUpdate");
		Each("Update");
		Each("LateUpdate");
		GUI.matrix = Matrix4x4.identity;
		Each("OnGUI");
		// Keys, touches and the click last one frame; axes stay until set again.
		Input.keysDown.Clear();
		Input.frameTouches.Clear();
		GUI.click = null;
		// A load asked for during the frame happens only after the whole frame has run.
		if (Application.isLoadingLevel) {
			Console.WriteLine("level " + Application.loadedLevelName);
			Load(Application.loadedLevelName);
		}
	}

	// Sends the message to each enabled script of each active object, Start first where a script
	// has not had it yet (a null message sends only those).
	void Each(string message) {
		foreach (GameObject g in GameObject.live.ToList())
			foreach (Component c in g.components.ToList()) {
				MonoBehaviour b = c as MonoBehaviour;
				// Contains skips objects destroyed earlier in this pass, which the snapshot still
				// lists; a disabled script or inactive object gets neither Start nor the message.
				if (b == null || !b.enabled || !g.activeSelf || !GameObject.live.Contains(g)) continue;
				if (started.Add(b)) Send(b, "Start");
				if (message != null) Send(b, message);
			}
	}

	/// <summary>
	/// Only an exception thrown inside the called message is caught and printed, so one failing
	/// script does not stop the others.
	/// </summary>
	static void Send(Component c, string message, params object[] args) {
		try {
			c.Call(message, args);
		} catch (TargetInvocationException e) {
			Console.WriteLine(c.GetType().Name + "." + message + " failed: " + e.InnerException.Message);
		}
	}

	public static GameObject Find(string name) {
		GameObject g = GameObject.live.FirstOrDefault(o => o.name == name);
		if (g == null) throw new ArgumentException("no object " + name);
		return g;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Run(string line) {
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
			case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
			case "pref": Pref(w[1], string.Join(" ", w.Skip(2))); break;
			case "load":
				int index;
				// load 4 goes through LoadLevel(int), which also sets loadedLevel; the level is
				// then built at once instead of after a frame.
				if (int.TryParse(w[1], out index)) Application.LoadLevel(index); else Application.LoadLevel(w[1]);
				Load(Application.loadedLevelName);
				break;
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); break;
			case "touch":
				Input.frameTouches.Add(new Touch { position = new Vector2(F(w[1]), F(w[2])), phase = w.Length > 3 ? Enum.Parse<TouchPhase>(w[3]) : TouchPhase.Began });
				break;
			case "click": GUI.click = new Vector2(F(w[1]), F(w[2])); break;
			case "axis": Input.axes[w[1]] = F(w[2]); break;
			case "set": Set(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
			case "hit":
				// hit car1 12 0 0 5 sends OnCollisionEnter to car1's components with
				// relativeVelocity (0, 0, 12) and one contact at (0, 0, 5).
				Collision hit = new Collision { relativeVelocity = new Vector3(0, 0, F(w[2])), contacts = new[] { new ContactPoint { point = new Vector3(F(w[3]), F(w[4]), F(w[5])) } } };
				SendAll(Find(w[1]), "OnCollisionEnter", hit);
				break;
			case "trigger":
				if (!new[] { "enter", "stay", "exit" }.Contains(w[3])) throw new ArgumentException("enter, stay or exit, not " + w[3]);
				// trigger car0 waterTile enter sends OnTriggerEnter to car0's components with
				// waterTile's Collider, or null where it has none.
				SendAll(Find(w[1]), "OnTrigger" + char.ToUpper(w[3][0]) + w[3].Substring(1), Find(w[2]).GetComponent<Collider>());
				break;
			case "frame":
				for (int n = w.Length > 1 ? int.Parse(w[1]) : 1; n > 0; n--) Frame();
				break;
			case "show": Show(Find(w[1])); break;
			case "status":
				Console.WriteLine("level " + level + ", time " + Time.time + ", timeScale " + Time.timeScale + ", platform " + Application.platform + ", screen " + Screen.width + "x" + Screen.height);
				break;
			default: Console.WriteLine("unknown command " + w[0]); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is OverflowException) {
			Console.WriteLine("wrong line '" + line + "': " + e.Message);
		}
	}

	static void SendAll(GameObject g, string message, object arg) {
		foreach (Component c in g.components.ToList()) Send(c, message, arg);
	}

	// Prints the saved value, or saves an int, or a string when quoted or not a number.
	static void Pref(string key, string value) {
		int number;
		// Example: pref money 500 saves the int 500 and pref money "500" the string 500; with no
		// value the key is printed, and a string saved empty shows as 0.
		if (value == string.Empty) {
			string text = PlayerPrefs.GetString(key);
			Console.WriteLine(key + " = " + (!PlayerPrefs.HasKey(key) ? "none" : text != string.Empty ? "\"" + text + "\"" : PlayerPrefs.GetInt(key).ToString()));
		} else if (!value.StartsWith("\"") && int.TryParse(value, out number)) PlayerPrefs.SetInt(key, number);
		else PlayerPrefs.SetString(key, value.Trim('"'));
	}

	// Sets a public field or property of the first of the object's components that has it.
	static void Set(GameObject g, string member, string[] values) {
		// Components are tried in order, Transform first, so set car0 position 1 2 3 moves the
		// object; a read-only property is passed over for later components.
		foreach (Component c in g.components) {
			FieldInfo field = c.GetType().GetField(member);
			PropertyInfo property = field == null ? c.GetType().GetProperty(member) : null;
			Type type = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
			if (type == null) continue;
			// A Vector3 takes three numbers, a string joins the remaining words, and other types
			// such as int, float or bool convert from the first word.
			object value = type == typeof(Vector3) ? new Vector3(F(values[0]), F(values[1]), F(values[2]))
				: type == typeof(string) ? string.Join(" ", values)
				: Convert.ChangeType(values[0], type, CultureInfo.InvariantCulture);
			if (field != null) field.SetValue(c, value); else property.SetValue(c, value);
			return;
		}
		throw new ArgumentException("no member " + member + " on " + g.name);
	}

	static void Show(GameObject g) {
		Console.WriteLine(g.name + (g.activeSelf ? " active" : " inactive") + " at " + g.transform.position);
		foreach (Component c in g.components) {
			// IsSubclassOf is strict, so members declared on Component itself, such as transform,
			// are left out, while Behaviour's enabled is listed.
			IEnumerable<MemberInfo> members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => (m is FieldInfo || m is PropertyInfo) && m.DeclaringType.IsSubclassOf(typeof(Component)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members.Select(m =>
				m.Name + " " + Text(m is FieldInfo ? ((FieldInfo)m).GetValue(c) : ((PropertyInfo)m).GetValue(c)))));
		}
	}

	static string Text(object value) {
		if (value == null) return "null";
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
		return value.ToString();
	}
}
