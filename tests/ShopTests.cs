/*
 * Checks the medal shop, the free-charge popup and the video popup against a controlled save.
 * OpenShop writes medal and balloon counts to PlayerPrefs, loads them with gamesave_information,
 * then records them with Hack_Prevent_Medal_Make and Hack_Star_Balloon_Make, so later checks see
 * them as untouched. The tamper tests write PlayerPrefs again after that step so the records no
 * longer match. Results are read from GlobalVars through Counts, from labels, from Popup and
 * Popups, and from toast lines in the console.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9, 10 and 11: the medal shop, the free-charge popup and the video popup.</summary>
public class ShopTests : GameTest
{
	const string Nmart = "Game_Main/Game_Info/Nmart";

	void OpenShop(int bronze, int silver, int gold, int balloons = 0)
	{
		Start();
		PlayerPrefs.SetInt("User_Bronze_Medal", bronze);
		PlayerPrefs.SetInt("User_Silver_Medal", silver);
		PlayerPrefs.SetInt("User_Gold_Medal", gold);
		PlayerPrefs.SetInt("User_Star_Balloon", balloons);
		// The counts are loaded before the two make calls record them.
		GameMgr.instance.gamesave_information();
		GameMgr.instance.Hack_Prevent_Medal_Make();
		GameMgr.instance.Hack_Star_Balloon_Make();
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Nmart_Tap_Btn_Open");
	}

	(int, int, int) Counts() { return (GlobalVars.Guser_bronze_medal, GlobalVars.Guser_silver_medal, GlobalVars.Guser_gold_medal); }

	[Fact]
	public void Choosing_an_item_shows_its_text_and_locks_its_button()
	{
		OpenShop(0, 0, 0);
		// Init_Label at y 0 is the visible description. Choosing an item moves its own label to 0
		// and the others to -2, and disables that item's collider until another item is picked.
		Assert.Equal(0f, Scene.Node(Nmart + "/Init_Label").position.y);

		Cmd("GameMain_Scr.Nmart_Item3_Btn");
		Assert.Equal(0f, Scene.Node(Nmart + "/Medication_Label").position.y);
		Assert.Equal(-2f, Scene.Node(Nmart + "/Init_Label").position.y);
		Assert.False(Scene.Node(Nmart + "/Medication_Btn").GetComponent<BoxCollider2D>().enabled);

		Cmd("GameMain_Scr.Nmart_Item6_Btn");
		Assert.Equal(-2f, Scene.Node(Nmart + "/Medication_Label").position.y);
		Assert.Equal(0f, Scene.Node(Nmart + "/Balloon_Label").position.y);
		Assert.True(Scene.Node(Nmart + "/Medication_Btn").GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void Items_1_to_3_are_bought_with_silver_or_gold_medals()
	{
		// Item1 costs three silver, so the first buy takes all 3. The second buy, with no silver
		// left, takes one gold and leaves two silver, so one gold pays three silver with change.
		// Each Item2 buy here then takes one silver and one gold, and Item3 with 1 gold is refused
		// for too few medals.
		OpenShop(0, 3, 4);
		Cmd("GameMain_Scr.Nmart_Item1_Buy_Btn");
		Assert.Equal((0, 0, 4), Counts());
		Cmd("GameMain_Scr.Nmart_Item1_Buy_Btn");
		Assert.Equal((0, 2, 3), Counts());
		Cmd("GameMain_Scr.Nmart_Item2_Buy_Btn");
		Assert.Equal((0, 1, 2), Counts());
		Cmd("GameMain_Scr.Nmart_Item2_Buy_Btn");
		Assert.Equal((0, 0, 1), Counts());
		Assert.Equal(0, Popups());
		Cmd("GameMain_Scr.Nmart_Item3_Buy_Btn");
		Assert.Equal("메달이 부족합니다.", Popup());

		// Two item1 and two item2 were bought. The transparent count label shows item1's 2,
		// Medal_Label3 shows the gold left, and the medal check finds no mismatch after the
		// purchases.
		Assert.Equal((2, 2, 0), (GlobalVars.Guser_item1_cnt, GlobalVars.Guser_item2_cnt, GlobalVars.Guser_item3_cnt));
		Assert.Equal("2", Text(Nmart + "/Transparent_Num_Label"));
		Assert.Equal("1", Text("Game_Main/Game_Info/Medal_Label3"));
		Assert.False(GameMgr.instance.Hack_Prevent_Medal_Chk());
	}

	[Fact]
	public void Item4_needs_20_balloons_and_a_best_of_1800()
	{
		// 19 balloons are one short of the 20 needed.
		OpenShop(0, 0, 0, 19);
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn1");
		Assert.Equal("별풍선이 부족합니다.", Popup());

		// With enough balloons, the best score is checked next: 1700 is below 1800. A best of 1800
		// against a saved list whose score is 1700 is refused as not a valid score, so both must
		// agree.
		OpenShop(0, 0, 0, 25);
		PlayerPrefs.SetInt("User_Best_Score", 1700);
		GameMgr.instance.SaveData("User_Score_List", new[] { new post_score_entry { p_score = "1700" } });
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn1");
		Assert.Equal("점수가 부족합니다.", Popup());

		PlayerPrefs.SetInt("User_Best_Score", 1800);
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn1");
		Assert.Equal("올바른 점수가 아닙니다.", Popup());

		// With both at 1800, the purchase takes 20 of the 25 balloons. A second purchase is
		// refused, and the restore button reports item4 is already owned.
		GameMgr.instance.SaveData("User_Score_List", new[] { new post_score_entry { p_score = "1800" } });
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn1");
		Assert.Equal((5, 1), (GlobalVars.Guser_star_balloon, GlobalVars.Guser_item4_cnt));
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn1");
		Assert.Equal("더 이상 구매할 수 없습니다.", Popup());
		Cmd("GameMain_Scr.Nmart_Item4_Buy_Btn2");
		Assert.Equal("이미 가지고 있습니다.", Popup());
	}

	[Fact]
	public void Item5_and_item6_trade_balloons_and_gold()
	{
		// Starting from 10 gold and 4 balloons, item5 needs five balloons, and its button 2 is
		// refused without a nick card. Item6 button 1 turns 5 gold into one balloon (10, 4 → 5,
		// 5), item5 then takes all five balloons, and item6 button 2 pays 5 gold for one balloon.
		// So the final pair goes 5 gold → 1 balloon → 5 gold and ends at (0, 5).
		OpenShop(0, 0, 10, 4);
		Cmd("GameMain_Scr.Nmart_Item5_Buy_Btn1");
		Assert.Equal("별풍선이 부족합니다.", Popup());
		Cmd("GameMain_Scr.Nmart_Item5_Buy_Btn2");
		Assert.Equal("닉네임 카드가 없습니다.", Popup());

		Cmd("GameMain_Scr.Nmart_Item6_Buy_Btn1");
		Assert.Equal((5, 5), (GlobalVars.Guser_star_balloon, GlobalVars.Guser_gold_medal));
		Cmd("GameMain_Scr.Nmart_Item5_Buy_Btn1");
		Assert.Equal((0, 1), (GlobalVars.Guser_star_balloon, GlobalVars.Guser_item5_cnt));
		Cmd("GameMain_Scr.Nmart_Item6_Buy_Btn2");
		Assert.Equal("별풍선이 부족합니다.", Popup());
		Cmd("GameMain_Scr.Nmart_Item6_Buy_Btn1", "GameMain_Scr.Nmart_Item6_Buy_Btn2");
		Assert.Equal((0, 5), (GlobalVars.Guser_star_balloon, GlobalVars.Guser_gold_medal));
		Assert.Equal("0", Text(Nmart + "/Balloon_Num_Label"));
	}

	[Theory]
	[InlineData(true, false, "이상한 메달을 발견하였습니다.")]
	[InlineData(false, true, "이상한 별풍선을 발견하였습니다.")]
	[InlineData(true, true, "이상한 메달과 별풍선을 발견하였습니다.")]
	public void Tampered_counts_are_reset_before_a_trade(bool medals, bool balloons, string notice)
	{
		// The shop opens with 5 gold and 1 balloon recorded. Writing 500 afterwards makes the
		// records stale, so the next trade resets each changed count to 0 and names what it found,
		// while an untouched count keeps its value.
		OpenShop(0, 0, 5, 1);
		if (medals) PlayerPrefs.SetInt("User_Gold_Medal", 500);
		if (balloons) PlayerPrefs.SetInt("User_Star_Balloon", 500);
		Cmd("GameMain_Scr.Nmart_Item6_Buy_Btn1");

		Assert.Equal("정리 완료 " + notice, Popup());
		Assert.Equal(medals ? 0 : 5, GlobalVars.Guser_gold_medal);
		Assert.Equal(balloons ? 0 : 1, GlobalVars.Guser_star_balloon);
	}

	[Fact]
	public void Offer_wall_opens_over_a_background_that_closes_with_it()
	{
		// The offer wall logs its title, the Background clone is not left shown, and back closes
		// the free popup.
		OpenShop(0, 0, 0);
		Cmd("GameMain_Scr.Info_Free_Menu_Open");
		Assert.True(Shown("Game_Main/Free_Popup"));
		Scene.Command("GameMain_Scr.Info_Free_Btn1");
		Assert.Contains("[tnk] offer wall: 선생님 몰래 춤추기 (무료 충전소)", console.ToString());
		Assert.False(Shown("Game_Main/Background(Clone)"));
		Cmd("back");
		Assert.False(Shown("Game_Main/Free_Popup"));
	}

	[Fact]
	public void Withdrawn_points_become_gold_medals()
	{
		OpenShop(0, 0, 2);
		// Three plugin points are withdrawn onto the 2 gold, giving 5 with a toast. A second
		// withdrawal finds no points, and 300 more ticks add no timeout popup.
		TnkAd.Plugin.points = 3;
		Cmd("GameMain_Scr.Info_Free_Menu_Open", "GameMain_Scr.Info_Free_Btn2");
		Assert.Equal(5, GlobalVars.Guser_gold_medal);
		Assert.Equal("5", Text("Game_Main/Game_Info/Medal_Label3"));
		Assert.Contains("[toast] 금메달 3개을 얻었습니다.", console.ToString());

		Cmd("GameMain_Scr.Info_Free_Btn2");
		Assert.Equal("충전할 포인트가 없습니다.", Popup());
		Engine.Run(300);
		Assert.Equal(1, Popups());
	}

	[Fact]
	public void Withdrawal_without_an_answer_times_out_after_5_seconds()
	{
		OpenShop(0, 0, 0);
		// Destroy takes effect at the end of the frame, so one tick runs before the request. With
		// the handler gone, no answer comes: the progress bar is still up after 240 ticks and is
		// replaced by the connection notice by 252.
		Object.Destroy(GameObject.Find("ItemTnkHandler"));
		Engine.Run(1);
		Scene.Command("GameMain_Scr.Info_Free_Btn2");
		Assert.True(Shown("Game_Main/Progress_Bar(Clone)"));
		Engine.Run(240);
		Assert.Equal(0, Popups());
		Engine.Run(12);
		Assert.False(Shown("Game_Main/Progress_Bar(Clone)"));
		Assert.Equal("인터넷 연결이 필요합니다.", Popup());
	}

	[Fact]
	public void A_finished_video_gives_one_gold_and_a_skipped_one_nothing()
	{
		// A finished video pays one gold; setting the result to Skipped pays nothing.
		OpenShop(0, 0, 0);
		Cmd("GameMain_Scr.Info_Video_Menu_Open", "GameMain_Scr.Info_Video_Btn1");
		Assert.Equal(1, GlobalVars.Guser_gold_medal);
		Assert.Contains("[toast] 금메달 1개을 얻었습니다.", console.ToString());

		UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
		Cmd("GameMain_Scr.Info_Video_Btn1");
		Assert.Equal(1, GlobalVars.Guser_gold_medal);
	}

	[Fact]
	public void Gold_draw_spends_a_medal_or_not_and_a_success_draws_1_to_20()
	{
		// With no gold, yes on the draw prompt only toasts that one gold is needed.
		OpenShop(0, 0, 0);
		Cmd("GameMain_Scr.Info_Video_Menu_Open", "GameMain_Scr.Info_Video_Btn2");
		Assert.StartsWith("금메달 뽑기 필요 메달 : 금메달 1개 사용", Popup());
		Cmd("Popup_Scr.Yes_OnClick");
		Assert.Contains("[toast] 금메달 1개가 필요합니다.", console.ToString());

		// 100 gold is loaded and recorded so the draws run untouched by the tamper check.
		PlayerPrefs.SetInt("User_Gold_Medal", 100);
		GameMgr.instance.gamesave_information();
		GameMgr.instance.Hack_Prevent_Medal_Make();
		var seen = new System.Collections.Generic.HashSet<string>();
		// Draws repeat, up to 80 times, until all three outcomes are seen. Again keeps the medal,
		// lost costs one, and a win costs one and pays 1, 2, 4, 7 or 20; for example, a prize of 7
		// from 100 gold leaves 106.
		for (int i = 0; i < 80 && seen.Count < 3; i++)
		{
			int before = GlobalVars.Guser_gold_medal;
			// The console is cleared before each draw so only that draw's toasts are read.
			console.GetStringBuilder().Clear();
			Cmd("GameMain_Scr.Info_Video_Btn2", "Popup_Scr.Yes_OnClick");
			string toasts = console.ToString();
			if (toasts.Contains("[toast] 한번 더!!")) { seen.Add("again"); Assert.Equal(before, GlobalVars.Guser_gold_medal); }
			else if (toasts.Contains("[toast] 꽝!! 다음 기회에...")) { seen.Add("lost"); Assert.Equal(before - 1, GlobalVars.Guser_gold_medal); }
			else
			{
				int prize = int.Parse(Regex.Match(toasts, @"\[toast\] 금메달 (\d+)개을 얻었습니다").Groups[1].Value);
				Assert.Contains(prize, new[] { 1, 2, 4, 7, 20 });
				Assert.Contains("[toast] 성공!!", toasts);
				Assert.Equal(before - 1 + prize, GlobalVars.Guser_gold_medal);
				seen.Add("won");
			}
		}
		Assert.Equal(3, seen.Count);
		Assert.Equal(0, Popups());

		// 500 written without being recorded is caught on the next draw: the gold is reset to 0
		// and the SystemSori1 clip is set.
		PlayerPrefs.SetInt("User_Gold_Medal", 500);
		Cmd("GameMain_Scr.Info_Video_Btn2", "Popup_Scr.Yes_OnClick");
		Assert.Equal("정리 완료 이상한 메달을 발견하였습니다.", Popup());
		Assert.Equal(0, GlobalVars.Guser_gold_medal);
		Assert.Equal("SystemSori1", GameMain_Scr.instance.GetComponent<AudioSource>().clip.name);
	}
}
