/*
 * Checks the portrait world ranking against a local ranking server whose players, scores, uploads,
 * reports and questions the tests set and read directly. Known registers this device's id under a
 * nick, so login succeeds. Other adds another player once per nick, and adds a score only when it
 * is above zero. Opening the ranking switches the screen to 720 wide, and leaving it brings back
 * 1280.
 */
using System;
using System.IO;
using System.Linq;
using RankServer;
using UnityEngine;
using Xunit;

/// <summary>Jobs 13 to 21: the portrait world ranking, with the ranking server stand-in running.</summary>
public class WorldTests : GameTest
{
	const string Center = "World_Rank/Rank_Center";
	static readonly string today = DateTime.Now.ToString("yyyyMMdd");

	/// <summary>A phone already known to the server under that nick.</summary>
	void Known(string nick)
	{
		StartServer();
		Start();
		string id = SystemInfo.deviceUniqueIdentifier;
		server.players[id] = new Player { device_id = id, nick = nick };
	}

	void Other(string nick, int score, string date, long star = 0, int font = 0)
	{
		string id = "device_" + nick;
		// A second call for the same nick adds only a score; star and font come from the first
		// call.
		if (!server.players.ContainsKey(id)) server.players[id] = new Player { device_id = id, nick = nick, star = star, font_type = font };
		if (score > 0) server.scores.Add(new Score { device_id = id, score = score, date = date });
	}

	/// <summary>
	/// Gives the 15th of the month that many months back in the yyyyMMdd form used by today; every
	/// month has a 15th, so the date is always valid.
	/// </summary>
	static string Month(int back) { return DateTime.Now.AddMonths(-back).ToString("yyyyMM") + "15"; }

	[Fact]
	public void A_new_phone_is_asked_for_a_nick_of_2_to_8_letters_not_taken()
	{
		StartServer();
		Start();
		// This player has no score but holds the nick, so choosing that nick must be refused.
		Other("선배", 0, today);
		Cmd("GameMain_Scr.WorldRank_Btn_Open");
		Assert.Equal(720, Screen.width);
		Assert.True(Shown(Center));
		Assert.False(Shown("Game_Main"));
		Assert.Equal("닉네임 입력", Popup());

		// One letter is too short, and the toast is closed before each retry.
		Cmd("type World_Rank/Popup_Scr(Clone)/Input 춤", "Popup_Scr.Yes_OnClick");
		Assert.Equal("닉네임을 2~8자 사이로 입력해 주세요.", Popup());
		Cmd("Popup_Toast_Scr.Yes_OnClick", "type World_Rank/Popup_Scr(Clone)/Input 선배", "Popup_Scr.Yes_OnClick");
		Assert.Equal("동일한 닉네임이 있습니다.", Popup());
		Cmd("Popup_Toast_Scr.Yes_OnClick", "type World_Rank/Popup_Scr(Clone)/Input 춤꾼", "Popup_Scr.Yes_OnClick");

		// On success no popup remains, the server stores the nick, and the centre shows the
		// notice, the nick, the current-score label and the default picture. The log notes no ad
		// for the portrait frame.
		Assert.Equal(0, Popups());
		Assert.Equal("춤꾼", server.players[SystemInfo.deviceUniqueIdentifier].nick);
		Assert.Equal("공지사항", Text(Center + "/News_Label1"));
		Assert.Equal("월드 랭킹에 오신 것을 환영합니다!", Text(Center + "/News_Label2"));
		Assert.True(Shown(Center + "/News_Line1"));
		Assert.Equal("춤꾼", Text(Center + "/Profile_Label1"));
		Assert.Equal("현재 점수", Text(Center + "/Profile_Label2"));
		Assert.Equal("Noimage/world_center_pic", Scene.Node(Center + "/Profile_Pic_Btn/background").GetComponent<UITexture>().mainTexture.name);
		Assert.Contains("[tnk] no ad for frame_portrait", console.ToString());
	}

	[Fact]
	public void Login_sends_the_waiting_best_score_and_shows_a_purple_nick_with_item4()
	{
		// Item4 held on the phone turns the nick purple (152, 90, 227) and is sent as font_type 9.
		// A waiting best of 640 from today, with the flag at 1, is registered at login and the
		// flag is cleared.
		Known("보라");
		PlayerPrefs.SetInt("User_Item4_Cnt", 1);
		PlayerPrefs.SetInt("User_Best_Score", 640);
		PlayerPrefs.SetInt("User_Reg_Score_Chk", 1);
		GameMgr.instance.SaveData("User_Score_List", new[] { new post_score_entry { p_score = "640", p_gametime = "02:08::6::1", p_ndate_value = today } });
		Cmd("GameMain_Scr.WorldRank_Btn_Open");

		Assert.Equal(new Color(152f / 255f, 90f / 255f, 227f / 255f), Scene.Node(Center + "/Profile_Label1").GetComponent<UILabel>().color);
		Assert.Equal("640", Text(Center + "/Profile_Label3"));
		Assert.Equal("자동 등록 월드랭킹에 점수가 등록 되었습니다.", Popup());
		Assert.Equal(640, server.scores.Single().score);
		Assert.Equal(0, PlayerPrefs.GetInt("User_Reg_Score_Chk"));
		Assert.Equal(9, server.players[SystemInfo.deviceUniqueIdentifier].font_type);
	}

	[Fact]
	public void A_score_of_an_earlier_month_is_shown_as_last_score()
	{
		// The saved score is dated last month, so it shows as the last score, a reset is asked for
		// and nothing is sent.
		Known("지난달");
		PlayerPrefs.SetInt("User_Best_Score", 300);
		PlayerPrefs.SetInt("User_Reg_Score_Chk", 1);
		GameMgr.instance.SaveData("User_Score_List", new[] { new post_score_entry { p_score = "300", p_ndate_value = Month(1) } });
		Cmd("GameMain_Scr.WorldRank_Btn_Open");

		Assert.Equal("지난 점수", Text(Center + "/Profile_Label2"));
		Assert.Equal("지난 점수 점수를 다시 초기화해주세요.", Popup());
		Assert.Empty(server.scores);
	}

	[Fact]
	public void A_newer_server_version_asks_to_update_and_opens_the_store()
	{
		Known("업데이트");
		// The current culture uses a comma as decimal separator and a dot for grouping, and the
		// first open must still show no version popup.
		var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
		(comma.NumberFormat.NumberDecimalSeparator, comma.NumberFormat.NumberGroupSeparator) = (",", ".");
		System.Globalization.CultureInfo.CurrentCulture = comma;
		try
		{
			Cmd("GameMain_Scr.WorldRank_Btn_Open");
			Assert.Equal(0, Popups());
			Cmd("back");
			// The prompt appears only after the server reports 1.1. Yes opens the store link and
			// returns to the main menu at 1280 wide.
			server.data.ver_android = "1.1";
			Cmd("GameMain_Scr.WorldRank_Btn_Open");
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture; }
		Assert.Equal("새로운 버전 알림!! 지금 바로 업데이트 하시겠습니까?", Popup());

		Cmd("Popup_Scr.Yes_OnClick");
		Assert.Contains("OpenURL: market://details?id=com.example.dance", console.ToString());
		Assert.True(Shown("Game_Main/Main_Menu"));
		Assert.Equal(1280, Screen.width);
	}

	[Fact]
	public void Profile_picture_is_chosen_uploaded_shown_big_and_deleted()
	{
		Known("사진");
		// The album file is written under data, and its path is passed through ALBUM_IMAGE for the
		// album choice; clearing it afterwards keeps other tests unaffected.
		string picture = Path.Combine(data, "album.png");
		File.WriteAllBytes(picture, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 });
		Environment.SetEnvironmentVariable("ALBUM_IMAGE", picture);
		try
		{
			// OnClick1 uploads the picture, and the wait commands give the upload time to finish
			// before the popup is read.
			Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.Profile_Picture_Open", "Popup_Pic_Choice_Scr.OnClick1", "wait 20");
			Cmd("wait 20");
		}
		finally { Environment.SetEnvironmentVariable("ALBUM_IMAGE", null); }
		Assert.Equal("사진이 등록되었습니다.", Popup());
		Assert.Contains("[progress] hidden", console.ToString());
		string name = server.players[SystemInfo.deviceUniqueIdentifier].image;
		// The server keeps the bytes unchanged under the image name stored on the player.
		Assert.Equal(File.ReadAllBytes(picture), server.uploads[name]);
		Assert.Equal(3, Scene.Node(Center + "/Profile_Pic_Btn/background").GetComponent<UITexture>().mainTexture.width);

		// OnClick3 opens the big view at the texture's size; back closes it, and after 2 ticks the
		// node is gone.
		Cmd("Popup_Scr.Yes_OnClick", "WorldRank_Scr.Profile_Picture_Open", "Popup_Pic_Choice_Scr.OnClick3", "wait 20");
		var big = Scene.Node("World_Rank/Popup_Picture(Clone)/Contents_View/UIGrid/Picture_Texture").GetComponent<UITexture>();
		Assert.Equal((3, 2), (big.width, big.height));
		Cmd("back", "wait 2");
		Assert.Null(Scene.Node("World_Rank/Popup_Picture(Clone)"));

		// OnClick2 deletes the picture: the server's image becomes empty and the default picture
		// returns.
		Cmd("WorldRank_Scr.Profile_Picture_Open", "Popup_Pic_Choice_Scr.OnClick2", "wait 20");
		Assert.Equal("사진이 삭제되었습니다.", Popup());
		Assert.Equal("", server.players[SystemInfo.deviceUniqueIdentifier].image);
		Assert.Equal("Noimage/world_center_pic", Scene.Node(Center + "/Profile_Pic_Btn/background").GetComponent<UITexture>().mainTexture.name);
	}

	[Fact]
	public void A_guest_cannot_change_the_picture()
	{
		// No player exists for this device, so choosing a picture is refused.
		StartServer();
		Start();
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.Profile_Picture_Open", "Popup_Pic_Choice_Scr.OnClick1");
		Assert.Equal("로그인 되지 않았습니다.", Popup());
	}

	[Fact]
	public void Monthly_ranking_lists_100_players_with_a_last_row_for_my_rank_and_today()
	{
		Known("나");
		// Players 1 to 100 score 1001 to 1100 today, and player 100 has font 9. The 5000 dated
		// last month falls outside this month, and my 20 ranks 101st. The list shows 101 rows, the
		// last being my own rank row, with player 100 in purple at the top.
		for (int i = 1; i <= 100; i++) Other("선수" + i, 1000 + i, today, font: i == 100 ? 9 : 0);
		Other("지난달", 5000, Month(1));
		server.scores.Add(new Score { device_id = SystemInfo.deviceUniqueIdentifier, score = 20, date = today });
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.WorldRanking_Btn_Open");

		Assert.Equal("1위   선수100", Text("World_Rank/Rank_Month/Title_Label/label2"));
		var rows = UnityEngine.Object.FindObjectsOfType(typeof(Rank_Contents));
		Assert.Equal(101, rows.Length);
		Assert.Equal(("1", "선수100", "1100"), (Row(typeof(Rank_Contents), 0, "Label1"), Row(typeof(Rank_Contents), 0, "Label2"), Row(typeof(Rank_Contents), 0, "Label3")));
		Assert.Equal(new Color(152f / 255f, 90f / 255f, 227f / 255f), ((Rank_Contents)rows[0]).transform.Find("Label2").GetComponent<UILabel>().color);

		// Row 100's button opens my rank popup, showing 101st overall with the nick in black
		// markup; the today tab also gives 101 rows and 101st.
		Cmd("Rank_Contents#100.MyRank_Rank_Btn_Open");
		Assert.Equal("전체 순위", Text("World_Rank/Rank_Popup1/title_label2"));
		Assert.Equal("101 위", Text("World_Rank/Rank_Popup1/rank_label1"));
		Assert.Equal("[000000]나[-]", Text("World_Rank/Rank_Popup1/rank_label2"));
		Cmd("back", "WorldRank_Scr.Tap_Today_Btn_Open");
		Assert.False(Shown("World_Rank/Rank_Popup1"));

		Assert.True(Shown("World_Rank/Rank_Month/Today_Scr_Mgr"));
		Assert.Equal(101, UnityEngine.Object.FindObjectsOfType(typeof(Today_Contents)).Length);
		Cmd("Today_Contents#100.MyRank_Today_Btn_Open");
		Assert.Equal("오늘 순위", Text("World_Rank/Rank_Popup1/title_label2"));
		Assert.Equal("101 위", Text("World_Rank/Rank_Popup1/rank_label1"));

		// Two backs close the popup and the month view, returning to the centre.
		Cmd("back", "back");
		Assert.True(Shown(Center));
		Assert.False(Shown("World_Rank/Rank_Month"));
	}

	[Fact]
	public void Hall_of_fame_opens_a_months_top_five_the_most_firsts_and_my_best()
	{
		Known("나");
		// My 9000 lies nine months back and is the only score in that month.
		server.scores.Add(new Score { device_id = SystemInfo.deviceUniqueIdentifier, score = 9000, date = Month(9) });
		// For months 1 to 8, player i scores 100·i+m, except in months 3 and 6, where player 1
		// gets 2000+m. So player 13 is first in the other six months (1301 in month 1) and player
		// 1 in two.
		for (int m = 1; m <= 8; m++)
			for (int i = 1; i <= 13; i++) Other("선수" + i, (m % 3 == 0 && i == 1 ? 2000 : 100 * i) + m, Month(m), font: i == 13 ? 9 : 0);
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.WorldFame_Btn_Open");

		// Ten fame rows appear. The first is last month, led by 선수13 with 1301, and its top five
		// run down to 선수9 with 901.
		Assert.Equal(10, UnityEngine.Object.FindObjectsOfType(typeof(Fame_Contents)).Length);
		var month = DateTime.Now.AddMonths(-1);
		Assert.Equal((month.Year + "년 " + month.Month + "월", "선수13", "1301"), (Row(typeof(Fame_Contents), 0, "Label1"), Row(typeof(Fame_Contents), 0, "Label2"), Row(typeof(Fame_Contents), 0, "Label3")));

		Cmd("Fame_Contents#0.PressButton_Accept");
		Assert.Equal(month.Year + "년 " + month.Month + "월 Top5", Text("World_Rank/Rank_Popup1/title_label1"));
		Assert.Equal("[000000]1위 [-][985ae3]선수13[-][000000]님 1301점[-]", Text("World_Rank/Rank_Popup1/fame_label1"));
		Assert.Equal("[000000]5위 선수9님 901점[-]", Text("World_Rank/Rank_Popup1/fame_label5"));
		// Row 9 opens no month popup; its my-rank button shows the most firsts: six months for
		// 선수13, in purple.
		Cmd("back", "Fame_Contents#9.PressButton_Accept");
		Assert.False(Shown("World_Rank/Rank_Popup1"));
		Cmd("Fame_Contents#9.MyRank_Fame_Btn_Open");
		Assert.Equal("최다 1위", Text("World_Rank/Rank_Popup1/title_label2"));
		Assert.Equal("6달 1위", Text("World_Rank/Rank_Popup1/rank_label1"));
		Assert.Equal("[985ae3]선수13[-]", Text("World_Rank/Rank_Popup1/rank_label2"));

		// On the best tab my 9000 is first, and World_My_Rank_Http with 3 gives rank 1 with 9000.
		Cmd("back", "WorldRank_Scr.Tap_Best_Btn_Open");
		Assert.Equal("1위   나", Text("World_Rank/Rank_Fame/Title_Label/label2"));
		Assert.Equal(14, UnityEngine.Object.FindObjectsOfType(typeof(Best_Contents)).Length);
		Cmd("GameHttpResult_Scr.World_My_Rank_Http 3");
		Assert.Equal("초고수 순위", Text("World_Rank/Rank_Popup1/title_label2"));
		Assert.Equal(("1 위", "9000"), (Text("World_Rank/Rank_Popup1/rank_label1"), Text("World_Rank/Rank_Popup1/rank_label3")));
	}

	[Fact]
	public void The_best_list_of_100_ends_with_my_best_button_and_an_empty_fame_says_so()
	{
		Known("나");
		for (int i = 1; i <= 100; i++) Other("고수" + i, 1000 + i, Month(0));
		server.scores.Add(new Score { device_id = SystemInfo.deviceUniqueIdentifier, score = 10, date = today });
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.WorldFame_Btn_Open");
		Assert.Equal("데이터가 없습니다.", Row(typeof(Fame_Contents), 0, "Label2"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Fame_Contents)));
		Cmd("Fame_Contents#0.PressButton_Accept");
		Assert.False(Shown("World_Rank/Rank_Popup1"));

		Cmd("WorldRank_Scr.Tap_Best_Btn_Open");
		Assert.Equal(101, UnityEngine.Object.FindObjectsOfType(typeof(Best_Contents)).Length);
		Cmd("Best_Contents#100.MyRank_Best_Btn_Open");
		Assert.Equal("초고수 명단에 없습니다.", Popup());
	}

	[Fact]
	public void Star_balloons_are_listed_saved_and_loaded_back()
	{
		// Stars of 500 and 75 get the rank_star6 and rank_star3 sprites, in that order.
		Known("풍선");
		Other("부자", 0, today, star: 500);
		Other("중간", 0, today, star: 75);
		PlayerPrefs.SetInt("User_Star_Balloon", 10);
		GameMgr.instance.gamesave_information();
		GameMgr.instance.Hack_Star_Balloon_Make();
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.WorldStar_Btn_Open");

		Assert.Equal("1위   부자", Text("World_Rank/Rank_Star/Title_Label/label2"));
		var sprites = UnityEngine.Object.FindObjectsOfType(typeof(UISprite)).Cast<UISprite>().Where(s => s.gameObject.name == "Image_Sprite").Select(s => s.spriteName);
		Assert.Equal(new[] { "rank_star6", "rank_star3" }, sprites);

		Cmd("WorldRank_Scr.Star_Save_Btn_Open");
		Assert.Equal("별풍선 저장하기", Text("World_Rank/Rank_Popup3/title_label"));
		Assert.Equal("보유 : 10개   서버 : 0개", Text("World_Rank/Rank_Popup3/rank_label"));
		Cmd("WorldRank_Scr.Star_Save_Load_Confirm");
		Assert.Equal("별풍선을 입력하세요.", Popup());
		Cmd("Popup_Scr.Yes_OnClick", "type World_Rank/Rank_Popup3/input 45");
		Assert.Equal("10", Text("World_Rank/Rank_Popup3/input/label"));
		Cmd("type World_Rank/Rank_Popup3/input 4", "WorldRank_Scr.Star_Save_Load_Confirm");
		Assert.Equal("저장 완료 보유 : 6개   서버 : 4개", Popup());
		Assert.False(Shown("World_Rank/Rank_Popup3"));
		Assert.Equal(6, PlayerPrefs.GetInt("User_Star_Balloon"));
		Assert.Equal(3, UnityEngine.Object.FindObjectsOfType(typeof(Star_Contents)).Length);

		// Loading clamps 9 to the 4 on the server. Loading 3 gives 9 on the phone and 1 on the
		// server, and the balloon tamper check stays false.
		Cmd("Popup_Scr.Yes_OnClick", "WorldRank_Scr.Star_Load_Btn_Open", "type World_Rank/Rank_Popup3/input 9");
		Assert.Equal("꺼내기", Text("World_Rank/Rank_Popup3/btn1/label"));
		Assert.Equal("4", Text("World_Rank/Rank_Popup3/input/label"));
		Cmd("type World_Rank/Rank_Popup3/input 3", "WorldRank_Scr.Star_Save_Load_Confirm");
		Assert.Equal("불러오기 완료 보유 : 9개   서버 : 1개", Popup());
		Assert.Equal(9, GlobalVars.Guser_star_balloon);
		Assert.False(GameMgr.instance.Hack_Star_Balloon_Chk());
	}

	[Fact]
	public void Reports_and_questions_are_checked_then_sent_and_notices_open()
	{
		// An empty report is refused, then an unknown nick is refused. A known nick is stored as
		// device id, nick and text, and both report views close.
		Known("신고자");
		Other("악당", 0, today);
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.Rank_Popup2_Open", "WorldRank_Scr.Rank_Report_Open", "WorldRank_Scr.Rank_Report_Confirm");
		Assert.Equal("불법유저를 입력해주세요.", Popup());
		Cmd("Popup_Scr.Yes_OnClick", "type World_Rank/Rank_Report/input1 없는사람", "type World_Rank/Rank_Report/input2 욕설을 합니다", "WorldRank_Scr.Rank_Report_Confirm");
		Assert.Equal("등록할 수 없습니다.", Popup());
		Cmd("Popup_Scr.Yes_OnClick", "type World_Rank/Rank_Report/input1 악당", "WorldRank_Scr.Rank_Report_Confirm");
		Assert.Equal("접수가 완료되었습니다.", Popup());
		Assert.Equal(new[] { SystemInfo.deviceUniqueIdentifier, "악당", "욕설을 합니다" }, server.reports.Single());
		Assert.False(Shown("World_Rank/Rank_Report"));
		Assert.False(Shown("World_Rank/Rank_Popup2"));

		// An empty question is refused; the typed text is stored as the question's second field.
		Cmd("Popup_Scr.Yes_OnClick", "WorldRank_Scr.Rank_Popup2_Open", "WorldRank_Scr.Rank_Question_Open", "WorldRank_Scr.Rank_Questiont_Confirm");
		Assert.Equal("내용을 입력해주세요.", Popup());
		Cmd("Popup_Scr.Yes_OnClick", "type World_Rank/Rank_Question/input 점수가 안 올라가요", "WorldRank_Scr.Rank_Questiont_Confirm");
		Assert.Equal("접수가 완료되었습니다.", Popup());
		Assert.Equal("점수가 안 올라가요", server.questions.Single()[1]);

		// The help list shows two notices, and back from a notice returns to the list.
		Cmd("Popup_Scr.Yes_OnClick", "WorldRank_Scr.Rank_Popup2_Open", "WorldRank_Scr.Rank_Help_Open");
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType(typeof(Help_Contents)).Length);
		Cmd("Help_Contents#1.PressButton_Accept");
		Assert.Equal("점검 안내", Text("World_Rank/Rank_Help_Popup/title_label"));
		Assert.Equal("매주 수요일 새벽 4시에 서버 점검이 있습니다.", Text("World_Rank/Rank_Help_Popup/content_label"));
		Cmd("back");
		Assert.False(Shown("World_Rank/Rank_Help_Popup"));
		Assert.True(Shown("World_Rank/Rank_Help"));
	}

	[Fact]
	public void Community_is_not_ready_and_its_tabs_switch()
	{
		// The list button only toasts that it is not ready, while the write and list tabs switch
		// which view is active.
		Known("모임");
		Cmd("GameMain_Scr.WorldRank_Btn_Open", "WorldRank_Scr.World_Commu_List_Btn_Open");
		Assert.Contains("[toast] 준비 중입니다...", console.ToString());

		Cmd("WorldRank_Scr.World_Commu_Wirte_Tab_Open");
		Assert.True(Scene.Node("World_Rank/Comu_All_List/Comu_Write").gameObject.activeSelf);
		Assert.False(Scene.Node("World_Rank/Comu_All_List/List_Scr_Mgr").gameObject.activeSelf);
		Cmd("WorldRank_Scr.World_Commu_List_Tab_Open");
		Assert.False(Scene.Node("World_Rank/Comu_All_List/Comu_Write").gameObject.activeSelf);
		Assert.True(Scene.Node("World_Rank/Comu_All_List/List_Scr_Mgr").gameObject.activeSelf);
	}

	[Fact]
	public void Closing_the_world_ranking_brings_back_the_landscape_main_screen()
	{
		// Leaving the ranking restores the landscape main menu and its MainSori5 sound.
		Known("복귀");
		Cmd("GameMain_Scr.WorldRank_Btn_Open");
		Assert.True(Shown(Center));
		Cmd("back");
		Assert.Equal(1280, Screen.width);
		Assert.True(Shown("Game_Main/Main_Menu"));
		Assert.False(Shown("World_Rank"));
		Assert.Contains("sound: MainSori5", Scene.Show());
	}

	[Fact]
	public void A_failed_connection_asks_to_retry_and_yes_repeats_the_request()
	{
		// Binding to port 0 picks a free port, and stopping the listener leaves nothing there, so
		// the first request fails with the connection notice, which back does not close. The
		// server is then started on that same URL, and yes repeats the request, which now reaches
		// the nick prompt.
		var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Start();
		GlobalVars.Gweburl = "http://127.0.0.1:" + port + "/";
		Cmd("GameMain_Scr.WorldRank_Btn_Open");
		Assert.Equal("인터넷 연결이 필요합니다.", Popup());
		Cmd("back");
		Assert.Equal(1, Popups());

		StartServer(GlobalVars.Gweburl);
		Cmd("Popup_Scr.Yes_OnClick");
		Assert.Equal("닉네임 입력", Popup());
	}
	[Fact]
	public void The_purple_nick_is_restored_from_the_server_and_a_nick_card_renames()
	{
		// With no purple record on the server, restoring item4 reports no purchase history; once
		// font_type 9 is set there, restoring grants item4 on the phone.
		Known("옛이름");
		Other("남의것", 0, today);
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Nmart_Tap_Btn_Open", "GameMain_Scr.Nmart_Item4_Buy_Btn2");
		Assert.Equal("구매 이력이 없습니다.", Popup());

		server.players[SystemInfo.deviceUniqueIdentifier].font_type = 9;
		Cmd("Popup_Scr.Yes_OnClick", "GameMain_Scr.Nmart_Item4_Buy_Btn2");
		Assert.Equal("복구가 완료되었습니다.", Popup());
		Assert.Equal(1, PlayerPrefs.GetInt("User_Item4_Cnt"));

		// A nick card refuses a taken nick. A free nick is saved on the server, and the card is
		// spent, leaving the count label at 0.
		PlayerPrefs.SetInt("User_Item5_Cnt", 1);
		Cmd("Popup_Scr.Yes_OnClick", "GameMain_Scr.Nmart_Item5_Buy_Btn2", "type Game_Main/Popup_Scr(Clone)/Input 남의것", "Popup_Scr.Yes_OnClick");
		Assert.Equal("동일한 닉네임이 있습니다.", Popup());
		Cmd("Popup_Toast_Scr.Yes_OnClick", "type Game_Main/Popup_Scr(Clone)/Input 새이름", "Popup_Scr.Yes_OnClick");
		Assert.Equal("새이름님으로 변경되었습니다.", Popup());
		Assert.Equal("새이름", server.players[SystemInfo.deviceUniqueIdentifier].nick);
		Assert.Equal(0, PlayerPrefs.GetInt("User_Item5_Cnt"));
		Assert.Equal("0", Text("Game_Main/Game_Info/Nmart/Nick_Num_Label"));
	}

	[Fact]
	public void A_phone_unknown_to_the_server_cannot_rename()
	{
		// A device the server does not know is told to create a nick in the world ranking first,
		// and keeps its card.
		StartServer();
		Start();
		PlayerPrefs.SetInt("User_Item5_Cnt", 1);
		Cmd("GameMain_Scr.GameInfo_Btn_Open", "GameMain_Scr.Nmart_Item5_Buy_Btn2", "type Game_Main/Popup_Scr(Clone)/Input 새이름", "Popup_Scr.Yes_OnClick");
		Assert.Equal("월드랭킹에 접속하여 닉네임을 생성해 주세요.", Popup());
		Assert.Equal(1, PlayerPrefs.GetInt("User_Item5_Cnt"));
	}
}
