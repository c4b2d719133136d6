/*
 * Drives whole rounds through the scene. StartRound seeds the play script's random source and
 * presses start, Touch presses or releases the touch area, Dance holds only while the teacher
 * sprite is not teacher3, and UntilScore runs ticks until the round has ended. The tests then
 * check score-screen labels, medal and item counts in GlobalVars, PlayerPrefs, the saved score
 * list and the console lines logged for ads. The asserts track GAME_STATUS as 1 while playing, 2
 * once caught and 3 at time over.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Jobs 3, 4, 5 and the in-round ads of 22: a round played on the dance area.</summary>
public class PlayTests : GameTest
{
	const string Play = "Game_Main/Game_Start/Game_Play";
	const string Score = "Game_Main/Game_Start/Game_Score";

	/// <summary>
	/// Swaps the play script's private Rand_Num for a seeded System.Random before start is pressed,
	/// so the teacher's turns repeat from run to run and the tick counts asserted below hold.
	/// </summary>
	void StartRound(int seed = 1)
	{
		Start();
		typeof(GamePlay_Scr).GetField("Rand_Num", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(GamePlay_Scr.instance, new System.Random(seed));
		Cmd("GameMain_Scr.Start_Btn_Open");
	}

	/// <summary>
	/// Sends OnPress with the held state to the object carrying OnTouchEvent; if no such object
	/// exists, the null-conditional skips the call and the press is lost.
	/// </summary>
	static void Touch(bool down) { (Object.FindObjectOfType(typeof(OnTouchEvent)) as OnTouchEvent)?.gameObject.SendMessage("OnPress", down); }

	/// <summary>Holds while the teacher is not watching (sprite teacher3) until the score reaches target, then lets go.</summary>
	static void Dance(int target)
	{
		// Each tick decides the press again: held while the sprite is anything but teacher3 and
		// released while it is teacher3, so it is not pressing while the teacher watches. The loop
		// also stops if the round leaves status 1, for example when the gauge runs out.
		while (GlobalVars.GAME_STATUS == 1 && int.Parse(Text(Play + "/Score_Label")) < target)
		{
			Touch(Scene.Node(Play + "/Teacher_Sprite").GetComponent<UISprite>().spriteName != "teacher3");
			Engine.Run(1);
		}
		// Releasing after the loop leaves the round at its reached score, still in status 1, for
		// the caller to end.
		Touch(false);
	}

	/// <summary>
	/// Waits up to 20000 ticks for status 5, then 150 more before the score screen is read. If
	/// status 5 never comes, the loop just ends and the asserts that follow fail.
	/// </summary>
	static void UntilScore() { for (int i = 0; i < 20000 && GlobalVars.GAME_STATUS != 5; i++) Engine.Run(1); Engine.Run(150); }

	/// <summary>
	/// Each row holds the dance target, the medals expected to be paid and the score-screen medal
	/// sprite: 300 pays 3 bronze, 700 pays 3 silver and 900 pays 1 gold.
	/// </summary>
	[Theory]
	[InlineData(300, 3, 0, 0, "score_medal3")]
	[InlineData(700, 0, 3, 0, "score_medal2")]
	[InlineData(900, 0, 0, 1, "score_medal1")]
	public void A_round_danced_then_caught_scores_and_pays_medals(int target, int bronze, int silver, int gold, string sprite)
	{
		StartRound();
		Dance(target);
		Assert.Equal(1, GlobalVars.GAME_STATUS);
		while (Scene.Node(Play + "/Teacher_Sprite").GetComponent<UISprite>().spriteName != "teacher3") Engine.Run(1);
		// The press comes only once teacher3 shows, which forces a catch; within 7 ticks the
		// status must be 2.
		Touch(true);
		Engine.Run(7);
		Assert.Equal(2, GlobalVars.GAME_STATUS);
		UntilScore();

		int score = int.Parse(Text(Score + "/Score_Label"));
		// Dance stops at the first tick where the label is at or above the target, so the final
		// score may overshoot; the window allows up to 50.
		Assert.InRange(score, target, target + 50);
		// The medal label shows the total paid this round, for example 3 for the first row.
		Assert.Equal((bronze + silver + gold).ToString(), Text(Score + "/Medal_Label"));
		Assert.Equal(sprite, Scene.Node(Score + "/Medal_Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal((bronze, silver, gold), (GlobalVars.Guser_bronze_medal, GlobalVars.Guser_silver_medal, GlobalVars.Guser_gold_medal));
		// With no earlier best stored, this score becomes the best, the registration flag is set
		// to 1 and the best label is fully opaque.
		Assert.Equal(score, PlayerPrefs.GetInt("User_Best_Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("User_Reg_Score_Chk"));
		Assert.Equal(1f, Scene.Node(Score + "/Best_Label").GetComponent<UILabel>().color.a);
		Assert.Equal(score.ToString(), GlobalVars.Guser_score_List[0].p_score);
		// After a catch, the newest entry's game-time string ends in ::6::1; the time-over test
		// expects ::6::2.
		Assert.EndsWith("::6::1", GlobalVars.Guser_score_List[0].p_gametime);
		// The score list is also written as JSON under data, with the score stored as a quoted
		// string.
		Assert.Contains("\"p_score\":\"" + score + "\"", File.ReadAllText(Path.Combine(data, "User_Score_List.json")));
	}

	[Fact]
	public void Letting_go_drains_the_gauge_to_time_over()
	{
		StartRound();
		Engine.Run(500);
		// With no touch the gauge drains: it is half full after 500 ticks, and the round reaches
		// status 3 by tick 1010.
		Assert.Equal(0.5f, Scene.Node(Play + "/Strength_Bar").GetComponent<UISprite>().fillAmount, 2);
		Engine.Run(510);
		Assert.Equal(3, GlobalVars.GAME_STATUS);
		Engine.Run(2);
		Assert.True(Shown("Game_Main/Game_Start/Game_Ani/Ani_Timeover"));
		UntilScore();

		// A time-over round with no dancing still shows 200 and pays no medal.
		Assert.Equal("200", Text(Score + "/Score_Label"));
		Assert.Equal("0", Text(Score + "/Medal_Label"));
		Assert.EndsWith("::6::2", GlobalVars.Guser_score_List[0].p_gametime);
	}

	[Fact]
	public void Holding_while_the_teacher_watches_is_caught_and_a_lower_score_is_no_new_best()
	{
		// A stored best of 50 is above the score this round gets, so the best must stay 50 and the
		// best label stay transparent.
		PlayerPrefs.SetInt("User_Best_Score", 50);
		StartRound();
		// Pressing at once while the teacher watches is caught on the sixth tick: the status is 1
		// after 5 ticks and 2 after 6.
		Touch(true);
		Engine.Run(5);
		Assert.Equal(1, GlobalVars.GAME_STATUS);
		Engine.Run(1);
		Assert.Equal(2, GlobalVars.GAME_STATUS);
		Engine.Run(100);
		Assert.True(Shown("Game_Main/Game_Start/Game_Ani/Nawa_Scene/nawa_label1"));
		UntilScore();

		Assert.Equal("1", Text(Score + "/Score_Label"));
		Assert.Equal("0", Text(Score + "/Medal_Label"));
		Assert.Equal(50, PlayerPrefs.GetInt("User_Best_Score"));
		Assert.Equal(0f, Scene.Node(Score + "/Best_Label").GetComponent<UILabel>().color.a);
		// A catch also logs the banner being shown.
		Assert.Contains("[banner] shown", console.ToString());
	}

	[Fact]
	public void Score_screen_restarts_opens_info_or_closes()
	{
		// Holding from the start gets the round caught, so UntilScore reaches the score screen
		// quickly; the touch is released after each round so the next one starts with nothing
		// held.
		StartRound();
		Touch(true);
		UntilScore();
		Touch(false);

		// Restart goes straight back to status 1, with the play view shown and the score view
		// hidden.
		Cmd("GameMain_Scr.GameScore_Restart_Btn");
		Assert.Equal(1, GlobalVars.GAME_STATUS);
		Assert.True(Shown(Play));
		Assert.False(Shown(Score));

		Touch(true);
		UntilScore();
		Touch(false);
		// Info leaves the game view, and back from there lands on the main menu.
		Cmd("GameMain_Scr.GameScore_Info_Btn");
		Assert.True(Shown("Game_Main/Game_Info"));
		Assert.False(Shown("Game_Main/Game_Start"));
		Cmd("back");
		Assert.True(Shown("Game_Main/Main_Menu"));

		Cmd("GameMain_Scr.Start_Btn_Open");
		Touch(true);
		UntilScore();
		// Closing from the score screen sets status 0, returns to the main menu and logs the
		// banner being destroyed.
		Cmd("GameMain_Scr.Start_Btn_Close");
		Assert.Equal(0, GlobalVars.GAME_STATUS);
		Assert.True(Shown("Game_Main/Main_Menu"));
		Assert.Contains("[banner] destroyed", console.ToString());
	}

	[Fact]
	public void Item1_guards_for_125_ticks_at_most_three_times_a_round()
	{
		// Four charges are stored. One use shows the guard, which lasts about 125 ticks: the round
		// is still in status 1 after 110 held ticks, and the guard button is gone by 140.
		PlayerPrefs.SetInt("User_Item1_Cnt", 4);
		StartRound();
		Assert.True(Shown(Play + "/Item_Btn"));

		Cmd("GamePlay_Scr.GamePlay_Item1_Use_Btn");
		Assert.True(Shown(Play + "/Item_Guard_Btn"));
		Touch(true);
		Engine.Run(110);
		Assert.Equal(1, GlobalVars.GAME_STATUS);
		Engine.Run(30);
		Assert.False(Shown(Play + "/Item_Guard_Btn"));
		Touch(false);

		// Two more uses make three this round, after which the item button hides; 4 − 3 leaves 1
		// in PlayerPrefs.
		Cmd("GamePlay_Scr.GamePlay_Item1_Use_Btn", "GamePlay_Scr.GamePlay_Item1_Use_Btn");
		Assert.False(Shown(Play + "/Item_Btn"));
		Assert.Equal(1, PlayerPrefs.GetInt("User_Item1_Cnt"));
	}

	[Fact]
	public void Item2_is_used_at_the_start_for_a_larger_gauge()
	{
		// One stored item2 is spent on its own at start, giving the full bar sprite; with none
		// left, the next start uses the half bar.
		PlayerPrefs.SetInt("User_Item2_Cnt", 1);
		StartRound();
		Assert.EndsWith("_bar_full", Scene.Node(Play + "/Strength_Bar").GetComponent<UISprite>().spriteName);
		Assert.Equal(0, PlayerPrefs.GetInt("User_Item2_Cnt"));

		Cmd("GameMain_Scr.Start_Btn_Close", "GameMain_Scr.Start_Btn_Open");
		Assert.EndsWith("_bar_half", Scene.Node(Play + "/Strength_Bar").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void Item3_revives_at_the_first_catch_only()
	{
		// Holding for 300 ticks gets caught, and with item3 stored the revive scene shows instead
		// of the end. After letting go, the round keeps playing for 460 ticks with the gauge
		// between 0.15 and 75/400.
		PlayerPrefs.SetInt("User_Item3_Cnt", 2);
		StartRound();
		Touch(true);
		Engine.Run(300);
		Assert.True(Shown("Game_Main/Game_Start/Game_Ani/Item_Scene1"));
		Assert.Equal("저는 그런데 몸이 약해서...", Text("Game_Main/Game_Start/Game_Ani/Item_Scene1/item_label1"));
		Touch(false);
		Engine.Run(460);
		Assert.Equal(1, GlobalVars.GAME_STATUS);
		Assert.InRange(Scene.Node(Play + "/Strength_Bar").GetComponent<UISprite>().fillAmount, 0.15f, 75f / 400f);

		// The second catch ends the round, and only one of the two charges is spent.
		Touch(true);
		UntilScore();
		Assert.Equal(1, PlayerPrefs.GetInt("User_Item3_Cnt"));
		Assert.True(Shown(Score));
	}

	[Fact]
	public void Every_fourth_game_over_shows_an_interstitial()
	{
		StartRound();
		// Four rounds are ended and restarted. No interstitial may show before the fourth game
		// over, and the counter is back at 0 after it shows.
		for (int round = 1; round <= 4; round++)
		{
			Assert.DoesNotContain("[interstitial] shown", console.ToString());
			Touch(true);
			UntilScore();
			Touch(false);
			Cmd("GameMain_Scr.GameScore_Restart_Btn");
		}
		Assert.Contains("[interstitial] shown", console.ToString());
		Assert.Equal(0, GameMain_Scr.instance.game_interstitial_cnt);
	}
}
