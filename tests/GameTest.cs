using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using RankServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new phone (its own data folder) running the scene the start builds, driven by the
/// start's own commands; the world-ranking tests also run the ranking server stand-in in-process.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string data = Directory.CreateTempSubdirectory("game").FullName;
	protected readonly StringWriter console = new StringWriter();
	protected RankState server;
	WebApplication app;

	/// <summary>GlobalVars as a new process has them; each test starts from these.</summary>
	static readonly System.Collections.Generic.Dictionary<FieldInfo, object> initial = typeof(GlobalVars).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null));

	protected GameTest()
	{
		NewProcess();
		Console.SetOut(console);
		TnkAd.Plugin.points = 0;
	}

	/// <summary>A new run on the same data folder: GlobalVars as at start, PlayerPrefs read back from disk.</summary>
	protected void NewProcess()
	{
		foreach (var f in initial) f.Key.SetValue(null, f.Value is System.Collections.IList ? Activator.CreateInstance(f.Key.FieldType) : f.Value);
		Application.persistentDataPath = data;
	}

	protected void Start()
	{
		Scene.Build();
		Engine.Run(1);
	}

	protected void StartServer(string url = "http://127.0.0.1:0")
	{
		app = Server.Create(new[] { "--urls", url }, out server);
		app.Start();
		GlobalVars.Gweburl = app.Urls.First() + "/";
	}

	/// <summary>Start commands, each followed by a frame; then waits for any HTTP reply.</summary>
	protected void Cmd(params string[] lines)
	{
		foreach (var line in lines)
		{
			Scene.Command(line);
			do
			{
				while (Busy()) { Thread.Sleep(2); Engine.Run(1); }
				Engine.Run(2);
			} while (Busy());
		}
	}

	static bool Busy() { return Shown("Game_Main/Progress_Bar(Clone)") || Shown("World_Rank/Progress_Bar(Clone)"); }

	protected static string Text(string path) { return Scene.Node(path).GetComponent<UILabel>().text; }

	/// <summary>A label of the list row of that type and index.</summary>
	protected static string Row(System.Type type, int index, string label) { return ((Component)UnityEngine.Object.FindObjectsOfType(type)[index]).transform.Find(label).GetComponent<UILabel>().text; }
	protected static bool Shown(string path) { var n = Scene.Node(path); return n != null && n.gameObject.activeInHierarchy; }

	/// <summary>The newest popup's title and text.</summary>
	protected static string Popup()
	{
		var popup = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Last(b => b is Popup_Scr || b is Popup_Toast_Scr);
		return (Text(Path(popup.transform) + "/Title_Label") + " " + Text(Path(popup.transform) + "/Text_Label")).Trim();
	}

	static string Path(Transform t) { return t.parent == Scene.Root.transform ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name; }

	protected static int Popups() { return UnityEngine.Object.FindObjectsOfType(typeof(Popup_Scr)).Length + UnityEngine.Object.FindObjectsOfType(typeof(Popup_Toast_Scr)).Length; }

	public void Dispose()
	{
		var errors = Engine.errors.ToList();
		Engine.Reset();
		app?.StopAsync().Wait();
		Directory.Delete(data, true);
		Assert.Empty(errors);
	}
}
