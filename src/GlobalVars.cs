using System;
using System.Collections.Generic;

/// <summary>
/// Values shared by every screen: the game and HTTP state, the popup numbers, the server address,
/// the player's saved counts (GameMgr.gamesave_information loads them) and the world lists.
/// </summary>
public static class GlobalVars
{
	//-----------------------------------------------------------------------------------------------------------------------
	// Game
	//-----------------------------------------------------------------------------------------------------------------------

	// 0 초기화, 1 플레이, 2 잡힘, 3 시간 초과, 5 점수
	public static int GAME_STATUS = 0;

	public static float Ggame_ver = 1.0f;
	public static int Ggame_type = 1;
	// 0 : 안드로이드, 1 : 아이폰
	public static int Gdevice_type = 0;
	public static bool Ggame_ad_launch_chk = true;

	public static int Gmain_sound_num = 1;
	public static int Gpopup_num = 0;
	public static int Gpopup_toast_num = 0;

	//-----------------------------------------------------------------------------------------------------------------------
	// Server
	//-----------------------------------------------------------------------------------------------------------------------

	// 랭킹 서버 주소 (이 기기의 서버를 가리킨다, 시작할 때 바꿀 수 있다)
	public static string Gweburl = "http://localhost:8080/";

	public static string Gweburl_upload_url
	{
		get { return Gweburl + "upload/"; }
	}

	public static int Http_Status = 0;
	public static string Gaccount_id = string.Empty;
	public static string Gupload_pic_path = string.Empty;

	//-----------------------------------------------------------------------------------------------------------------------
	// User Data
	//-----------------------------------------------------------------------------------------------------------------------

	public static int Guser_bronze_medal = 0;
	public static int Guser_silver_medal = 0;
	public static int Guser_gold_medal = 0;
	public static int Guser_best_score = 0;
	public static int Guser_reg_score_chk = 0;
	public static int Guser_item1_cnt = 0;
	public static int Guser_item2_cnt = 0;
	public static int Guser_item3_cnt = 0;
	public static int Guser_item4_cnt = 0;
	public static int Guser_item5_cnt = 0;
	public static int Guser_star_balloon = 0;
	public static int Ghack_prevent_item1_cnt = 0;
	public static int Ghack_prevent_item3_cnt = 0;

	public static List<post_score_entry> Guser_score_List = new List<post_score_entry>();

	//-----------------------------------------------------------------------------------------------------------------------
	// World Lists
	//-----------------------------------------------------------------------------------------------------------------------

	public static List<world_rank_entry> Gworld_rank_List = new List<world_rank_entry>();
	public static List<world_rank_entry> Gworld_today_List = new List<world_rank_entry>();
	public static List<world_fame_entry> Gworld_fame_List = new List<world_fame_entry>();
	public static List<world_best_entry> Gworld_best_List = new List<world_best_entry>();
	public static List<world_star_entry> Gworld_star_List = new List<world_star_entry>();
	public static List<world_adv_entry> Gworld_adv_List = new List<world_adv_entry>();

	/// <summary>
	/// The wall clock in milliseconds.
	/// </summary>
	public static long GetCurrentMilliseconds()
	{
		return (long)( DateTime.UtcNow - new DateTime( 1970, 1, 1 ) ).TotalMilliseconds;
	}
}
