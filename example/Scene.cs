// The host's part that the Unity scene and player would do: builds the scene (UI Root with
// Game_Main and World_Rank, GameMgr with its popup prefabs, the scripts' objects with their public
// fields wired, the list managers with their draggables and row prefabs, the dance area and the
// TnkAd handlers) and carries out the start's typed commands.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Built once by Build and then used as the command interpreter. Node resolves paths from Root,
/// Command handles one line and advances a frame, and Show prints the active part of the tree.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Set by Build. Node and Show resolve every path from here, so both need Build to have run
	/// first.
	/// </summary>
	public static GameObject Root;

	public static void Build()
	{
		// Reset comes before any object is created below, so it never clears what this Build
		// makes.
		Engine.Reset();
		// add creates each script object inactive and records it. All of them are activated
		// together at the end, so their wake-up code, such as GameMgr.Awake, runs only after every
		// field below is wired.
		var waking = new System.Collections.Generic.List<GameObject>();
		Func<Type, string, Component> add = (type, name) =>
		{
			var go = new GameObject(name);
			go.SetActive(false);
			waking.Add(go);
			return go.AddComponent(type);
		};

		Root = new GameObject("UI Root");
		// Both lookups are used without a null check, so Build relies on UI Root already holding
		// Game_Main and World_Rank.
		var main = Root.transform.Find("Game_Main");
		var rank = Root.transform.Find("World_Rank");
		// Only the top level of Game_Main stays visible at start. The sub-screens and the whole
		// World_Rank tree are opened later by the scripts.
		Hide(main, "Game_Start", "Game_Info", "Game_Help", "Free_Popup", "Video_Popup");
		Hide(rank, "Rank_Month", "Rank_Fame", "Rank_Star", "Rank_Popup1", "Rank_Popup2", "Rank_Popup3", "Rank_Report", "Rank_Question", "Rank_Help", "Rank_Help_Popup", "Comu_All_List", "Comu_Contents");
		rank.gameObject.SetActive(false);

		var mgr = (GameMgr)add(typeof(GameMgr), "GameMgr");
		mgr.PrefabRoot = Root;
		mgr.Popup_Prefeb = Popup(typeof(Popup_Scr));
		mgr.Toast_Prefeb = Popup(typeof(Popup_Toast_Scr));
		// GetField is case-sensitive, so each selfField string must match that script's field
		// exactly; Popup_Pic_Choice_Scr uses PopupPrefeb, while Popup_Pic_Load_Scr uses
		// popup_prefeb.
		mgr.Pic_Choice_Prefeb = Prefab("Popup_Pic_Choice", typeof(Popup_Pic_Choice_Scr), "PopupPrefeb");
		mgr.Picture_Prefeb = Prefab("Popup_Picture", typeof(Popup_Pic_Load_Scr), "popup_prefeb");
		// Progress_Bar and Background carry no script. GameMgr only clones and destroys them.
		mgr.Progress_Prefeb = Engine.MakePrefab(new GameObject("Progress_Bar"));
		mgr.Background_Prefeb = Engine.MakePrefab(new GameObject("Background"));

		var gameMain = (GameMain_Scr)add(typeof(GameMain_Scr), "GameMain_Scr");
		gameMain.PrefabRoot = Root;
		gameMain.PrefabMain = main.gameObject;
		Clips(gameMain);

		var gamePlay = (GamePlay_Scr)add(typeof(GamePlay_Scr), "GamePlay_Scr");
		gamePlay.PrefabPlay = main.Find("Game_Start").gameObject;
		// Builds child objects named Play_Sound0 to Play_Sound12 and Effect_Sound0 to
		// Effect_Sound6 under the script's object.
		gamePlay.Game_Play_Sound = Sources(gamePlay, "Play_Sound", 13);
		gamePlay.Game_Effect_Sound = Sources(gamePlay, "Effect_Sound", 7);
		Clips(gamePlay);
		// Command's press and release find this OnTouchEvent through FindObjectOfType and send it
		// OnPress.
		main.Find("Game_Start").Find("Game_Play").Find("Touch_Area").gameObject.AddComponent<OnTouchEvent>();

		((GameHttpResult_Scr)add(typeof(GameHttpResult_Scr), "GameHttpResult_Scr")).PrefabRoot = Root;
		var world = (WorldRank_Scr)add(typeof(WorldRank_Scr), "WorldRank_Scr");
		world.PrefabRank = rank.gameObject;
		// The amount input in Rank_Popup3 gets its label wired, and a change of its value is
		// routed by name to WorldRank_Scr.Star_Save_Load_Change.
		var amount = rank.Find("Rank_Popup3").Find("input").GetComponent<UIInput>();
		amount.label = amount.transform.Find("label").GetComponent<UILabel>();
		amount.onChange.Add(new EventDelegate(world, "Star_Save_Load_Change"));

		// Each entry is Screen/Name. For Rank_Month/Rank this builds a Rank_Row prefab with a
		// Rank_Contents whose Rank_Prefeb field is the row itself, a Rank_UIDraggable under
		// Rank_Month/Rank_Scr_Mgr holding that row, and a Rank_Manager whose Rank_UIDraggable
		// field points to the draggable.
		foreach (var list in new[] { "Rank_Month/Rank", "Rank_Month/Today", "Rank_Fame/Fame", "Rank_Fame/Best", "Rank_Star/Star", "Rank_Help/Help" })
		{
			string name = list.Split('/')[1];
			var row = Prefab(name + "_Row", Game(name + "_Contents"), name + "_Prefeb");
			var drag = new GameObject(name + "_UIDraggable");
			drag.transform.parent = rank.Find(list.Split('/')[0]).Find(name + "_Scr_Mgr");
			// The cast requires every Name_UIDraggable type to derive from General_UIDraggable.
			var draggable = (General_UIDraggable)drag.AddComponent(Game(name + "_UIDraggable"));
			draggable.Contents_Prefeb = row;
			var manager = add(Game(name + "_Manager"), name + "_Manager");
			// Each manager's field must be named exactly like its draggable's type, as
			// Best_Manager.Best_UIDraggable is.
			manager.GetType().GetField(name + "_UIDraggable").SetValue(manager, draggable);
		}

		foreach (var handler in new[] { "ItemTnkHandler", "ExitTnkHandler", "WorldTnkHandler" })
			add(Game(handler), handler);

		// Activation happens last, so no script wakes before the whole scene is wired.
		foreach (var go in waking) go.SetActive(true);
	}

	/// <summary>
	/// Looks names up in the game scripts' assembly. An unknown name gives null, which Button turns
	/// into its "no such button" reply.
	/// </summary>
	static Type Game(string name) { return typeof(GameMgr).Assembly.GetType(name); }

	static void Hide(Transform parent, params string[] names)
	{
		// Every name must exist under parent, because Find's result is used at once.
		foreach (var n in names) parent.Find(n).gameObject.SetActive(false);
	}

	/// <summary>A prefab whose component's field names the prefab itself.</summary>
	static GameObject Prefab(string name, Type type, string selfField)
	{
		var go = Engine.MakePrefab(new GameObject(name));
		var c = go.AddComponent(type);
		// Stores the prefab object in the component's own field, so the row or popup script can
		// reach its child nodes.
		type.GetField(selfField).SetValue(c, go);
		return go;
	}

	/// <summary>A Yes/No popup: its input's label is the script's nickname label.</summary>
	static GameObject Popup(Type type)
	{
		// The prefab is named after the script type, for example Popup_Scr, and must hold an Input
		// child with a Label under it.
		var go = Prefab(type.Name, type, "PopupPrefeb");
		var input = go.transform.Find("Input").GetComponent<UIInput>();
		input.label = input.transform.Find("Label").GetComponent<UILabel>();
		type.GetField("nickname").SetValue(go.GetComponent(type), input.label);
		return go;
	}

	/// <summary>Sound is not played here: every clip is a blank placeholder named after its field.</summary>
	static void Clips(MonoBehaviour script)
	{
		// Only public fields typed exactly AudioClip are filled; a field holding an array of clips
		// is left alone.
		foreach (var f in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(script, new AudioClip { name = f.Name });
	}

	static AudioSource[] Sources(MonoBehaviour script, string name, int count)
	{
		return Enumerable.Range(0, count).Select(i =>
		{
			var go = new GameObject(name + i);
			go.transform.parent = script.transform;
			return go.AddComponent<AudioSource>();
		}).ToArray();
	}

	/// <summary>A node under UI Root by its path of names, or null.</summary>
	public static Transform Node(string path)
	{
		var t = Root.transform;
		// Empty segments are dropped, so an empty path or "/" returns Root itself.
		foreach (var n in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
		{
			// Inactive children are searched too. When several children share a name, the last one
			// wins, so a second popup clone of the same prefab is the one found.
			t = Enumerable.Range(0, t.childCount).Select(t.GetChild).LastOrDefault(c => c.gameObject.name == n);
			if (t == null) return null;
		}
		return t;
	}

	/// <summary>Carries out one command of the start, then runs a frame; false on quit.</summary>
	public static bool Command(string line)
	{
		// Splits off the first word and keeps the rest whole. "type Game_Main/x hello world" gives
		// "type" and "Game_Main/x hello world"; a blank line gives no words and becomes the ""
		// case, which only runs a frame.
		var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words.Length == 0 ? "" : words[0])
		{
			case "": break;
			case "quit": return false;
			// Runs rest frames and returns without the extra frame at the end. The text must parse
			// as an int.
			case "wait": Engine.Run(int.Parse(rest), true); return !Engine.quit;
			// Returns before the frame at the end, so looking at the screen never advances time.
			case "show": Console.Write(Show(rest)); return true;
			case "back": Engine.Press(KeyCode.Escape); break;
			case "press":
			case "release":
				(UnityEngine.Object.FindObjectOfType(typeof(OnTouchEvent)) as OnTouchEvent)?.gameObject.SendMessage("OnPress", words[0] == "press");
				break;
			case "type":
				// Splitting into at most two parts lets the text keep its spaces; with no text the
				// input is set to "".
				var parts = rest.Split(' ', 2);
				var input = Node(parts[0]);
				if (input == null) Console.WriteLine("no such node: " + parts[0]);
				else input.GetComponent<UIInput>().value = parts.Length > 1 ? parts[1] : "";
				break;
			// Any other first word is read as a Type.Method call.
			default: Button(words[0], rest); break;
		}
		// One frame runs after each command, so its effects are visible to the next show.
		Engine.Run(1, true);
		return !Engine.quit;
	}

	/// <summary>Type[#N].Method [argument]: calls the public method of the newest live component of that type (or its Nth, from 0).</summary>
	static void Button(string target, string argument)
	{
		// Matches, for example, WorldRank_Scr#0.Rank_Help_Close or
		// Best_Contents.MyRank_Best_Btn_Open.
		var m = Regex.Match(target, @"^(\w+)(?:#(\d+))?\.(\w+)$");
		var type = m.Success ? Game(m.Groups[1].Value) : null;
		var live = type == null ? new UnityEngine.Object[0] : UnityEngine.Object.FindObjectsOfType(type);
		// Without #N the last element is taken. When the pattern fails or nothing is alive, this
		// is -1 and is rejected below.
		int index = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : live.Length - 1;
		var method = type?.GetMethod(m.Groups[3].Value, BindingFlags.Public | BindingFlags.Instance);
		if (method == null || index < 0 || index >= live.Length) { Console.WriteLine("no such button: " + target); return; }
		var parameters = method.GetParameters();
		// Only the first parameter is filled, converted from the text; "Some_Manager.Method 3"
		// passes 3 to an int parameter.
		var args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType) };
		// An exception thrown inside the method is logged, so the command loop keeps running.
		try { method.Invoke(live[index], args); }
		catch (TargetInvocationException e) { Engine.Log(e.InnerException); }
	}

	/// <summary>The screen: the active nodes under the path with their label texts, sprite names and textures, then the sounds playing.</summary>
	public static string Show(string path = "")
	{
		var sb = new StringBuilder();
		var node = Node(path);
		if (node == null) return "no such node: " + path + "\n";
		// Checks the whole chain of parents, while the recursive Show skips each inactive node and
		// its subtree.
		if (!node.gameObject.activeInHierarchy) return path + " (hidden)\n";
		Show(node, 0, sb);
		// Every playing source with a clip is listed, wherever it sits, not only those under path.
		var sounds = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.isPlaying && a.clip != null);
		sb.AppendLine("sound: " + string.Join(", ", sounds.Select(a => a.clip.name)));
		return sb.ToString();
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		var go = t.gameObject;
		if (!go.activeSelf) return;
		// Indents two spaces per level of depth.
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		foreach (var l in go.GetComponents<UILabel>().Where(l => l.text != "")) sb.Append("  \"").Append(l.text).Append('"');
		// The fill is shown only below 1, with two decimals; a fill of 0.5 prints as [name 0.50].
		foreach (var s in go.GetComponents<UISprite>()) sb.Append("  [").Append(s.spriteName).Append(s.fillAmount < 1f ? " " + s.fillAmount.ToString("0.00") : "").Append(']');
		foreach (var x in go.GetComponents<UITexture>().Where(x => x.mainTexture != null)) sb.Append("  <").Append(x.mainTexture.name).Append(' ').Append(x.mainTexture.width).Append('x').Append(x.mainTexture.height).Append('>');
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, sb);
	}
}
