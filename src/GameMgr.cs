/*
 * Holds the state every screen shares in one GameMgr object, reached through instance.
 * gamesave_information loads the counts from PlayerPrefs into GlobalVars, and JSON copies in the
 * data folder let the Hack_Prevent checks spot counts that no longer match. Screens and popups
 * push codes onto backkey_list, and System_Backkey acts on the top code. Popups are cloned from
 * the prefab fields under UI Root and tracked in popup_list. Only one HTTP request runs at a time:
 * Http_Request stores the reply in ResultJson_Data and raises http_result_success_chk or
 * http_result_fail_chk for GameHttpResult_Scr to act on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using JsonFx.Json;
using SimpleJSON;

/// <summary>
/// Services every screen shares: the saved data and its tamper checks, the back-key stack, the
/// popups, the HTTP requests to the ranking server and the screen orientation.
/// </summary>
public class GameMgr : MonoBehaviour
{
	//-----------------------------------------------------------------------------------------------------------------------
	// Main Controller
	//-----------------------------------------------------------------------------------------------------------------------

	// singleton
	static GameMgr s_Instance = null;

	/// <summary>
	/// Caches the first GameMgr found. Only when none is alive is a new object with a bare GameMgr
	/// created, and none of its prefab fields are set.
	/// </summary>
	public static GameMgr instance
	{
		get
		{
			if ( s_Instance == null )
			{
				s_Instance = FindObjectOfType( typeof( GameMgr ) ) as GameMgr;
			}

			if ( s_Instance == null )
			{
				// Create game object and add component
				GameObject go = new GameObject( "GameMgr" );
				s_Instance = go.AddComponent( typeof( GameMgr ) ) as GameMgr;
			}

			return s_Instance;
		}
	}

	protected void OnApplicationQuit()
	{
		// Clears the cache so that a later lookup searches again.
		s_Instance = null;
	}

	// UI Root : popups go under its World_Rank in portrait, else under its Game_Main
	public GameObject PrefabRoot;

	public GameObject Popup_Prefeb;         // Popup_Scr
	public GameObject Toast_Prefeb;         // Popup_Toast_Scr
	public GameObject Pic_Choice_Prefeb;    // Popup_Pic_Choice_Scr
	public GameObject Picture_Prefeb;       // Popup_Pic_Load_Scr
	/// <summary>
	/// Progress_Prefeb and Background_Prefeb are cloned by Popup_Add, with at most one clone of
	/// each at a time.
	/// </summary>
	public GameObject Progress_Prefeb;
	public GameObject Background_Prefeb;

	//-----------------------------------------------------------------------------------------------------------------------
	// Orientation
	//-----------------------------------------------------------------------------------------------------------------------

	public bool System_Landscape_Chk;
	public bool System_Portrait_Chk;

	//-----------------------------------------------------------------------------------------------------------------------
	// Back Key
	//-----------------------------------------------------------------------------------------------------------------------

	// Screens push their own codes (0 main, 2 game, 3 score, 4 info, ...); popups push these.
	const int BACKKEY_POPUP = 90;
	const int BACKKEY_PIC_POPUP = 92;
	/// <summary>
	/// BACKKEY_LOCK has no case in System_Backkey's switch, so a locked popup on top falls to
	/// default and is ignored.
	/// </summary>
	const int BACKKEY_LOCK = 98;

	/// <summary>
	/// backkey_list is a stack whose last element is the top. popup_list holds open popups in
	/// opening order.
	/// </summary>
	List<int> backkey_list = new List<int>();
	List<GameObject> popup_list = new List<GameObject>();

	/// <summary>
	/// While progress_bar_obj is non-null, System_Backkey does nothing.
	/// </summary>
	GameObject progress_bar_obj;
	GameObject background_obj;

	//-----------------------------------------------------------------------------------------------------------------------
	// Http
	//-----------------------------------------------------------------------------------------------------------------------

	public bool http_result_success_chk = false;
	/// <summary>
	/// Nothing in this file sets these flags back to false.
	/// </summary>
	public bool http_result_fail_chk = false;
	public string ResultJson_Data = string.Empty;

	// The last request, kept so that popup 80 can repeat it
	public int http_retry_save_cmd;
	public string http_retry_save_weburl;
	public WWWForm http_retry_save_data;
	public bool http_retry_save_file;
	public bool http_retry_orientation_type;

	/// <summary>
	/// Set true for the whole time a request is in flight.
	/// </summary>
	bool http_request_chk = false;

	void Awake()
	{
		// Runs when the object becomes active, which Scene.Build delays until everything is wired.
		GlobalVars.Gaccount_id = SystemInfo.deviceUniqueIdentifier;
	}

	//=================================================================================================================
	// Game Data
	//=================================================================================================================

	public void gamesave_information()
	{
		// Saves pending PlayerPrefs first, then reads every count back; a missing key reads as 0.
		PlayerPrefs.Save();

		GlobalVars.Guser_bronze_medal = PlayerPrefs.GetInt( "User_Bronze_Medal", 0 );
		GlobalVars.Guser_silver_medal = PlayerPrefs.GetInt( "User_Silver_Medal", 0 );
		GlobalVars.Guser_gold_medal = PlayerPrefs.GetInt( "User_Gold_Medal", 0 );
		GlobalVars.Guser_best_score = PlayerPrefs.GetInt( "User_Best_Score", 0 );
		GlobalVars.Guser_reg_score_chk = PlayerPrefs.GetInt( "User_Reg_Score_Chk", 0 );
		GlobalVars.Guser_item1_cnt = PlayerPrefs.GetInt( "User_Item1_Cnt", 0 );
		GlobalVars.Guser_item2_cnt = PlayerPrefs.GetInt( "User_Item2_Cnt", 0 );
		GlobalVars.Guser_item3_cnt = PlayerPrefs.GetInt( "User_Item3_Cnt", 0 );
		GlobalVars.Guser_item4_cnt = PlayerPrefs.GetInt( "User_Item4_Cnt", 0 );
		GlobalVars.Guser_item5_cnt = PlayerPrefs.GetInt( "User_Item5_Cnt", 0 );
		GlobalVars.Guser_star_balloon = PlayerPrefs.GetInt( "User_Star_Balloon", 0 );
		GlobalVars.Ghack_prevent_item1_cnt = PlayerPrefs.GetInt( "Hack_Prevent_Item1_Cnt", 0 );
		GlobalVars.Ghack_prevent_item3_cnt = PlayerPrefs.GetInt( "Hack_Prevent_Item3_Cnt", 0 );

		// When the file is missing, LoadData gives null and an empty list is used instead.
		GlobalVars.Guser_score_List = LoadData<List<post_score_entry>>( "User_Score_List" ) ?? new List<post_score_entry>();
	}

	public void SaveData( string temp_key, object temp_data )
	{
		// PlayerPrefs first, so the counts on disk always match the copy written here
		PlayerPrefs.Save();
		// The key becomes the file name in the data folder, so Hack_Prevent_Medal is written to
		// Hack_Prevent_Medal.json and replaces any earlier copy.
		File.WriteAllText( Path.Combine( Application.persistentDataPath, temp_key + ".json" ), JsonWriter.Serialize( temp_data ) );
	}

	T LoadData<T>( string temp_key )
	{
		string temp_path = Path.Combine( Application.persistentDataPath, temp_key + ".json" );

		// A missing file gives default(T), which is null for arrays and lists.
		return File.Exists( temp_path ) ? JsonReader.Deserialize<T>( File.ReadAllText( temp_path ) ) : default( T );
	}

	//=================================================================================================================
	// Hack Prevent : the counts are kept again in a JSON save; counts that differ from it were changed outside the game
	//=================================================================================================================

	public void Hack_Prevent_Medal_Make()
	{
		// Written in the order bronze, silver, gold; Hack_Prevent_Medal_Chk compares by index in
		// the same order.
		SaveData( "Hack_Prevent_Medal", new int[] { GlobalVars.Guser_bronze_medal, GlobalVars.Guser_silver_medal, GlobalVars.Guser_gold_medal } );
	}

	public bool Hack_Prevent_Medal_Chk()
	{
		// A missing file counts as all zeros. Medals 0, 0, 0 then give false, while bronze 2 gives
		// true.
		int[] temp_medal = LoadData<int[]>( "Hack_Prevent_Medal" ) ?? new int[ 3 ];

		return temp_medal[ 0 ] != GlobalVars.Guser_bronze_medal || temp_medal[ 1 ] != GlobalVars.Guser_silver_medal || temp_medal[ 2 ] != GlobalVars.Guser_gold_medal;
	}

	public void Hack_Prevent_Medal_Init()
	{
		GlobalVars.Guser_bronze_medal = 0;
		GlobalVars.Guser_silver_medal = 0;
		GlobalVars.Guser_gold_medal = 0;
		// SetInt alone does not save; Hack_Prevent_Medal_Make goes through SaveData, whose
		// PlayerPrefs.Save writes these zeros before the JSON copy.
		PlayerPrefs.SetInt( "User_Bronze_Medal", 0 );
		PlayerPrefs.SetInt( "User_Silver_Medal", 0 );
		PlayerPrefs.SetInt( "User_Gold_Medal", 0 );

		// Rewrites the copy, so the next check returns false.
		Hack_Prevent_Medal_Make();
	}

	public void Hack_Star_Balloon_Make()
	{
		SaveData( "Hack_Star_Balloon", new int[] { GlobalVars.Guser_star_balloon } );
	}

	public bool Hack_Star_Balloon_Chk()
	{
		// As with the medals, a missing file counts as 0 balloons.
		int[] temp_balloon = LoadData<int[]>( "Hack_Star_Balloon" ) ?? new int[ 1 ];

		return temp_balloon[ 0 ] != GlobalVars.Guser_star_balloon;
	}

	public void Hack_Star_Balloon_Init()
	{
		GlobalVars.Guser_star_balloon = 0;
		PlayerPrefs.SetInt( "User_Star_Balloon", 0 );

		// Rewrites the copy, so the next Hack_Star_Balloon_Chk returns false.
		Hack_Star_Balloon_Make();
	}

	//=================================================================================================================
	// Android Back Key
	//=================================================================================================================

	public void System_Backkey_insert( int temp_code )
	{
		backkey_list.Add( temp_code );
	}

	public void System_Backkey_delete()
	{
		// Popping an empty stack does nothing.
		if ( backkey_list.Count > 0 )
		{
			backkey_list.RemoveAt( backkey_list.Count - 1 );
		}
	}

	/// <summary>
	/// On the back key, closes the screen or popup whose code is on top. Nothing happens while the
	/// progress bar is open or when the top popup is locked.
	/// </summary>
	public void System_Backkey()
	{
		// Acts only in the frame the key goes down, so holding it closes one thing.
		if ( !Input.GetKeyDown( KeyCode.Escape ) || backkey_list.Count == 0 || progress_bar_obj != null )
		{
			return;
		}

		// Codes not listed, such as 98, fall to default and are ignored.
		switch ( backkey_list[ backkey_list.Count - 1 ] )
		{
			case 0: GameMain_Scr.instance.Tnk_Exit_Prepare(); break;
			case 2:
			case 3: GameMain_Scr.instance.Start_Btn_Close(); break;
			case 4: GameMain_Scr.instance.GameInfo_Btn_Close(); break;
			case 5: GameMain_Scr.instance.WorldRank_Btn_Close(); break;
			case 6: GameMain_Scr.instance.Help_Btn_Close(); break;
			case 7: GameMain_Scr.instance.Info_Free_Menu_Close(); break;
			case 8: GameMain_Scr.instance.Info_Video_Menu_Close(); break;
			case 11: WorldRank_Scr.instance.WorldRanking_Btn_Close(); break;
			case 12: WorldRank_Scr.instance.WorldFame_Btn_Close(); break;
			case 13: WorldRank_Scr.instance.WorldStar_Btn_Close(); break;
			case 15: WorldRank_Scr.instance.World_Comu_Contents_Btn_Close(); break;
			case 30: WorldRank_Scr.instance.Rank_Popup1_Close(); break;
			case 31: WorldRank_Scr.instance.Rank_Popup2_Close(); break;
			case 32: WorldRank_Scr.instance.Rank_Report_Close(); break;
			case 33: WorldRank_Scr.instance.Rank_Question_Close(); break;
			case 34: WorldRank_Scr.instance.Rank_Help_Close(); break;
			case 35: WorldRank_Scr.instance.Rank_Help_Popup_Close(); break;
			case 36: WorldRank_Scr.instance.Rank_Popup3_Close(); break;
			// The back key on an ordinary popup acts like its No button; picture popups get
			// Close_OnClick instead.
			case BACKKEY_POPUP: Popup_Top().SendMessage( "No_OnClick" ); break;
			case BACKKEY_PIC_POPUP: Popup_Top().SendMessage( "Close_OnClick" ); break;
			default: break;
		}
	}

	GameObject Popup_Top()
	{
		// Destroyed popups compare equal to null in Unity and are pruned, so the newest popup
		// still open is returned.
		popup_list.RemoveAll( temp_popup => temp_popup == null );

		return popup_list[ popup_list.Count - 1 ];
	}

	//=================================================================================================================
	// Popup
	//=================================================================================================================

	/// <summary>
	/// portrait_chk : under World_Rank, else Game_Main. lock_chk : the back key cannot close it.
	/// no_chk : a No button beside Yes. sound_chk : the alert sound plays.
	/// </summary>
	GameObject Popup_Open( GameObject temp_prefab, bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string title_str, string text_str )
	{
		GameObject popup = Popup_Add( temp_prefab, portrait_chk );

		// Every popup from this prefab must hold Title_Label, Text_Label, Input and No_Btn
		// children.
		popup.transform.Find( "Title_Label" ).GetComponent<UILabel>().text = title_str;
		popup.transform.Find( "Text_Label" ).GetComponent<UILabel>().text = text_str;
		popup.transform.Find( "Input" ).gameObject.SetActive( false );
		popup.transform.Find( "No_Btn" ).gameObject.SetActive( no_chk );

		// The popup and its back-key code are pushed together, so a code of 90 on top refers to
		// the newest popup.
		popup_list.Add( popup );
		System_Backkey_insert( lock_chk ? BACKKEY_LOCK : BACKKEY_POPUP );

		if ( sound_chk )
		{
			GameMain_Scr.instance.Nmart_Sound_On_n( 99 );
		}

		return popup;
	}

	GameObject Popup_Add( GameObject temp_prefab, bool portrait_chk )
	{
		GameObject popup = Instantiate( temp_prefab ) as GameObject;
		// True puts the popup under World_Rank; false puts it under Game_Main.
		popup.transform.parent = PrefabRoot.transform.Find( portrait_chk ? "World_Rank" : "Game_Main" );

		return popup;
	}

	public void Popup1( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string text_str )
	{
		Popup_Open( Popup_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, string.Empty, text_str );
	}

	public void Popup2( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string title_str, string text_str )
	{
		// Popup2 and Popup4 open the same prefab the same way.
		Popup_Open( Popup_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, title_str, text_str );
	}

	/// <summary>
	/// The popup with an input (the nickname). select_chk selects the input at once; text_str is its
	/// starting text.
	/// </summary>
	public void Popup3( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, bool select_chk, string title_str, string text_str )
	{
		// Popup_Open hides Input, and it is shown again below. text_str becomes the input's value,
		// not the popup's text.
		GameObject popup = Popup_Open( Popup_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, title_str, string.Empty );

		popup.transform.Find( "Input" ).gameObject.SetActive( true );
		popup.transform.Find( "Input" ).GetComponent<UIInput>().value = text_str;
		popup.transform.Find( "Input" ).GetComponent<UIInput>().isSelected = select_chk;
	}

	public void Popup4( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string title_str, string text_str )
	{
		Popup_Open( Popup_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, title_str, text_str );
	}

	public void Toast1( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string text_str )
	{
		// Toasts go through the same path, so they also push a back-key code.
		Popup_Open( Toast_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, string.Empty, text_str );
	}

	public void Toast2( bool portrait_chk, bool lock_chk, bool no_chk, bool sound_chk, string title_str, string text_str )
	{
		Popup_Open( Toast_Prefeb, portrait_chk, lock_chk, no_chk, sound_chk, title_str, text_str );
	}

	//=================================================================================================================
	// Picture Popup (World Rank)
	//=================================================================================================================

	public void Popup_Pic_Choice_Open()
	{
		// Picture popups skip Popup_Open: no labels are set and the back-key code is 92.
		popup_list.Add( Popup_Add( Pic_Choice_Prefeb, true ) );
		System_Backkey_insert( BACKKEY_PIC_POPUP );
	}

	public void Popup_Pic_Choice_Close()
	{
		Popup_Pic_Choice_Scr.instance.Close_OnClick();
	}

	public void Popup_Picture_Open()
	{
		popup_list.Add( Popup_Add( Picture_Prefeb, true ) );
		System_Backkey_insert( BACKKEY_PIC_POPUP );
	}

	//=================================================================================================================
	// Progress Bar, Background
	//=================================================================================================================

	public void Progress_Bar_Open( bool portrait_chk )
	{
		if ( progress_bar_obj == null )
		{
			// A second Open while a bar exists keeps the first one, even when portrait_chk
			// differs.
			progress_bar_obj = Popup_Add( Progress_Prefeb, portrait_chk );
		}
	}

	public void Progress_Bar_Close()
	{
		Destroy( progress_bar_obj );
		// Unity destroys objects only at the end of the frame, so the field is cleared at once;
		// the back key and a new Open then see the bar as gone straight away.
		progress_bar_obj = null;
	}

	public void Background_Open( bool portrait_chk )
	{
		if ( background_obj == null )
		{
			background_obj = Popup_Add( Background_Prefeb, portrait_chk );
		}
	}

	public void Background_Close()
	{
		Destroy( background_obj );
		background_obj = null;
	}

	//=================================================================================================================
	// Http
	//=================================================================================================================

	/// <summary>
	/// temp_cmd 0 : GET, 1 : POST of the form, 2 : POST that also carries profile_image.png when
	/// temp_file is true. The reply goes to GameHttpResult_Scr through the success and fail flags.
	/// One request at a time: the progress bar covers the screen until its reply.
	/// </summary>
	public void GetHttpRequest_Data( int temp_cmd, string temp_weburl, WWWForm temp_data, bool temp_file, bool orientation_type )
	{
		// A request made while one is in flight is dropped, not queued, and the saved fields keep
		// the first request.
		if ( http_request_chk )
		{
			return;
		}

		// Saved before the coroutine starts, because Http_Request reads its arguments only from
		// these fields.
		http_retry_save_cmd = temp_cmd;
		http_retry_save_weburl = temp_weburl;
		http_retry_save_data = temp_data;
		http_retry_save_file = temp_file;
		http_retry_orientation_type = orientation_type;

		StartCoroutine( Http_Request() );
	}

	IEnumerator Http_Request()
	{
		http_request_chk = true;
		GameHttpResult_Scr.instance.Http_Loding_Progress( true, http_retry_orientation_type );

		WWW www;

		if ( http_retry_save_cmd == 0 )
		{
			www = new WWW( http_retry_save_weburl );
		}
		else
		{
			if ( http_retry_save_cmd == 2 && http_retry_save_file )
			{
				// Reads profile_image.png from the data folder and sends it as p_file.
				http_retry_save_data.AddBinaryData( "p_file", File.ReadAllBytes( Path.Combine( Application.persistentDataPath, "profile_image.png" ) ), "profile_image.png", "image/png" );
			}

			www = new WWW( http_retry_save_weburl, http_retry_save_data );
		}

		yield return www;

		// Cleared before the reply is handled, so a repeat started from popup 80 is not blocked.
		http_request_chk = false;
		GameHttpResult_Scr.instance.Http_Loding_Progress( false, http_retry_orientation_type );

		if ( !string.IsNullOrEmpty( www.error ) )
		{
			// Popup 80 : its Yes repeats the request
			GlobalVars.Gpopup_num = 80;
			// The popup is locked, so the back key cannot dismiss it.
			Popup1( http_retry_orientation_type, true, true, true, "인터넷 연결이 필요합니다." );
		}
		else
		{
			ResultJson_Data = www.text;

			// The reply's result field decides: {"result":1} sets the success flag and
			// {"result":0} sets the fail flag.
			if ( JSON.Parse( ResultJson_Data )[ "result" ].AsInt > 0 )
			{
				http_result_success_chk = true;
			}
			else
			{
				http_result_fail_chk = true;
			}
		}
	}

	public IEnumerator Load_GetTexture( string temp_url, int index_num, System.Action<Texture2D, int> callback )
	{
		WWW www = new WWW( temp_url );

		yield return www;

		// The index is passed back unchanged, so a row such as Best_Contents can tell whether the
		// picture is still its own.
		callback( string.IsNullOrEmpty( www.error ) ? www.texture : null, index_num );
	}

	public IEnumerator Popup_GetTexture( string temp_url, System.Action<Texture2D> callback )
	{
		// Wraps Load_GetTexture with index 0 and drops the index. The caller must still start the
		// returned enumerator as a coroutine.
		return Load_GetTexture( temp_url, 0, ( texture, index_num ) => callback( texture ) );
	}

	//=================================================================================================================
	// Orientation
	//=================================================================================================================

	public void System_Orientation_LandscapeLeft()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public void System_Orientation_Portrait()
	{
		Screen.orientation = ScreenOrientation.Portrait;
	}
}
