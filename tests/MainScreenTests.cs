/*
 * Tests the landscape main screen. Each test sets saved preferences or GlobalVars, calls Start to
 * build the scene and run one frame, then drives it with Cmd commands. It checks label text, which
 * nodes are shown, popups, console output, GlobalVars and the saved files. One test instead
 * launches the built game as its own process and feeds it commands on standard input. Medals saves
 * counts and then makes the medal check data, so a test that changes a count afterwards makes the
 * two disagree.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1, 2, 6, 7, 8 and 12: the landscape main screen and its menus.</summary>
public class MainScreenTests : GameTest
{
	[Fact]
	public void Start_shows_the_main_menu_with_the_saved_data_and_the_voice_line()
	{
		// Saved before Start; the asserts below expect Start to have loaded these into GlobalVars.
		PlayerPrefs.SetInt("User_Gold_Medal", 4);
		PlayerPrefs.SetInt("User_Best_Score", 321);
		PlayerPrefs.Save();
		// Picks the voice line: Balloon_Label7 and the MainSori7 sound are expected, and
		// Balloon_Label1 stays hidden.
		GlobalVars.Gmain_sound_num = 7;
		Start();

		Assert.True(Shown("Game_Main/Main_Menu/Balloon_Label7"));
		Assert.False(Shown("Game_Main/Main_Menu/Balloon_Label1"));
		Assert.False(Shown("World_Rank"));
		Assert.Contains("sound: MainSori7", Scene.Show());
		Assert.Equal(4, GlobalVars.Guser_gold_medal);
		Assert.Equal(321, GlobalVars.Guser_best_score);
	}

	[Fact]
	public void What_was_earned_is_there_at_the_next_start_without_quitting()
	{
		Start();
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Info_Video_Menu_Open", "GameMain_Scr.Info_Video_Btn1");
		// Checked here because Reset clears Engine.errors, so Dispose would never see errors from
		// the first run.
		Assert.Empty(Engine.errors);
		Engine.Reset();
		// Reset and NewProcess mimic a restart on the same data folder, with GlobalVars back at
		// their initial values, so the 1 on Medal_Label3 must have been read from disk.
		NewProcess();
		Start();

		Cmd("GameMain_Scr.GameInfo_Btn_Open");
		Assert.Equal("1", Text("Game_Main/Game_Info/Medal_Label3"));
		Cmd("GameMain_Scr.Info_Medal_Order_Btn");
		// Unlike the tampered case below, the medal kept over the restart raises no notice.
		Assert.Equal(0, Popups());
	}

	[Fact]
	public void Back_key_closes_the_top_screen_then_asks_before_leaving()
	{
		Start();
		// Each back closes one level: Video_Popup first, then Game_Info back to Main_Menu, then
		// the exit question opens, and a fourth back closes it.
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Info_Video_Menu_Open", "back");
		Assert.False(Shown("Game_Main/Video_Popup"));
		Assert.True(Shown("Game_Main/Game_Info"));

		Cmd("back");
		Assert.True(Shown("Game_Main/Main_Menu"));

		Cmd("back");
		Assert.Equal("게임을 종료하시겠습니까?", Popup());
		Assert.Contains("[tnk] no ad for on_app_exit", console.ToString());

		Cmd("back");
		Assert.Equal(0, Popups());
		// Dismissing the question with back does not quit; only Yes does, as the next test shows.
		Assert.False(Engine.quit);
	}

	[Fact]
	public void Yes_on_the_exit_question_ends_the_program()
	{
		var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		// Arguments are the game assembly, a ranking URL and this test's data folder.
		foreach (var arg in new[] { typeof(Scene).Assembly.Location, "http://127.0.0.1:9/", data }) start.ArgumentList.Add(arg);
		using var game = Process.Start(start);
		game.StandardInput.WriteLine("back");
		// Show prints the scene, which is how the Text_Label line asserted below reaches standard
		// output.
		game.StandardInput.WriteLine("show");
		game.StandardInput.WriteLine("Popup_Scr.Yes_OnClick");
		game.StandardInput.Flush();

		// Fails if the process has not ended 30 s after Yes.
		Assert.True(game.WaitForExit(30000));
		Assert.Contains("Text_Label  \"게임을 종료하시겠습니까?\"", game.StandardOutput.ReadToEnd());
	}

	[Fact]
	public void Info_screen_shows_medals_and_best_score_and_switches_tabs()
	{
		PlayerPrefs.SetInt("User_Bronze_Medal", 2);
		PlayerPrefs.SetInt("User_Item1_Cnt", 5);
		PlayerPrefs.SetInt("User_Best_Score", 640);
		Start();
		GameMgr.instance.gamesave_information();
		// Same two calls as Medals, so the check data matches the saved counts.
		GameMgr.instance.Hack_Prevent_Medal_Make();

		Cmd("GameMain_Scr.GameInfo_Btn_Open");
		Assert.Equal("2", Text("Game_Main/Game_Info/Medal_Label1"));
		Assert.Equal("640", Text("Game_Main/Game_Info/Info/Info_Score_Label"));
		Assert.Equal(0f, Scene.Node("Game_Main/Game_Info/Info").position.y);

		Cmd("GameMain_Scr.Nmart_Tap_Btn_Open");
		Assert.Equal("5", Text("Game_Main/Game_Info/Nmart/Transparent_Num_Label"));
		Assert.Equal(0f, Scene.Node("Game_Main/Game_Info/Nmart").position.y);
		// The selected tab sits at y 0, and the one it replaced moves to -2.
		Assert.Equal(-2f, Scene.Node("Game_Main/Game_Info/Info").position.y);

		Cmd("GameMain_Scr.GameInfo_Btn_Close");
		Assert.True(Shown("Game_Main/Main_Menu"));
		Assert.False(Shown("Game_Main/Game_Info"));
	}

	[Fact]
	public void Medal_exchange_makes_silver_of_five_bronze_and_gold_of_five_silver()
	{
		Start();
		// Worked example: 12 bronze make 2 silver with 2 bronze left; 4 + 2 = 6 silver make 1 gold
		// with 1 silver left; 1 + 1 gives 2 gold, so (2, 1, 2).
		Medals(12, 4, 1);
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Info_Medal_Order_Btn");

		Assert.Equal((2, 1, 2), (GlobalVars.Guser_bronze_medal, GlobalVars.Guser_silver_medal, GlobalVars.Guser_gold_medal));
		Assert.Equal("2", Text("Game_Main/Game_Info/Medal_Label3"));
		Assert.Equal(2, PlayerPrefs.GetInt("User_Gold_Medal"));
		// After the exchange the check reports no tampering for the new counts.
		Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
	}

	[Fact]
	public void Tampered_medals_are_reset_with_a_notice()
	{
		Start();
		Medals(0, 0, 1);
		// Changed after Medals made the check data, so the counts no longer agree and the order
		// resets gold to 0 in memory and in preferences.
		PlayerPrefs.SetInt("User_Gold_Medal", 99);
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Info_Medal_Order_Btn");

		Assert.Equal("정리 완료 이상한 메달을 발견하였습니다.", Popup());
		Assert.Equal(0, GlobalVars.Guser_gold_medal);
		Assert.Equal(0, PlayerPrefs.GetInt("User_Gold_Medal"));
	}

	[Fact]
	public void Score_reset_clears_best_score_and_record_on_yes_only()
	{
		Start();
		PlayerPrefs.SetInt("User_Best_Score", 500);
		// Writes User_Score_List.json in the data folder, the file checked at the end.
		GameMgr.instance.SaveData("User_Score_List", new[] { new post_score_entry { p_score = "500" } });
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Info_Score_Reset_Btn");
		Assert.Equal("점수를 초기화 하시겠습니까?", Popup());

		Cmd("Popup_Scr.No_OnClick");
		// Reloading after No still gives 500, so No saved nothing.
		GameMgr.instance.gamesave_information();
		Assert.Equal(500, GlobalVars.Guser_best_score);

		Cmd("GameMain_Scr.Info_Score_Reset_Btn", "Popup_Scr.Yes_OnClick");
		Assert.Equal(0, GlobalVars.Guser_best_score);
		Assert.Empty(GlobalVars.Guser_score_List);
		Assert.Equal("0", Text("Game_Main/Game_Info/Info/Info_Score_Label"));
		Assert.Contains("[toast] 초기화가 완료되었습니다.", console.ToString());
		// After Yes the score list file holds an empty JSON array.
		Assert.Equal("[]", File.ReadAllText(Path.Combine(data, "User_Score_List.json")));
	}

	[Fact]
	public void Help_opens_and_closes()
	{
		Start();
		Cmd("GameMain_Scr.Help_Btn_Open");
		Assert.True(Shown("Game_Main/Game_Help"));
		Assert.False(Shown("Game_Main/Main_Menu"));
		Cmd("back");
		Assert.False(Shown("Game_Main/Game_Help"));
		Assert.True(Shown("Game_Main/Main_Menu"));
	}

	/// <summary>Saved medal counts, as the game itself would have saved them.</summary>
	protected static void Medals(int bronze, int silver, int gold)
	{
		PlayerPrefs.SetInt("User_Bronze_Medal", bronze);
		PlayerPrefs.SetInt("User_Silver_Medal", silver);
		PlayerPrefs.SetInt("User_Gold_Medal", gold);
		// Loads the counts into GlobalVars, then records check data for them.
		GameMgr.instance.gamesave_information();
		GameMgr.instance.Hack_Prevent_Medal_Make();
	}
}
