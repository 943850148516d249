// The game's start: a console program doing the Unity player's part. It builds a scene (Scene.cs),
// runs the frame loop at wall-clock pace and takes the player's input as typed commands, printing
// what the screen shows after each one. FarmHost is the same start for tests, in-process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: Host [--prefs FILE] [--scene farm|board] [--ads URL|off]";

	public static int Main(string[] args)
	{
		string prefs = "farm.prefs", scene = "farm", ads = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--ads") ads = args[i + 1];
			else { Console.Error.WriteLine(Usage); return 2; }
		}
		if (args.Length % 2 != 0 || (scene != "farm" && scene != "board")) { Console.Error.WriteLine(Usage); return 2; }
		using (FarmHost host = new FarmHost(prefs, scene, ads))
		{
			Console.WriteLine(host.Screen());
			string line;
			while (!host.Exited && (line = Console.ReadLine()) != null)
				if (line.Trim().Length > 0) Console.WriteLine(host.Do(line));
			host.Quit();
		}
		return 0;
	}
}

public class FarmHost : IDisposable
{
	readonly string scene;
	readonly AdServer server;
	readonly List<string> events = new List<string>();

	/// <summary>True once the game has ended: quit, Application.Quit, or it asked for another level (left the farm).</summary>
	public bool Exited { get; private set; }

	/// <summary>A fresh start of the game, as a new process: the engine and the game's statics are reset.
	/// ads: null starts the stand-in ad server on a free loopback port; "off" points at a port where nothing listens.</summary>
	public FarmHost(string prefsPath, string scene = "farm", string ads = null)
	{
		Engine.Reset();
		ResetStatics(typeof(MainCameraScript).Assembly);
		PlayerPrefs.FilePath = prefsPath;
		Engine.RealTime = true;
		this.scene = scene;
		string url;
		if (ads == null) { server = new AdServer(); server.Start(FreePort()); url = server.Url; }
		else url = ads == "off" ? "http://127.0.0.1:" + FreePort() : ads.TrimEnd('/');
		// The phone's side of CallWindowsPhone: it only reports what the game asked for.
		CallWindowsPhone.CallShare = () => events.Add("Share requested");
		CallWindowsPhone.CallShowVSer = () => events.Add("Quit prompt shown");
		if (scene == "board") Scene.BuildBoard(); else Scene.BuildFarm(url);
		Frames(15);
	}

	// A restart starts with fresh statics: each is set to its default, then the type initializer runs again.
	static void ResetStatics(Assembly a)
	{
		foreach (Type t in a.GetTypes())
		{
			if (t.ContainsGenericParameters || t.IsEnum) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			// Reflection will not run a type initializer twice; a direct call from IL does.
			DynamicMethod m = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = m.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			m.Invoke(null, null);
		}
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose() { if (server != null) server.Stop(); }

	/// <summary>Runs n frames (each FrameTime long, at wall-clock pace) unless the game has ended.</summary>
	public void Frames(int n)
	{
		for (int i = 0; i < n && !Exited; i++)
		{
			Engine.Frame();
			if (Application.isQuitting) { events.Add("Application.Quit"); Quit(); }
			else if (Application.RequestedLevel != null)
			{
				// No other scene is in this build, so leaving the farm ends the game as closing it does.
				events.Add("LoadLevel: " + Application.RequestedLevel + " (not in this build: the game is left)");
				Quit();
			}
		}
	}

	/// <summary>Leaves the game as the player closing it: OnApplicationQuit goes to every active object.</summary>
	public void Quit()
	{
		if (Exited) return;
		Exited = true;
		foreach (GameObject g in Engine.All)
			if (g.activeInHierarchy) g.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
		Unload();
	}

	// The scene goes as Unity unloads it: its objects are destroyed.
	static void Unload()
	{
		foreach (GameObject g in Engine.All)
			if (g != null && g.transform.parent == null) UnityEngine.Object.DestroyImmediate(g);
	}

	static string Clean(string name) { return name.Replace("(Clone)", ""); }

	// Active objects by their shown name, in scene order; "Name#k" is the k-th of several.
	List<GameObject> Named(string name)
	{
		return Engine.All.Where(g => g.activeInHierarchy && Clean(g.name) == name).ToList();
	}
	/// <summary>The active object a player's NAME means ("Soil", "Soil#2"), or null.</summary>
	public GameObject Find(string name)
	{
		int k = 1, h = name.LastIndexOf('#');
		if (h > 0 && int.TryParse(name.Substring(h + 1), out k)) name = name.Substring(0, h);
		List<GameObject> l = Named(name);
		return k >= 1 && k <= l.Count ? l[k - 1] : null;
	}
	string Label(GameObject g) { List<GameObject> l = Named(Clean(g.name)); return l.Count > 1 ? Clean(g.name) + "#" + (l.IndexOf(g) + 1) : Clean(g.name); }

	/// <summary>One command: tap NAME, drag NAME TARGET (TARGET: a name or world "x,y"), wait SECONDS,
	/// key escape|space, pinch IN|OUT, adclick, list, quit. Returns what the screen then shows.</summary>
	public string Do(string command)
	{
		string[] a = command.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return Screen();
		string err = null;
		GameObject g = null;
		if ((a[0] == "tap" || a[0] == "drag") && a.Length > 1 && (g = Find(a[1])) == null) err = "no active object named " + a[1];
		else if (Exited) err = "the game has ended";
		else switch (a[0] + "/" + a.Length)
		{
			case "tap/2":
				if (!Engine.Press(g)) err = a[1] + " cannot be tapped";
				Frames(1); Engine.Release(); Frames(2);
				break;
			case "drag/3":
				Vector3 to;
				GameObject t = a[2].Contains(",") ? null : Find(a[2]);
				string[] xy = a[2].Split(',');
				float x = 0, y = 0;
				if (t != null) to = t.transform.position;
				else if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) to = new Vector3(x, y, 0);
				else { err = "no active object named " + a[2]; break; }
				if (!Engine.Press(g)) { err = a[1] + " cannot be dragged"; Engine.Release(); break; }
				Frames(1);
				// The finger moves on the screen, from the object to where the target was seen when the drag began.
				Vector3 from = Input.mousePosition, end = Camera.main.WorldToScreenPoint(to);
				for (int i = 1; i <= 10; i++) { Engine.MoveMouse(Vector3.Lerp(from, end, i / 10f)); Frames(1); }
				Frames(2); Engine.Release(); Frames(2);
				break;
			case "wait/2":
				float s;
				if (!float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s) || s < 0) { err = "wait SECONDS"; break; }
				Frames((int)Math.Ceiling(s / Engine.FrameTime));
				break;
			case "key/2":
				if (a[1] == "escape") Engine.Key(KeyCode.Escape);
				else if (a[1] == "space") Engine.Key(KeyCode.Space);
				else { err = "key escape|space"; break; }
				Frames(2);
				break;
			case "pinch/2":
				// Two fingers move apart (OUT) or together (IN) around the screen's centre, 8 pixels a frame.
				int dir = a[1].ToUpperInvariant() == "OUT" ? 1 : a[1].ToUpperInvariant() == "IN" ? -1 : 0;
				if (dir == 0) { err = "pinch IN|OUT"; break; }
				Vector2 c = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
				for (int i = 1; i <= 6; i++)
				{
					float d = 100 + dir * 4 * i;
					TouchPhase ph = i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
					Engine.SetTouches(
						new Touch { fingerId = 0, position = c - new Vector2(d, 0), deltaPosition = new Vector2(-4 * dir, 0), phase = ph },
						new Touch { fingerId = 1, position = c + new Vector2(d, 0), deltaPosition = new Vector2(4 * dir, 0), phase = ph });
					Frames(1);
				}
				break;
			case "adclick/1":
				// The phone's ad banner was clicked: its side calls into the game.
				CallWindowsPhone.AdsClick();
				Frames(1);
				break;
			case "list/1":
				return List();
			case "quit/1":
				Quit();
				break;
			default:
				err = "commands: tap NAME, drag NAME TARGET|x,y, wait SECONDS, key escape|space, pinch IN|OUT, adclick, list, quit";
				break;
		}
		return (err != null ? "error: " + err + "\n" : "") + Screen();
	}

	// ---- What the screen shows
	static GameObject Get(string name) { return Engine.Find(name); }
	static string Text(GameObject g) { UILabel l = g == null ? null : g.GetComponent<UILabel>(); return l == null ? "" : l.text; }
	static string SpriteName(GameObject g)
	{
		if (g == null) return "";
		SpriteRenderer r = g.GetComponent<SpriteRenderer>();
		UI2DSprite u = g.GetComponent<UI2DSprite>();
		Sprite s = r != null ? r.sprite : u != null ? u.sprite2D : null;
		return s == null ? "" : s.name;
	}
	static bool OnMap(GameObject g) { return g != null && g.activeInHierarchy && g.transform.position.y > -40; }
	static readonly string[] Panels = { "Shop", "Warehouse", "GemPanel", "OrderBoard", "ChestPrompt" };
	// Seen on the screen: on the map, and not on a panel that has slid out.
	static bool Shown(GameObject g)
	{
		if (!OnMap(g)) return false;
		for (Transform t = g.transform; t != null; t = t.parent)
			if (t.parent != null && t.parent.name == "UI" && Array.IndexOf(Panels, t.name) >= 0 && State(t.gameObject, t.name == "Shop" ? "ShopState" : "mState") != 1) return false;
		return true;
	}
	static int State(GameObject g, string p) { Animator a = g == null ? null : g.GetComponent<Animator>(); return a == null ? 0 : a.GetInteger(p); }
	static bool Pressable(GameObject g)
	{
		Collider2D c2 = g.GetComponent<Collider2D>();
		Collider c3 = g.GetComponent<Collider>();
		return (c2 != null && c2.enabled) || (c3 != null && c3.enabled);
	}

	// What one object shows: goods with their counts, shop entries, orders, queue slots, labels.
	string Show(GameObject g)
	{
		ItemKhoScript k = g.GetComponent<ItemKhoScript>();
		if (k != null) return SpriteName(k.image) + " " + Text(k.soluong);
		ItemScript it = g.GetComponent<ItemScript>();
		if (it != null) return Label(g) + " " + Text(it.ten) + " " + Text(it.gia);
		DonHangScript d = g.GetComponent<DonHangScript>();
		if (d != null) return Label(g) + " " + Text(d.Coin) + " coins " + Text(d.Star) + " stars" + (d.Check.activeSelf ? " ready" : "");
		if (g.GetComponent<VatPhamScript>() != null)
		{
			TextMesh tm = g.GetComponentInChildren<TextMesh>();
			return Label(g) + (tm != null && tm.text != "" ? " " + tm.text : "");
		}
		ItemMayScript m = g.GetComponent<ItemMayScript>();
		if (m != null) return m.image.activeSelf ? "making " + SpriteName(m.image) : "idle";
		ItemMay1Script w = g.GetComponent<ItemMay1Script>();
		if (w != null) return w.image.activeSelf ? SpriteName(w.image) + " queued" : w.empty.activeSelf ? "free slot" : "locked slot";
		string text = Text(g);
		if (Pressable(g)) return "[" + Label(g) + (text != "" ? " " + text : "") + "]";
		return text;
	}
	bool Leaf(GameObject g)
	{
		return g.GetComponent<ItemKhoScript>() != null || g.GetComponent<ItemScript>() != null || g.GetComponent<DonHangScript>() != null
			|| g.GetComponent<VatPhamScript>() != null;
	}
	void Describe(GameObject g, List<string> r)
	{
		if (!g.activeInHierarchy) return;
		string s = Show(g);
		if (s != "") r.Add(s);
		if (Leaf(g)) return;
		foreach (Transform c in g.transform) Describe(c.gameObject, r);
	}
	string Panel(string title, GameObject g)
	{
		List<string> r = new List<string>();
		Describe(g, r);
		return title + ": " + string.Join(", ", r) + "\n";
	}

	/// <summary>What the screen shows now (also printed after each command).</summary>
	public string Screen()
	{
		StringBuilder b = new StringBuilder();
		foreach (string e in events) b.Append(e).Append('\n');
		events.Clear();
		if (scene == "board") return b + BoardGrid();
		if (Get("Bar") == null) return b.ToString();
		b.AppendFormat("Level {0} | Stars {1} | Coins {2} | Gems {3}\n", Text(Get("Bar/Level")), Text(Get("Bar/Stars")), Text(Get("Bar/Coins")), Text(Get("Bar/Gems")));
		foreach (string n in new[] { "Notice", "Success", "LevelUp" })
		{
			Animator an = Get(n).GetComponent<Animator>();
			if (an.GetBool("isRun")) b.Append(n).Append(": ").Append(Text(Get(n))).Append('\n');
		}
		GameObject arrow = Get("Arrow");
		if (arrow.activeInHierarchy) b.Append("Guide arrow at ").Append(Near(arrow.transform.position)).Append('\n');
		if (State(Get("Shop"), "ShopState") == 1) b.Append(Panel("Shop", Get("Shop")));
		if (State(Get("Warehouse"), "mState") == 1) b.Append(Panel("Warehouse", Get("Warehouse")));
		if (State(Get("GemPanel"), "mState") == 1) b.Append(Panel("Gem panel", Get("GemPanel")));
		if (State(Get("OrderBoard"), "mState") == 1) b.Append(Panel("Orders", Get("OrderBoard")));
		if (State(Get("ChestPrompt"), "mState") == 1) b.Append(Panel("Chest prompt", Get("ChestPrompt")));
		foreach (string n in new[] { "BoardSX", "BoardTH", "BoardAnimal", "DecoBoard" })
			if (OnMap(Get(n))) b.Append(Panel(n, Get(n)));
		int truck = State(Get("TruckBack"), "mState");
		if (truck == 1) b.Append("Truck: on its way back\n");
		else if (truck == 2) b.Append("Truck: back, tap TruckBack\n");
		else if (!Get("Truck").activeInHierarchy) b.Append("Truck: away\n");
		if (MainCameraScript.isMove) b.Append("Arrange mode\n");
		Camera cam = Camera.main;
		if (cam != null && (cam.orthographicSize != 5.5f || cam.transform.position.x != 0 || cam.transform.position.y != 0))
			b.AppendFormat(CultureInfo.InvariantCulture, "View at {0:0.##},{1:0.##}, size {2:0.##}\n", cam.transform.position.x, cam.transform.position.y, cam.orthographicSize);
		return b.ToString();
	}

	// The nearest pressable object to a world point (where the guide's arrow points).
	string Near(Vector3 p)
	{
		GameObject best = null;
		float bd = float.MaxValue;
		foreach (GameObject g in Engine.All)
		{
			if (!Pressable(g) || g.name == "Background" || !Shown(g)) continue;
			float d = ((Vector2)(g.transform.position - p)).magnitude;
			if (d < bd) { bd = d; best = g; }
		}
		return best == null ? "nothing" : Label(best);
	}

	// The state a tappable object shows on the map.
	static string Hint(GameObject g)
	{
		DatScript d = g.GetComponent<DatScript>();
		if (d != null) return d.Crop == null ? "empty" : SpriteName(d.Crop);
		AnimalScript a = g.GetComponent<AnimalScript>();
		if (a != null) return !a.ThongBao.activeSelf ? "producing" : a.ThongBao.GetComponent<AnimalTBScript>().SanPham.activeSelf ? "ready" : "hungry";
		if (g.GetComponent<CayLauNamScript>() != null || g.GetComponent<UI2DSprite>() != null) return SpriteName(g);
		List<string> ready = new List<string>();
		foreach (Transform c in g.transform)
			if (c.gameObject.activeSelf && c.name.EndsWith("Ready") && c.GetComponent<SpriteRenderer>() != null) ready.Add(c.name.Replace("Ready", " ready"));
		return string.Join(", ", ready);
	}

	/// <summary>What can be tapped: the active objects with a collider that the screen shows, with what they show.</summary>
	public string List()
	{
		StringBuilder b = new StringBuilder();
		foreach (GameObject g in Engine.All)
		{
			if (!Pressable(g) || !Shown(g)) continue;
			string s = Leaf(g) ? Show(g) : Label(g);
			string h = Hint(g);
			b.Append(s).Append(h != "" ? " (" + h + ")" : "").Append('\n');
		}
		return b.ToString();
	}

	// The test grid, top row first, as the camera sees it: a colour's initial, or '.' where it is hidden.
	static string BoardGrid()
	{
		StringBuilder b = new StringBuilder();
		if (Get("Board") == null) return "";
		BoardScript board = Get("Board").GetComponent<BoardScript>();
		for (int i = BoardScript.NumRow - 1; i >= 0 && board.Items.Count == BoardScript.NumRow * BoardScript.NumCol; i--)
		{
			for (int j = BoardScript.NumCol - 1; j >= 0; j--)
			{
				Item it = board.Items[i * BoardScript.NumCol + j];
				b.Append(it.ItemChild.activeSelf ? Scene.Colours[it.Type][0] : '.').Append(j > 0 ? " " : "\n");
			}
		}
		return b.ToString();
	}
}
