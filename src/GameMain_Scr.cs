/*
 * Runs the title screen of a Unity game as a singleton MonoBehaviour. It switches between menu
 * panels, plays the menu voice clips, runs a shop that trades bronze, silver and gold medals and
 * star balloons for items, and fronts the AdMob, TNK and Unity Ads calls. Most state lives outside
 * the class: counts and the sound and popup numbers in GlobalVars and PlayerPrefs, and saved-data
 * loading, the Hack_* check/make/init trio and popups in GameMgr. Each medal or balloon purchase
 * and the medal exchange follow one order: reload with gamesave_information, run the matching
 * Hack_*_Chk, change and save the counts, call the matching Hack_*_Make, then refresh the labels.
 * Update polls the back key, completes the landscape/portrait swap that WorldRank_Btn_Open and
 * WorldRank_Btn_Close start through two GameMgr flags, and polls GameHttpResult_Scr for HTTP
 * results each frame. Most panel Open methods register a back-key code with GameMgr, and the
 * matching Close methods delete it.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds.Api;

using UnityEngine.Advertisements;

using Prime31;

/// <summary>
/// The GameObject must also carry an AudioSource, since every sound method fetches it with
/// GetComponent&lt;AudioSource&gt;(). PrefabRoot needs children named Game_Main and World_Rank, and
/// PrefabMain needs Main_Menu, Game_Start, Game_Info, Game_Help, Free_Popup and Video_Popup.
/// Transform.Find returns null for a missing name, and the chained .gameObject then throws a
/// NullReferenceException.
/// </summary>
public class GameMain_Scr : MonoBehaviour
{
	/// <summary>
	/// One generator is shared by the menu-voice choice in the Open methods and the gold-medal draw
	/// in HandleShowResult. System.Random.Next(min, max) excludes max, so Next(1, 6) yields 1 to 5
	/// and Next(0, 12) yields 0 to 11.
	/// </summary>
	System.Random Rand_Num = new System.Random();

	/// <summary>
	/// AdMob banner unit ID, used both by the GoogleMobileAds BannerView in Banner_Request_Init and
	/// by the Prime31 createBanner call in Banner_Request.
	/// </summary>
	protected string admob_banner_id = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
	/// <summary>
	/// AdMob interstitial unit ID; RequestInterstitial builds a new InterstitialAd from it each
	/// time it runs.
	/// </summary>
	protected string admob_interstitial_id = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";




	//-----------------------------------------------------------------------------------------------------------------------
	// Main Controller
	//-----------------------------------------------------------------------------------------------------------------------

	// singleton
	static GameMain_Scr s_Instance = null;

	/// <summary>
	/// Lazy lookup: the cached reference is used if set, otherwise the scene is searched with
	/// FindObjectOfType. Only if that finds nothing is a new GameObject created with this component
	/// added. A created instance has no PrefabRoot, PrefabMain, clips or AudioSource assigned, so
	/// the panel and sound methods depend on the copy placed in the scene.
	/// </summary>
	public static GameMain_Scr instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(GameMain_Scr)) as GameMain_Scr;
			}

			if (s_Instance == null)
			{
				// Create game object and add component
				GameObject go = new GameObject("GameMain_Scr");
				s_Instance = go.AddComponent(typeof(GameMain_Scr)) as GameMain_Scr;
			}

			return s_Instance;
		}
	}

	protected void OnApplicationQuit()
	{
		// Drops the cached static reference when the application quits, so the field stops
		// pointing at a component that is being torn down.
		s_Instance = null;
	}


	/// <summary>
	/// Root whose children Game_Main and World_Rank are swapped by Update and WorldRank_Btn_Open as
	/// the orientation changes.
	/// </summary>
	public GameObject PrefabRoot;

	/// <summary>
	/// Parent of the menu panels that the button methods activate and deactivate by child name.
	/// </summary>
	public GameObject PrefabMain;

	bool pause_state;     //pause state
	bool focus_state;     //focus state

	//-----------------------------------------------------------------------------------------------------------------------
	// Main Sound
	//-----------------------------------------------------------------------------------------------------------------------

	public AudioClip MainSori1;
	/// <summary>
	/// MainSori1 to MainSori9 map one to one onto GlobalVars.Gmain_sound_num values 1 to 9 in
	/// Main_Sound_On. Each has a matching Balloon_Label1 to Balloon_Label9 under Main_Menu.
	/// </summary>
	public AudioClip MainSori2;
	public AudioClip MainSori3;
	public AudioClip MainSori4;
	public AudioClip MainSori5;
	public AudioClip MainSori6;
	public AudioClip MainSori7;
	public AudioClip MainSori8;
	public AudioClip MainSori9;

	/// <summary>
	/// NmartItem1 to NmartItem6, NmartGold7 and NmartBalloon8 are the clips for Nmart_Sound_On_n
	/// codes 1 to 8. Code 7 follows a medal gain, and code 8 follows spending star balloons.
	/// </summary>
	public AudioClip NmartItem1;
	public AudioClip NmartItem2;
	public AudioClip NmartItem3;
	public AudioClip NmartItem4;
	public AudioClip NmartItem5;
	public AudioClip NmartItem6;

	public AudioClip NmartGold7;
	public AudioClip NmartBalloon8;

	/// <summary>
	/// SystemSori1 and SystemSori2 answer codes 98 and 99. Code 98 is the tap and refusal sound
	/// used throughout the class.
	/// </summary>
	public AudioClip SystemSori1;
	public AudioClip SystemSori2;


	//-----------------------------------------------------------------------------------------------------------------------
	// Medal Info
	//-----------------------------------------------------------------------------------------------------------------------

	protected int nmart_item_choice_cnt;

	//-----------------------------------------------------------------------------------------------------------------------
	// Game Start
	//-----------------------------------------------------------------------------------------------------------------------

	public int game_interstitial_cnt = 0;


	//-----------------------------------------------------------------------------------------------------------------------
	// Apps Premium
	//-----------------------------------------------------------------------------------------------------------------------

	public int game_prize_value = 0;
	public float hack_prevent_prize_value5 = 0f;
	public float hack_prevent_prize_value25 = 0f;

	//-----------------------------------------------------------------------------------------------------------------------
	// AdMob(Banner, Interstitial Ad)
	//-----------------------------------------------------------------------------------------------------------------------

	protected BannerView bannerView;
	/// <summary>
	/// This interstitial is reused until it is no longer loaded. Interstitial_Request replaces it
	/// only when it is null or IsLoaded() is false, and Interstitial_Display needs it to exist.
	/// </summary>
	protected InterstitialAd interstitial;

	//-----------------------------------------------------------------------------------------------------------------------
	// Unity Ads
	//-----------------------------------------------------------------------------------------------------------------------

	// unity_ads_cmd
	// 1 : 금메달 무료충전소
	// 2 : 금메달 게임
	public int unity_ads_cmd = 0;

	//-----------------------------------------------------------------------------------------------------------------------
	// TNK
	//-----------------------------------------------------------------------------------------------------------------------

	public bool tnkad_exit_prepare_chk = false;

	//-----------------------------------------------------------------------------------------------------------------------
	// Game Start Init
	//-----------------------------------------------------------------------------------------------------------------------
	void Awake()
	{
		// Starts with the landscape flag false (awaited) and the portrait flag true (idle). The
		// first Update that sees width greater than height therefore activates Game_Main; Update
		// explains how the two flags act.
		GameMgr.instance.System_Landscape_Chk = false;
		GameMgr.instance.System_Portrait_Chk = true;

		GameMgr.instance.System_Orientation_LandscapeLeft();

		// Registers back-key code 0 for the main menu. The panel Open methods register further
		// codes and their Close methods delete them.
		GameMgr.instance.System_Backkey_insert( 0 );

		GameMgr.instance.gamesave_information();

		// The hidden AdMob banner is created only when GlobalVars.Ggame_ad_launch_chk is true at
		// Awake time; setting the flag later does not create it.
		Banner_Request_Init();

		Alert_Dialog_Theme( 0 );

		// These handlers hang on static plugin events, and OnDestroy removes exactly these two so
		// the plugin does not call a destroyed component.
		EtceteraAndroidManager.albumChooserSucceededEvent += imageLoaded;
		EtceteraAndroidManager.texturefileMadeEvent += texturefileMade;
	}

	void OnDestroy()
	{
		EtceteraAndroidManager.albumChooserSucceededEvent -= imageLoaded;
		EtceteraAndroidManager.texturefileMadeEvent -= texturefileMade;
	}

	void Start()
	{
		// Game data is loaded again here, after all Awake calls of the loaded scene have run, and
		// before Main_Sound_On reads GlobalVars.Gmain_sound_num.
		GameMgr.instance.gamesave_information();	// gamedata load
		Main_Sound_On();
	}

	void Update()
	{
		// android backkey
		GameMgr.instance.System_Backkey();


		// Two one-shot flags drive rotation: a false flag means a switch to that orientation is
		// awaited. Each branch waits until Screen.width and Screen.height actually reflect the new
		// orientation, swaps the panels, then sets its flag back to true so it runs only once.
		// Example: after WorldRank_Btn_Open on a 1920x1080 screen nothing happens until the screen
		// reports 1080x1920; then World_Rank is activated.
		if ( !GameMgr.instance.System_Landscape_Chk )
		{
			// orientation
			if ( Screen.width > Screen.height )
			{
				GameMgr.instance.System_Orientation_LandscapeLeft();

				PrefabRoot.transform.Find( "Game_Main" ).gameObject.SetActive( true );    // active
				PrefabRoot.transform.Find( "World_Rank" ).gameObject.SetActive( false );	// de active

				GameMgr.instance.System_Landscape_Chk = true;
			}
		}


		// Portrait branch, armed by WorldRank_Btn_Open. It waits for height to exceed width, then
		// shows World_Rank, hides Game_Main and starts the rank login.
		if ( !GameMgr.instance.System_Portrait_Chk )
		{
			// orientation
			if ( Screen.width < Screen.height )
			{
				GameMgr.instance.System_Orientation_Portrait();

				PrefabRoot.transform.Find( "Game_Main" ).gameObject.SetActive( false );    // de active
				PrefabRoot.transform.Find( "World_Rank" ).gameObject.SetActive( true );	// active

				// World Rank Center Login Call
				GameHttpResult_Scr.instance.Rank_Center_Login_Http();

				GameMgr.instance.System_Portrait_Chk = true;
			}
		}



		//-----------------------------------------------------------------------------------------------------------------------
		// Http Module Check
		//-----------------------------------------------------------------------------------------------------------------------

		GameHttpResult_Scr.instance.Http_Result_Success();
		// HTTP results are polled from this Update every frame, success check first, then failure
		// check.
		GameHttpResult_Scr.instance.Http_Result_Fail();

	}


	//=================================================================================================================
	// Sound Init
	//=================================================================================================================

	public void Init_Main_Sori_Scene()
	{
		//-----------------------------------------------------------------
		// Sori1
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label1" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori2
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label2" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori3
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label3" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori4
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label4" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori5
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label5" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori6
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label6" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori7
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label7" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori8
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label8" ).gameObject.SetActive( false );


		//-----------------------------------------------------------------
		// Sori9
		//-----------------------------------------------------------------

		PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label9" ).gameObject.SetActive( false );
		// Mulgogi_Sprite is shown only for voice 9, so it is hidden together with the nine balloon
		// labels. Main_Sound_On relies on this reset to leave at most one label visible.
		PrefabMain.transform.Find( "Main_Menu" ).Find( "Mulgogi_Sprite" ).gameObject.SetActive( false );

	}

	//=================================================================================================================
	// Main Sori Random Select
	//=================================================================================================================

	public void Main_Sound_On()
	{
		// Stops any current clip and hides every balloon label through Init_Main_Sori_Scene. It
		// then shows one label and plays one clip chosen by GlobalVars.Gmain_sound_num. Values
		// outside 1 to 9 fall to default and leave the menu silent with no label shown.
		if ( GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().Stop();
		}

		Init_Main_Sori_Scene();

		// The Open methods set Gmain_sound_num while leaving the menu, and each Close calls this
		// method, so the voice heard on return was chosen when the panel opened. Example:
		// Help_Btn_Open draws 3, which sets voice 6, and Help_Btn_Close then plays MainSori6 at
		// volume 0.7.
		switch ( GlobalVars.Gmain_sound_num )
		{
			case 1:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label1" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori1;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 2:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label2" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori2;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 3:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label3" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori3;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 4:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label4" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori4;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 5:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label5" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori5;
				// Voices 5 and 9 play at 0.5; the other seven play at 0.7.
				GetComponent<AudioSource>().volume = 0.5f;
				GetComponent<AudioSource>().Play();
				break;
			case 6:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label6" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori6;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 7:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label7" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori7;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 8:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label8" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori8;
				GetComponent<AudioSource>().volume = 0.7f;
				GetComponent<AudioSource>().Play();
				break;
			case 9:

				PrefabMain.transform.Find( "Main_Menu" ).Find( "Balloon_Label9" ).gameObject.SetActive( true );
				// Voice 9 is the only case that also shows Mulgogi_Sprite.
				PrefabMain.transform.Find( "Main_Menu" ).Find( "Mulgogi_Sprite" ).gameObject.SetActive( true );

				GetComponent<AudioSource>().clip = MainSori9;
				GetComponent<AudioSource>().volume = 0.5f;
				GetComponent<AudioSource>().Play();
				break;

			default:
				break;
		}
	}

	//=================================================================================================================
	// Sound On
	//=================================================================================================================

	public void Nmart_Sound_On_n( int temp_cnt )
	{
		// Plays one effect clip on the same AudioSource as the menu voice, so any effect cuts off
		// the current voice. Codes 1 to 8, 98 and 99 are mapped; any other code only stops
		// playback.
		if ( GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().Stop();
		}

		switch ( temp_cnt )
		{
			case 1:

				GetComponent<AudioSource>().clip = NmartItem1;
				// Items 1 and 3 play at half volume; every other mapped code uses full volume.
				GetComponent<AudioSource>().volume = 0.5f;
				GetComponent<AudioSource>().Play();
				break;

			case 2:

				GetComponent<AudioSource>().clip = NmartItem2;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 3:

				GetComponent<AudioSource>().clip = NmartItem3;
				GetComponent<AudioSource>().volume = 0.5f;
				GetComponent<AudioSource>().Play();
				break;

			case 4:

				GetComponent<AudioSource>().clip = NmartItem4;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 5:

				GetComponent<AudioSource>().clip = NmartItem5;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 6:

				GetComponent<AudioSource>().clip = NmartItem6;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 7:

				GetComponent<AudioSource>().clip = NmartGold7;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 8:

				GetComponent<AudioSource>().clip = NmartBalloon8;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 98:

				GetComponent<AudioSource>().clip = SystemSori1;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;

			case 99:

				GetComponent<AudioSource>().clip = SystemSori2;
				GetComponent<AudioSource>().volume = 1.0f;
				GetComponent<AudioSource>().Play();
				break;



			default:
				break;
		}
	}

	//=================================================================================================================
	// Sound Stop
	//=================================================================================================================

	public void Sound_Off()
	{
		// Stops whatever the shared AudioSource is playing, whether voice or effect; it does
		// nothing when it is idle.
		if ( GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	//=================================================================================================================
	// Game Start Open
	//=================================================================================================================

	public void Start_Btn_Open()
	{
		// Registers back-key code 2 for the game screen, plays the tap sound, replaces Main_Menu
		// with Game_Start and then hands control to GamePlay_Scr.GameStart.
		GameMgr.instance.gamesave_information();   // gamedata load
		GameMgr.instance.System_Backkey_insert( 2 );
		Nmart_Sound_On_n( 98 );

		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Start" ).gameObject.SetActive( true );

		// Picks the voice for the return to the menu. Next(1, 6) gives 1 to 5, so a 5 (one chance
		// in five) selects voice 2 and the other four values select voice 3. Unlike the other Open
		// methods, this one also overwrites voice 9.
		if ( Rand_Num.Next( 1, 6 ) == 5 )
		{
			GlobalVars.Gmain_sound_num = 2;
		}
		else
		{
			GlobalVars.Gmain_sound_num = 3;
		}

		// GameStart runs last, after Game_Start is active and the return voice has been chosen.
		GamePlay_Scr.instance.GameStart();
	}

	//=================================================================================================================
	// Game Start Close
	//=================================================================================================================

	public void Start_Btn_Close()
	{
		// Silences gameplay effects first, deletes the back-key code and resets the game, then
		// restores Main_Menu with its voice. Banner_Hide destroys the Prime31 banner when ads are
		// enabled.
		GamePlay_Scr.instance.Effect_Sound_Off();
		GameMgr.instance.System_Backkey_delete();
		// GAME_STATUS is set to 0 before GamePlay_Scene_Init runs; GameScore_Info_Btn and
		// GameScore_Restart_Btn use the same order.
		GlobalVars.GAME_STATUS = 0;
		GamePlay_Scr.instance.GamePlay_Scene_Init();
		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Start" ).gameObject.SetActive( false );
		Main_Sound_On();
		Banner_Hide();
	}

	//=================================================================================================================
	// Game Info Open
	//=================================================================================================================

	public void GameInfo_Btn_Open()
	{
		// Registers back-key code 4 and opens the Info tab through Info_Tap_Btn_Open, which fills
		// the medal and best-score labels from the data just loaded.
		GameMgr.instance.gamesave_information();   // gamedata load
		GameMgr.instance.System_Backkey_insert( 4 );
		Nmart_Sound_On_n( 98 );
		Info_Tap_Btn_Open();

		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).gameObject.SetActive( true );

		// Voice 9 is kept. Otherwise a 5 from Next(1, 6) (one chance in five) picks voice 4, and
		// the other values pick voice 8.
		if ( GlobalVars.Gmain_sound_num != 9 )
		{

			if ( Rand_Num.Next( 1, 6 ) == 5 )
			{
				GlobalVars.Gmain_sound_num = 4;
			}
			else
			{
				GlobalVars.Gmain_sound_num = 8;
			}
		}
	}

	//=================================================================================================================
	// Game Info Close
	//=================================================================================================================

	public void GameInfo_Btn_Close()
	{
		// Deletes the back-key code and returns to Main_Menu, replaying the voice chosen in
		// GameInfo_Btn_Open.
		GameMgr.instance.System_Backkey_delete();
		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Info" ).gameObject.SetActive( false );
		Main_Sound_On();
	}

	//=================================================================================================================
	// WorldRank Info Open
	//=================================================================================================================

	public void WorldRank_Btn_Open()
	{
		// Registers back-key code 5, hides both root panels and requests portrait orientation.
		// World_Rank is only shown later, by Update, once the screen dimensions turn portrait.
		GameMgr.instance.gamesave_information();   // gamedata load
		GameMgr.instance.System_Backkey_insert( 5 );
		Nmart_Sound_On_n( 98 );

		PrefabRoot.transform.Find( "Game_Main" ).gameObject.SetActive( false );
		PrefabRoot.transform.Find( "World_Rank" ).gameObject.SetActive( false );

		Screen.orientation = ScreenOrientation.Portrait;

		// Landscape flag true and portrait flag false arm only the portrait branch in Update. If
		// the portrait flag stayed true, World_Rank would never be activated.
		GameMgr.instance.System_Landscape_Chk = true;
		GameMgr.instance.System_Portrait_Chk = false;

		// Voice 5 is chosen for the return unless voice 9 is set.
		if ( GlobalVars.Gmain_sound_num != 9 )
		{
			GlobalVars.Gmain_sound_num = 5;
		}

		// World Rank Center Login Call
		GameHttpResult_Scr.instance.Rank_Center_Login_Http();
	}

	//=================================================================================================================
	// WorldRank Info Close
	//=================================================================================================================

	public void WorldRank_Btn_Close()
	{
		// Requests landscape and re-arms the landscape branch of Update, which activates Game_Main
		// and hides World_Rank once width exceeds height. Main_Sound_On then plays the voice set
		// on open.
		GameMgr.instance.System_Backkey_delete();
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		// Same flag pair as Awake: landscape awaited, portrait idle.
		GameMgr.instance.System_Landscape_Chk = false;
		GameMgr.instance.System_Portrait_Chk = true;

		Main_Sound_On();
	}

	//=================================================================================================================
	// Help Open
	//=================================================================================================================

	public void Help_Btn_Open()
	{
		// Registers back-key code 6 and shows Game_Help in place of Main_Menu.
		GameMgr.instance.gamesave_information();   // gamedata load
		GameMgr.instance.System_Backkey_insert( 6 );
		Nmart_Sound_On_n( 98 );

		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Help" ).gameObject.SetActive( true );

		// Voice 9 is kept. Otherwise one draw in five (a 5) picks voice 7, and the rest pick voice
		// 6.
		if ( GlobalVars.Gmain_sound_num != 9 )
		{
			if ( Rand_Num.Next( 1, 6 ) == 5 )
			{
				GlobalVars.Gmain_sound_num = 7;
			}
			else
			{
				GlobalVars.Gmain_sound_num = 6;
			}
		}
	}

	//=================================================================================================================
	// Help Close
	//=================================================================================================================

	public void Help_Btn_Close()
	{
		GameMgr.instance.System_Backkey_delete();
		PrefabMain.transform.Find( "Main_Menu" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Help" ).gameObject.SetActive( false );
		Main_Sound_On();
	}

	//=================================================================================================================
	// GameScore Info Open, Init
	//=================================================================================================================

	public void GameScore_Info_Btn()
	{
		// Moves from the finished game to the Info panel. Back-key code 2 from the game screen is
		// deleted and code 4 for Info is registered, so GameInfo_Btn_Close later deletes the Info
		// entry. Main_Menu stays hidden, as Start_Btn_Open left it, until GameInfo_Btn_Close
		// reactivates it.
		GameMgr.instance.System_Backkey_delete();
		GameMgr.instance.System_Backkey_insert( 4 );

		// Game status is reset and the play scene reinitialised before the Info tab is filled.
		GlobalVars.GAME_STATUS = 0;
		GamePlay_Scr.instance.GamePlay_Scene_Init();

		Info_Tap_Btn_Open();

		PrefabMain.transform.Find( "Game_Start" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).gameObject.SetActive( true );
		Banner_Hide();
	}

	//=================================================================================================================
	// GameScore Restart
	//=================================================================================================================

	public void GameScore_Restart_Btn()
	{
		// Deletes and re-registers back-key code 2, then resets and restarts the game without
		// leaving Game_Start.
		GameMgr.instance.System_Backkey_delete();
		GameMgr.instance.System_Backkey_insert( 2 );

		GlobalVars.GAME_STATUS = 0;
		GamePlay_Scr.instance.GamePlay_Scene_Init();

		GamePlay_Scr.instance.GameStart();
		Banner_Hide();
	}

	//=================================================================================================================
	// Open : Info Tap
	//=================================================================================================================

	public void Info_Tap_Btn_Open()
	{
		// Tabs switch by position, not activation: the shown panel sits at the origin and the
		// other is moved to y = -2. Here Info goes to the origin and Nmart to -2, and Nmart_init
		// clears the item selection. The Info tab's collider is then disabled so that only the
		// Nmart tab can be tapped.
		Game_Info_Label_Load1();

		PrefabMain.transform.Find( "Game_Info" ).Find( "Info" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).position = new Vector2( 0f, -2.0f );
		Nmart_init();

		// The current tab's BoxCollider2D is off and the other tab's is on. background and label1
		// mark the current tab; label2 marks the inactive one.
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "background" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "label1" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "label2" ).gameObject.SetActive( false );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "background" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "label1" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "label2" ).gameObject.SetActive( true );
	}

	//=================================================================================================================
	// Open : Nmart Tap
	//=================================================================================================================

	public void Nmart_Tap_Btn_Open()
	{
		// Mirror of Info_Tap_Btn_Open with the roles swapped; item counts are refreshed through
		// Game_Info_Label_Load2.
		Game_Info_Label_Load2();

		PrefabMain.transform.Find( "Game_Info" ).Find( "Info" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).position = new Vector2( 0f, 0f );
		Nmart_init();

		// Init_Label is brought back to the origin after Nmart_init moved it to -2, so the shop
		// opens with no item selected and Init_Label in view.
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0, 0 );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).GetComponent<BoxCollider2D>().enabled = false;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "background" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "label1" ).gameObject.SetActive( false );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Info_Btn" ).Find( "label2" ).gameObject.SetActive( true );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "background" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "label1" ).gameObject.SetActive( true );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Tap_Nmart_Btn" ).Find( "label2" ).gameObject.SetActive( false );
	}

	//=================================================================================================================
	// Info Load
	//=================================================================================================================

	public void Game_Info_Label_Load1()
	{
		// Copies the three medal counts and the best score from GlobalVars into their UILabels.
		// Callers change GlobalVars first and call this afterwards, so the labels show whatever
		// GlobalVars holds at that moment.
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label1" ).GetComponent<UILabel>().text = GlobalVars.Guser_bronze_medal.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label2" ).GetComponent<UILabel>().text = GlobalVars.Guser_silver_medal.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label3" ).GetComponent<UILabel>().text = GlobalVars.Guser_gold_medal.ToString();

		PrefabMain.transform.Find( "Game_Info" ).Find( "Info" ).Find( "Info_Score_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
	}

	//=================================================================================================================
	// Nmart Load
	//=================================================================================================================

	public void Game_Info_Label_Load2()
	{
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label1" ).GetComponent<UILabel>().text = GlobalVars.Guser_bronze_medal.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label2" ).GetComponent<UILabel>().text = GlobalVars.Guser_silver_medal.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Medal_Label3" ).GetComponent<UILabel>().text = GlobalVars.Guser_gold_medal.ToString();

		// Besides the medal labels, this fills the Nmart counts under the Nmart panel: item1 to
		// item5 and star balloons.
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_item1_cnt.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_item2_cnt.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_item3_cnt.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_item4_cnt.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_item5_cnt.ToString();
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Num_Label" ).GetComponent<UILabel>().text = GlobalVars.Guser_star_balloon.ToString();
	}

	//=================================================================================================================
	// Medal : Order
	//=================================================================================================================

	public void Info_Medal_Order_Btn()
	{
		// Converts medals upward at five to one: bronze to silver, then silver to gold, keeping
		// the remainders. The counts before the change are saved so that the sound can be chosen
		// afterwards.
		GameMgr.instance.gamesave_information();

		int temp_before1 = GlobalVars.Guser_gold_medal;
		int temp_before2 = GlobalVars.Guser_silver_medal;
		int temp_before3 = GlobalVars.Guser_bronze_medal;

		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() ) // not hacker
		{
			// Integer division sets the exchange. With 13 bronze, 13 / 5 = 2 silver are added and
			// 2 * 5 = 10 bronze are removed, leaving 3. With 4 bronze or fewer, 0 are added and 0
			// removed.
			if ( GlobalVars.Guser_bronze_medal > 0 )
			{
				// 은 메달 충전
				GlobalVars.Guser_silver_medal += ( GlobalVars.Guser_bronze_medal / 5 );
				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );

				// 동 메달 차감
				GlobalVars.Guser_bronze_medal -= ( ( GlobalVars.Guser_bronze_medal / 5 ) * 5 );
				PlayerPrefs.SetInt( "User_Bronze_Medal", GlobalVars.Guser_bronze_medal );
			}

			// Runs after the bronze step, so silver just earned can roll into gold in the same
			// tap. Example: 4 silver plus 2 new makes 6, so 1 gold is added and 5 silver removed,
			// leaving 1.
			if ( GlobalVars.Guser_silver_medal > 0 )
			{
				// 금 메달 충전
				GlobalVars.Guser_gold_medal += ( GlobalVars.Guser_silver_medal / 5 );
				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				// 은 메달 차감
				GlobalVars.Guser_silver_medal -= ( ( GlobalVars.Guser_silver_medal / 5 ) * 5 );
				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );
			}

			// medal hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();

			// Hack_Prevent_Medal_Make has just run, after the new counts were saved. It is called
			// even when nothing changed.
			Game_Info_Label_Load1();

			// Code 7 plays if any of the three counts moved; otherwise the plain tap sound 98
			// plays.
			if ( temp_before1 != GlobalVars.Guser_gold_medal || temp_before2 != GlobalVars.Guser_silver_medal || temp_before3 != GlobalVars.Guser_bronze_medal )
			{
				Nmart_Sound_On_n( 7 );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
			}
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			// When Hack_Prevent_Medal_Chk returns true, Hack_Prevent_Medal_Init runs instead of
			// any exchange. The labels are refreshed with whatever it leaves in GlobalVars, and
			// Popup2 reports the reset.
			Game_Info_Label_Load1();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Free Popup Menu
	//=================================================================================================================

	public void Info_Free_Menu_Open()
	{
		// Registers back-key code 7 and passes the account id to TNK (when ads are enabled) before
		// Free_Popup opens.
		GameMgr.instance.System_Backkey_insert( 7 );

		Tnk_SetUserName();

		PrefabMain.transform.Find( "Free_Popup" ).gameObject.SetActive( true );
		Nmart_Sound_On_n( 98 );
	}

	//=================================================================================================================
	// Close : Free Popup Menu
	//=================================================================================================================

	public void Info_Free_Menu_Close()
	{
		GameMgr.instance.System_Backkey_delete();

		PrefabMain.transform.Find( "Free_Popup" ).gameObject.SetActive( false );
	}

	//=================================================================================================================
	// Free Popup Btn1
	//=================================================================================================================

	public void Info_Free_Btn1()
	{
		// Background_Open runs whether or not ads are enabled; the TNK offer list is requested
		// only when they are.
		GameMgr.instance.Background_Open( false );

		Tnk_Popup_Ad_List();
	}

	//=================================================================================================================
	// Free Popup Btn2
	//=================================================================================================================

	public void Info_Free_Btn2()
	{
		// Opens a progress bar with a 5-second timeout before asking TNK to withdraw points.
		// tnk_timecheck fires unless Progress_Bar_Cancel runs first. With ads disabled no request
		// is sent, yet the bar and timeout still start.
		Progress_Bar_Delayed();

		Tnk_Popup_Query_Point();
	}

	//=================================================================================================================
	// Popup Btn1
	//=================================================================================================================

	public void Info_Score_Reset_Btn()
	{
		// Sets Gpopup_num to 7 before opening the confirmation through Popup1; no score is changed
		// in this method.
		GlobalVars.Gpopup_num = 7;
		GameMgr.instance.Popup1( false, false, true, false, "점수를 초기화 하시겠습니까?" );

		Nmart_Sound_On_n( 98 );
	}

	//=================================================================================================================
	// Open : Video Popup Menu
	//=================================================================================================================

	public void Info_Video_Menu_Open()
	{
		// Registers back-key code 8 and clears unity_ads_cmd, so HandleShowResult pays nothing for
		// a command chosen on an earlier visit.
		GameMgr.instance.System_Backkey_insert( 8 );

		PrefabMain.transform.Find( "Video_Popup" ).gameObject.SetActive( true );
		Nmart_Sound_On_n( 98 );

		unity_ads_cmd = 0;
	}

	//=================================================================================================================
	// Close : Video Popup Menu
	//=================================================================================================================

	public void Info_Video_Menu_Close()
	{
		GameMgr.instance.System_Backkey_delete();
	    
		PrefabMain.transform.Find( "Video_Popup" ).gameObject.SetActive( false );
	}

	//=================================================================================================================
	// Video Popup Btn1
	//=================================================================================================================

	public void Info_Video_Btn1()
	{
		// Command 1 is set before the ad starts, so HandleShowResult, called when the video ends,
		// gives one gold medal.
		unity_ads_cmd = 1;
		ShowRewardedAd();
	}

	//=================================================================================================================
	// Video Popup Btn2
	//=================================================================================================================

	public void Info_Video_Btn2()
	{
		// Command 2 selects the gold-medal draw. ShowRewarded_Game only opens the Popup4
		// explanation here; it does not start the video.
		unity_ads_cmd = 2;
		ShowRewarded_Game();
	}

	//=================================================================================================================
	// Nmart Initialize
	//=================================================================================================================

	void Nmart_init()
	{
		// Resets the item choice to 0, moves Init_Label and all six item description labels to y =
		// -2, and re-enables every item button. Callers that want Init_Label visible move it back
		// afterwards, as Nmart_Tap_Btn_Open does.
		nmart_item_choice_cnt = 0;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
	}

	//=================================================================================================================
	// Open : Nmart_Item1
	//=================================================================================================================

	public void Nmart_Item1_Btn()
	{
		// Selecting an item records choice 1, puts only Transparent_Label at the origin, disables
		// Transparent_Btn so the same item cannot be reselected, and plays its clip.
		// Nmart_Item2_Btn to Nmart_Item6_Btn repeat this for Palddo, Medication, Master, Nick and
		// Balloon, with choices and clip codes 2 to 6.
		nmart_item_choice_cnt = 1;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		Nmart_Sound_On_n( 1 );
	}

	//=================================================================================================================
	// Open : Nmart_Item2
	//=================================================================================================================

	public void Nmart_Item2_Btn()
	{
		nmart_item_choice_cnt = 2;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		Nmart_Sound_On_n( 2 );
	}

	//=================================================================================================================
	// Open : Nmart_Item3
	//=================================================================================================================

	public void Nmart_Item3_Btn()
	{
		nmart_item_choice_cnt = 3;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		Nmart_Sound_On_n( 3 );
	}

	//=================================================================================================================
	// Open : Nmart_Item4
	//=================================================================================================================

	public void Nmart_Item4_Btn()
	{
		nmart_item_choice_cnt = 4;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		Nmart_Sound_On_n( 4 );
	}

	//=================================================================================================================
	// Open : Nmart_Item5
	//=================================================================================================================

	public void Nmart_Item5_Btn()
	{
		nmart_item_choice_cnt = 5;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, 0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, -2.0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = false;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = true;

		Nmart_Sound_On_n( 5 );
	}

	//=================================================================================================================
	// Open : Nmart_Item6
	//=================================================================================================================

	public void Nmart_Item6_Btn()
	{
		nmart_item_choice_cnt = 6;

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Init_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Label" ).position = new Vector2( 0f, -2.0f );
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Label" ).position = new Vector2( 0f, 0f );

		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Transparent_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Palddo_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Medication_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Master_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Nick_Btn" ).GetComponent<BoxCollider2D>().enabled = true;
		PrefabMain.transform.Find( "Game_Info" ).Find( "Nmart" ).Find( "Balloon_Btn" ).GetComponent<BoxCollider2D>().enabled = false;

		Nmart_Sound_On_n( 6 );
	}

	//=================================================================================================================
	// Open : Nmart_Item1_Buy_Btn
	//=================================================================================================================

	public void Nmart_Item1_Buy_Btn()
	{
		// The price is three silver medals. Silver is spent first; if there is too little, one
		// gold is taken and two silver are given back, because the exchange above values a gold at
		// five silver. Example: 1 silver and 2 gold fails the first test, so gold becomes 1,
		// silver becomes 3, and item 1 rises by one.
		GameMgr.instance.gamesave_information();   // gamedata load

		// Counts were just reloaded. If Hack_Prevent_Medal_Chk returns true, the tap goes to the
		// reset branch below and no purchase happens.
		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_silver_medal >= 3 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_silver_medal -= 3;

				if ( GlobalVars.Guser_silver_medal <= 0 )
				{
					GlobalVars.Guser_silver_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );

				GlobalVars.Guser_item1_cnt ++;
				PlayerPrefs.SetInt( "User_Item1_Cnt", GlobalVars.Guser_item1_cnt );

			}
			else if ( GlobalVars.Guser_gold_medal >= 1 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_gold_medal -= 1;

				if ( GlobalVars.Guser_gold_medal <= 0 )
				{
					GlobalVars.Guser_gold_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				GlobalVars.Guser_silver_medal += 2;
				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );

				GlobalVars.Guser_item1_cnt ++;
				PlayerPrefs.SetInt( "User_Item1_Cnt", GlobalVars.Guser_item1_cnt );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "메달이 부족합니다." );
			}

			// medal hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();

			// Hack_Prevent_Medal_Make, just above, runs on success and refusal alike, after every
			// PlayerPrefs write, so it sees the final counts.
			Game_Info_Label_Load2();
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item2_Buy_Btn
	//=================================================================================================================

	public void Nmart_Item2_Buy_Btn()
	{
		// The price is one silver plus one gold, six silver in value. With no silver, two gold are
		// taken and four silver returned (10 - 6 = 4). Example: 0 silver and 3 gold gives gold 1,
		// silver 4 and item 2 plus one; a single gold alone is refused.
		GameMgr.instance.gamesave_information();   // gamedata load

		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_silver_medal >= 1 && GlobalVars.Guser_gold_medal >= 1 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_silver_medal -= 1;

				if ( GlobalVars.Guser_silver_medal <= 0 )
				{
					GlobalVars.Guser_silver_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );

				GlobalVars.Guser_gold_medal -= 1;

				if ( GlobalVars.Guser_gold_medal <= 0 )
				{
					GlobalVars.Guser_gold_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				GlobalVars.Guser_item2_cnt ++;
				PlayerPrefs.SetInt( "User_Item2_Cnt", GlobalVars.Guser_item2_cnt );

			}
			else if ( GlobalVars.Guser_gold_medal >= 2 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_gold_medal -= 2;

				if ( GlobalVars.Guser_gold_medal <= 0 )
				{
					GlobalVars.Guser_gold_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				GlobalVars.Guser_silver_medal += 4;
				PlayerPrefs.SetInt( "User_Silver_Medal", GlobalVars.Guser_silver_medal );

				GlobalVars.Guser_item2_cnt ++;
				PlayerPrefs.SetInt( "User_Item2_Cnt", GlobalVars.Guser_item2_cnt );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "메달이 부족합니다." );
			}

			// medal hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();

			Game_Info_Label_Load2();
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item3_Buy_Btn
	//=================================================================================================================

	public void Nmart_Item3_Buy_Btn()
	{
		// The price is three gold medals; there is no silver alternative.
		GameMgr.instance.gamesave_information();   // gamedata load

		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_gold_medal >= 3 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_gold_medal -= 3;

				if ( GlobalVars.Guser_gold_medal <= 0 )
				{
					GlobalVars.Guser_gold_medal = 0;
				}

				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				GlobalVars.Guser_item3_cnt ++;
				PlayerPrefs.SetInt( "User_Item3_Cnt", GlobalVars.Guser_item3_cnt );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "메달이 부족합니다." );
			}

			// medal hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();

			Game_Info_Label_Load2();
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item4_Buy_Btn1
	//=================================================================================================================

	public void Nmart_Item4_Buy_Btn1()
	{
		// Guarded by the star-balloon check instead of the medal one. Only one item 4 can be held,
		// so a count of 1 or more is refused before balloons are checked.
		GameMgr.instance.gamesave_information();  // gamedata load

		if ( !GameMgr.instance.Hack_Star_Balloon_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_item4_cnt >= 1 )
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "더 이상 구매할 수 없습니다." );
			}
			else
			{
				// Needs 20 balloons and a recorded score: the best score must equal the first
				// entry of Guser_score_List, and that entry must be at least 1800. Example: 25
				// balloons with best 2000 and list[0] 2000 buys it and leaves 5 balloons. Best
				// 2000 with list[0] 1900 is refused as a mismatch.
				if ( GlobalVars.Guser_star_balloon >= 20 )
				{
					if ( GlobalVars.Guser_score_List.Count > 0 )
					{
						if ( GlobalVars.Guser_best_score == int.Parse( GlobalVars.Guser_score_List[0].p_score ) )
						{
							if ( int.Parse( GlobalVars.Guser_score_List[0].p_score ) >= 1800 )
							{
								Nmart_Sound_On_n( 8 );

								GlobalVars.Guser_star_balloon -= 20;

								if ( GlobalVars.Guser_star_balloon <= 0 )
								{
									GlobalVars.Guser_star_balloon = 0;
								}

								PlayerPrefs.SetInt( "User_Star_Balloon", GlobalVars.Guser_star_balloon );

								GlobalVars.Guser_item4_cnt ++;
								PlayerPrefs.SetInt( "User_Item4_Cnt", GlobalVars.Guser_item4_cnt );
							}
							else
							{
								Nmart_Sound_On_n( 98 );
								GameMgr.instance.Popup1( false, false, false, false, "점수가 부족합니다." );
							}
						}
						else
						{
							Nmart_Sound_On_n( 98 );
							GameMgr.instance.Popup1( false, false, false, false, "올바른 점수가 아닙니다." );
						}
					}
					else
					{
						// An empty score list gets the same refusal text as a score under 1800.
						Nmart_Sound_On_n( 98 );
						GameMgr.instance.Popup1( false, false, false, false, "점수가 부족합니다." );
					}
				}
				else
				{
					Nmart_Sound_On_n( 98 );
					GameMgr.instance.Popup1( false, false, false, false, "별풍선이 부족합니다." );
				}
			}

			// star hack prevent
			GameMgr.instance.Hack_Star_Balloon_Make();

			// Hack_Star_Balloon_Make, just above, runs after every outcome of this branch,
			// including refusals and the already-owned case.
			Game_Info_Label_Load2();
		}
		else // is hacker
		{
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item4_Buy_Btn2
	//=================================================================================================================

	public void Nmart_Item4_Buy_Btn2()
	{
		// Restores item 4 through the server instead of buying it: if none is held,
		// User_Item1_Restore_Http is started. Nmart_Item4_Restore_Confirm is the method that adds
		// the item. No balloon or hack check happens on this path.
		GameMgr.instance.gamesave_information();  // gamedata load

		if ( GlobalVars.Guser_item4_cnt >= 1 )
		{
			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup1( false, false, false, false, "이미 가지고 있습니다." );
		}
		else
		{
			GameHttpResult_Scr.instance.User_Item1_Restore_Http();
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item4_Restore_Confirm
	//=================================================================================================================


	public void Nmart_Item4_Restore_Confirm()
	{
		// Reloads before incrementing, so the increment applies to the saved count, then saves it.
		// It reloads again so every GlobalVars value matches storage before the labels are
		// refreshed.
		GameMgr.instance.gamesave_information();  // gamedata load

		GlobalVars.Guser_item4_cnt ++;
		PlayerPrefs.SetInt( "User_Item4_Cnt", GlobalVars.Guser_item4_cnt );

		GameMgr.instance.gamesave_information();  // gamedata load

		Game_Info_Label_Load2();
	}


	//=================================================================================================================
	// Open : Nmart_Item5_Buy_Btn1
	//=================================================================================================================

	public void Nmart_Item5_Buy_Btn1()
	{
		// The price is five star balloons, with no cap on how many nickname cards are held.
		// Example: 7 balloons become 2 and the card count rises by one.
		GameMgr.instance.gamesave_information();   // gamedata load

		if ( !GameMgr.instance.Hack_Star_Balloon_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_star_balloon >= 5 )
			{
				Nmart_Sound_On_n( 8 );

				GlobalVars.Guser_star_balloon -= 5;

				if ( GlobalVars.Guser_star_balloon <= 0 )
				{
					GlobalVars.Guser_star_balloon = 0;
				}

				PlayerPrefs.SetInt( "User_Star_Balloon", GlobalVars.Guser_star_balloon );

				GlobalVars.Guser_item5_cnt ++;
				PlayerPrefs.SetInt( "User_Item5_Cnt", GlobalVars.Guser_item5_cnt );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "별풍선이 부족합니다." );
			}

			// star hack prevent
			GameMgr.instance.Hack_Star_Balloon_Make();

			Game_Info_Label_Load2();
		}
		else // is hacker
		{
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item5_Buy_Btn2
	//=================================================================================================================

	public void Nmart_Item5_Buy_Btn2()
	{
		// Uses a nickname card rather than buying one: with at least one card, Gpopup_num 12 is
		// set and Popup3 opens for nickname entry. The card is not spent here;
		// Nmart_Item5_Update_Confirm decrements it.
		GameMgr.instance.gamesave_information();  // gamedata load
		Nmart_Sound_On_n( 98 );

		if ( GlobalVars.Guser_item5_cnt >= 1 )
		{
			GlobalVars.Gpopup_num = 12;
			GameMgr.instance.Popup3( false, true, true, true, false, "닉네임 입력", string.Empty );
		}
		else
		{
			GameMgr.instance.Popup1( false, false, false, false, "닉네임 카드가 없습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item5_Update_Confirm
	//=================================================================================================================

	public void Nmart_Item5_Update_Confirm()
	{
		// Takes one card and saves; a count of 0 would go to -1 and is floored back to 0. The
		// reloads around it follow the same pattern as Nmart_Item4_Restore_Confirm.
		GameMgr.instance.gamesave_information();  // gamedata load

		GlobalVars.Guser_item5_cnt --;

		if ( GlobalVars.Guser_item5_cnt <= 0 )
		{
			GlobalVars.Guser_item5_cnt = 0;
		}

		PlayerPrefs.SetInt( "User_Item5_Cnt", GlobalVars.Guser_item5_cnt );

		GameMgr.instance.gamesave_information();  // gamedata load

		Game_Info_Label_Load2();
	}

	//=================================================================================================================
	// Open : Nmart_Item6_Buy_Btn1
	//=================================================================================================================

	public void Nmart_Item6_Buy_Btn1()
	{
		// Trades five gold for one star balloon. Both checks must return false for the trade to
		// happen. Each combination of true results resets only the flagged store and names it in
		// Popup2, and the four branches cover all combinations.
		GameMgr.instance.gamesave_information();   // gamedata load

		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() && !GameMgr.instance.Hack_Star_Balloon_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_gold_medal >= 5 )
			{
				Nmart_Sound_On_n( 7 );

				GlobalVars.Guser_gold_medal -= 5;
				if ( GlobalVars.Guser_gold_medal <= 0 )
				{
					GlobalVars.Guser_gold_medal = 0;
				}
				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

				GlobalVars.Guser_star_balloon ++;
				PlayerPrefs.SetInt( "User_Star_Balloon", GlobalVars.Guser_star_balloon );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "메달이 부족합니다." );
			}

			// medal, star hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();
			// Both Make calls run because this branch can change a medal count and a balloon count
			// together.
			GameMgr.instance.Hack_Star_Balloon_Make();

			Game_Info_Label_Load2();
		}
		else if ( GameMgr.instance.Hack_Prevent_Medal_Chk() && !GameMgr.instance.Hack_Star_Balloon_Chk() )
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
		else if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() && GameMgr.instance.Hack_Star_Balloon_Chk() )
		{
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다." );
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달과 별풍선을 발견하였습니다." );
		}
	}

	//=================================================================================================================
	// Open : Nmart_Item6_Buy_Btn2
	//=================================================================================================================

	public void Nmart_Item6_Buy_Btn2()
	{
		// Reverse of Nmart_Item6_Buy_Btn1: one star balloon for five gold, with the same four-way
		// check. Example: 2 balloons and 0 gold become 1 balloon and 5 gold.
		GameMgr.instance.gamesave_information();   // gamedata load

		if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() && !GameMgr.instance.Hack_Star_Balloon_Chk() ) // not hacker
		{
			if ( GlobalVars.Guser_star_balloon >= 1 )
			{
				Nmart_Sound_On_n( 8 );

				GlobalVars.Guser_star_balloon -= 1;
				if ( GlobalVars.Guser_star_balloon <= 0 )
				{
					GlobalVars.Guser_star_balloon = 0;
				}
				PlayerPrefs.SetInt( "User_Star_Balloon", GlobalVars.Guser_star_balloon );

				GlobalVars.Guser_gold_medal += 5;
				PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );
			}
			else
			{
				Nmart_Sound_On_n( 98 );
				GameMgr.instance.Popup1( false, false, false, false, "별풍선이 부족합니다." );
			}

			// medal, star hack prevent
			GameMgr.instance.Hack_Prevent_Medal_Make();
			GameMgr.instance.Hack_Star_Balloon_Make();

			Game_Info_Label_Load2();
		}
		else if ( GameMgr.instance.Hack_Prevent_Medal_Chk() && !GameMgr.instance.Hack_Star_Balloon_Chk() )
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}
		else if ( !GameMgr.instance.Hack_Prevent_Medal_Chk() && GameMgr.instance.Hack_Star_Balloon_Chk() )
		{
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다." );
		}
		else // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();
			// hack prevent star balloon init
			GameMgr.instance.Hack_Star_Balloon_Init();

			Game_Info_Label_Load2();

			Nmart_Sound_On_n( 98 );
			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달과 별풍선을 발견하였습니다." );
		}
	}


	//=================================================================================================================
	// Android Plugin : Best Smart Unity Plugin for iOS And Android
	//=================================================================================================================

	//=================================================================================================================
	// Android Plugin : Android Dialog Theme
	//=================================================================================================================

	public void Alert_Dialog_Theme( int temp_cnt )
	{
		// Forwards the theme number to EtceteraAndroid; Awake sets it to 0 before any dialog in
		// this class is shown.
		EtceteraAndroid.setAlertDialogTheme( temp_cnt );
	}

	//=================================================================================================================
	// Android Plugin : Android Dialog Show
	//=================================================================================================================

	public void Show_Alert1( string temp_str1, string temp_str2, string temp_str3 )
	{
		// Shows a native alert; the three strings are the title, the message and the button label,
		// in that order, as the ad-unavailable alerts below use them.
		EtceteraAndroid.showAlert( temp_str1, temp_str2, temp_str3 );
	}

	//=================================================================================================================
	// Android Plugin : Android Dialog Progressbar
	//=================================================================================================================

	public void ShowProgress_Dialog( string temp_str1, string temp_str2 )
	{
		// Native progress dialog. Image_Upload opens it for profile picks, and texturefileMade
		// closes it through HideProgress_Dialog.
		EtceteraAndroid.showProgressDialog( temp_str1, temp_str2 );
	}

	public void HideProgress_Dialog()
	{
		EtceteraAndroid.hideProgressDialog();
	}

	//=================================================================================================================
	// Android Plugin : Android Toast
	//=================================================================================================================

	public void ShowToast_Text( string temp_str )
	{
		EtceteraAndroid.showToast( temp_str, true );
	}

	//=================================================================================================================
	// Android Plugin : Profile Picture
	//=================================================================================================================

	public void Profile_Picture_Choice()
	{
		// world_pic_upload_type false marks the pick as a profile picture. Image_Upload and
		// texturefileMade read this flag after the album returns, so it must be set before the
		// prompt.
		GameHttpResult_Scr.instance.world_pic_upload_type = false;
		EtceteraAndroid.promptForPictureFromAlbum( "albumImage.jpg" );
	}

	public void Profile_Picture_Del()
	{
		// Clears the stored path, then calls the rank service with false rather than the true used
		// after an upload.
		GlobalVars.Gupload_pic_path = string.Empty;
		GameHttpResult_Scr.instance.Rank_Center_Profile_Pic_Http( false );
	}

	//=================================================================================================================
	// Open : Profile Image Show
	//=================================================================================================================

	public void Profile_Picture_Show()
	{
		// Opens the picture popup, then downloads the user's image from Gweburl_upload_url, or
		// world_pic.png from Gweburl when p_image is empty or null. The download runs as a
		// coroutine on this component and hands the texture to Popup_Pic_Load_Scr.Popup_LoadImage.
		GameMgr.instance.Popup_Picture_Open();

		string temp_userpic = GameHttpResult_Scr.instance.p_image;

		if ( temp_userpic != string.Empty && temp_userpic != null )
		{
		    StartCoroutine( GameMgr.instance.Popup_GetTexture( GlobalVars.Gweburl_upload_url + temp_userpic, Popup_Pic_Load_Scr.instance.Popup_LoadImage ) );
		}
		else
		{
			StartCoroutine( GameMgr.instance.Popup_GetTexture( GlobalVars.Gweburl + "world_pic.png", Popup_Pic_Load_Scr.instance.Popup_LoadImage ) );
		}
	}

	//=================================================================================================================
	// Android Plugin : Comu Picture
	//=================================================================================================================

	public void Comu_Picture_Choice()
	{
		// true marks a community picture: no progress dialog is shown and texturefileMade skips
		// the profile upload.
		GameHttpResult_Scr.instance.world_pic_upload_type = true;
		EtceteraAndroid.promptForPictureFromAlbum( "albumImage.jpg" );
	}

	//=================================================================================================================
	// Android Plugin : Profile Image Load
	//=================================================================================================================

	public void imageLoaded( string imagePath )
	{
		// Handler for albumChooserSucceededEvent. It stores the chosen path in GlobalVars, where
		// Image_Upload reads it, then starts the coroutine.
		GlobalVars.Gupload_pic_path = imagePath;

		StartCoroutine( Image_Upload() );
	}

	public IEnumerator Image_Upload()
	{
		// Profile picks show a progress dialog. The coroutine then waits 0.1 s before calling
		// texturefile_make on the stored path; its completion raises texturefileMadeEvent and
		// reaches texturefileMade.
		if ( !GameHttpResult_Scr.instance.world_pic_upload_type )
		{
			ShowProgress_Dialog( string.Empty, "이미지를 조정 중입니다..." );
		}

		yield return new WaitForSeconds( 0.1f );

		EtceteraAndroid.texturefile_make( GlobalVars.Gupload_pic_path );
	}

	/// <summary>
	/// texturefile_make has written profile_image.png: the dialog shown by Image_Upload closes and the
	/// profile picture is uploaded.
	/// </summary>
	public void texturefileMade( string filePath )
	{
		// Runs for both pick kinds, but only world_pic_upload_type false leads to
		// Rank_Center_Profile_Pic_Http(true).
		HideProgress_Dialog();

		if ( !GameHttpResult_Scr.instance.world_pic_upload_type )
		{
			GameHttpResult_Scr.instance.Rank_Center_Profile_Pic_Http( true );
		}
	}






	//=================================================================================================================
	// pause and focus
	//=================================================================================================================

	void OnApplicationPause( bool pauseStatus )
	{
		if ( pauseStatus )        //in app close       
		{
		}
	}

	void OnApplicationFocus( bool hasFocus )
	{
		focus_state = hasFocus;
		if ( !focus_state && pause_state )      //in app restart, progressbar hide
		{
		}
	}

	//=================================================================================================================
	// Tnk Wait
	//=================================================================================================================

	public void Progress_Bar_Delayed()
	{
		// Opens the progress bar and schedules tnk_timecheck by method name after 5 seconds.
		// Invoke looks the method up by that string, so renaming tnk_timecheck silently stops the
		// timeout.
		GameMgr.instance.Progress_Bar_Open( false );
		Invoke( "tnk_timecheck", 5.0f );
	}

	public void Progress_Bar_Cancel()
	{
		GameMgr.instance.Progress_Bar_Close();
		// CancelInvoke with the same name removes the pending timeout; with none pending it does
		// nothing.
		CancelInvoke( "tnk_timecheck" );
	}

	public void tnk_timecheck()
	{
		// Runs when the 5-second Invoke expires: closes the bar and shows the internet-connection
		// popup through Popup1 with its fourth flag set.
		GameMgr.instance.Progress_Bar_Close();
		GameMgr.instance.Popup1( false, false, false, true, "인터넷 연결이 필요합니다." );
	}





	//=================================================================================================================
	// Admob
	//=================================================================================================================

	void RequestBanner()
	{
		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView( admob_banner_id, AdSize.Banner, AdPosition.Bottom );

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd( request );
	}

	/// <summary>
	/// Replaces interstitial with a new InterstitialAd and starts loading it. The ad is not ready
	/// when this returns; IsLoaded() turns true later.
	/// </summary>
	void RequestInterstitial()
	{
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd( admob_interstitial_id );

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the interstitial with the request.
		interstitial.LoadAd( request );
	}

	/// <summary>
	/// Hide is called before LoadAd, so this GoogleMobileAds banner is loaded while hidden.
	/// </summary>
	void Banner_Request_Init() //1
	{
		//create a 320x50 banner at the bottom of the screen
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			bannerView = new BannerView( admob_banner_id, AdSize.Banner, AdPosition.Bottom );

			// Hide Banner
			bannerView.Hide();

			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd( request );

		}
	}

	/// <summary>
	/// Shows a banner through Prime31 AdMobAndroid, a separate path from the bannerView made in
	/// Banner_Request_Init. Banner_Hide destroys this banner rather than hiding it, so showing it
	/// again needs another Banner_Request.
	/// </summary>
	public void Banner_Request() //1
	{
		//create a 320x50 banner at the bottom of the screen
		if ( GlobalVars.Ggame_ad_launch_chk )
		{

			Prime31.AdMobAndroid.createBanner( admob_banner_id, AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter );

		}
	}

	public void Banner_Hide() //2
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			Prime31.AdMobAndroid.destroyBanner();
		}
	}

	public void Interstitial_Request() //3
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			// A new request is made when there is no interstitial or the current one is not loaded
			// yet; a loaded one is kept for Interstitial_Display.
			if ( interstitial == null || !interstitial.IsLoaded() )
			{
				RequestInterstitial();
			}
		}
	}

	/// <summary>
	/// Expects Interstitial_Request to have created interstitial. It shows the ad only once loading
	/// has finished and otherwise does nothing.
	/// </summary>
	public void Interstitial_Display() //4
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			if ( interstitial.IsLoaded() )
			{
				interstitial.Show();
			}
		}
	}


	//=================================================================================================================
	// TNK
	//=================================================================================================================

	public void Tnk_World_Center_Prepare()
	{
		// Prepares a TNK interstitial for the frame_portrait placement, naming WorldTnkHandler as
		// the receiver of its results.
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			TnkAd.Plugin.Instance.prepareInterstitialAd( "frame_portrait", "WorldTnkHandler" );
		}
	}

	/// <summary>
	/// With ads enabled, stops sound, opens the progress bar and prepares the on_app_exit TNK ad,
	/// whose results go to ExitTnkHandler. With ads disabled, it asks for exit confirmation
	/// directly with Gpopup_num 1.
	/// </summary>
	public void Tnk_Exit_Prepare()
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			Sound_Off();
			GameMgr.instance.Progress_Bar_Open( false );
			TnkAd.Plugin.Instance.prepareInterstitialAd( "on_app_exit", "ExitTnkHandler" );

		}
		else
		{
			GlobalVars.Gpopup_num = 1;
			GameMgr.instance.Popup1( false, false, true, true, "게임을 종료하시겠습니까?" );
		}
	}

	public void Tnk_SetUserName()
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			// Passes Gaccount_id as the TNK user name; Info_Free_Menu_Open calls this before the
			// free-charge buttons can be tapped.
			TnkAd.Plugin.Instance.setUserName( GlobalVars.Gaccount_id );
		}
	}

	public void Tnk_Popup_Ad_List()
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			TnkAd.Plugin.Instance.popupAdList( "선생님 몰래 춤추기 (무료 충전소)", "ItemTnkHandler" );
		}
	}

	public void Tnk_Popup_Query_Point()
	{
		if ( GlobalVars.Ggame_ad_launch_chk )
		{
			// Withdraws points for item id item01, with results going to the same ItemTnkHandler
			// as popupAdList.
			TnkAd.Plugin.Instance.withdrawPoints( "item01", "ItemTnkHandler" );
		}
	}




	//=================================================================================================================
	// Unity Ads
	//=================================================================================================================

	public void ShowRewardedAd()
	{
		// Plays the rewardedVideo placement only when Unity Ads reports it ready, with
		// HandleShowResult as callback; otherwise a native alert explains the ad is unavailable.
		// unity_ads_cmd must be set before this call, because the callback reads it when the video
		// ends.
		if ( Advertisement.IsReady( "rewardedVideo" ) )
		{
			// Command 2 is the gold-medal draw, announced with a toast before the video starts.
			if ( unity_ads_cmd == 2 )
			{
				ShowToast_Text( "금메달 추첨을 시작합니다..." );
			}

			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show( "rewardedVideo", options );
		}
		else
		{
			Show_Alert1( "광고를 준비 중이거나 없습니다.", "1. 잠시 후 다시 시도해주세요.\n2. 하루 최대 약 25번 시청 가능합니다. (24시간 후에 재 시청 가능)", "확인" );
		}
	}

	public void ShowRewarded_Game()
	{
		if ( Advertisement.IsReady( "rewardedVideo" ) )
		{
			// Checks readiness, then opens Popup4 with Gpopup_num 13 to describe the draw; the
			// video itself is not started here. The odds text matches the table in
			// HandleShowResult: 1, 2, 3, 4 and 2 of the 12 outcomes give 20, 7, 4, 2 and 1 medals.
			GlobalVars.Gpopup_num = 13;
			GameMgr.instance.Popup4( false, false, true, false, "금메달 뽑기", "필요 메달 : 금메달 1개 사용\n성공, 한번 더, 꽝 : 33.3%\n금메달 당첨 : 20개(8%) 7개(17%) 4개(25%) 2개(33%) 1개(17%)" );
		}
		else
		{
			Show_Alert1( "광고를 준비 중이거나 없습니다.", "1. 잠시 후 다시 시도해주세요.\n2. 하루 최대 약 25번 시청 가능합니다. (24시간 후에 재 시청 가능)", "확인" );
		}
	}

	/// <summary>
	/// Pays only on ShowResult.Finished; Skipped and Failed do nothing and leave unity_ads_cmd as
	/// it was. After a finished video the command is cleared to 0, so a later callback pays nothing
	/// until a command is set again.
	/// </summary>
	void HandleShowResult( ShowResult result )
	{
		switch ( result )
		{
			case ShowResult.Finished:

				// Command 1 grants exactly one gold medal through User_Gold_Medal_Reward.
				if ( unity_ads_cmd == 1 ) // unity_ads_cmd == 1
				{
					// 금메달 1개
					User_Gold_Medal_Reward( 1 );

					Nmart_Sound_On_n( 7 );

					// info load
					Game_Info_Label_Load1();
					ShowToast_Text( "금메달 1개을 얻었습니다." );
				}
				else if ( unity_ads_cmd == 2 ) // unity_ads_cmd == 2
				{
					game_prize_value = 0;

					// temp cnt
					int temp_cnt = 0;

					// Next(0, 12) gives 12 equally likely values: 20 (11), 7 (7, 2), 4 (8, 5, 1),
					// 2 (9, 6, 3, 0) and 1 (10, 4). So 20 medals come 1 time in 12 (about 8%), 7
					// in 2/12, 4 in 3/12, 2 in 4/12 and 1 in 2/12. The expected prize is (20 + 14
					// + 12 + 8 + 2) / 12 = 56 / 12, about 4.7 medals.
					temp_cnt = Rand_Num.Next( 0, 12 );

					if ( temp_cnt == 11 )
					{
						game_prize_value = 20;
					}
					else if ( temp_cnt == 10 )
					{
						game_prize_value = 1;
					}
					else if ( temp_cnt == 9 )
					{
						game_prize_value = 2;
					}
					else if ( temp_cnt == 8 )
					{
						game_prize_value = 4;
					}
					else if ( temp_cnt == 7 )
					{
						game_prize_value = 7;
					}
					else if ( temp_cnt == 6 )
					{
						game_prize_value = 2;
					}
					else if ( temp_cnt == 5 )
					{
						game_prize_value = 4;
					}
					else if ( temp_cnt == 4 )
					{
						game_prize_value = 1;
					}
					else if ( temp_cnt == 3 )
					{
						game_prize_value = 2;
					}
					else if ( temp_cnt == 2 )
					{
						game_prize_value = 7;
					}
					else if ( temp_cnt == 1 )
					{
						game_prize_value = 4;
					}
					else if ( temp_cnt == 0 )
					{
						game_prize_value = 2;
					}
					else
					{
						game_prize_value = 1;
					}

					// 금메달 충전, gold + game_prize_value
					User_Gold_Medal_Reward( game_prize_value );

					Nmart_Sound_On_n( 7 );

					// info load
					Game_Info_Label_Load1();
					// The toast reports the drawn amount, for example 7 after a roll of 2.
					ShowToast_Text( "금메달 " + game_prize_value + "개을 얻었습니다." );
				}

				unity_ads_cmd = 0;

				break;

			case ShowResult.Skipped:
				break;

			case ShowResult.Failed:
				break;
		}
	}

	public void User_Gold_Medal_Reward( int temp_value )
	{
		// Reloads first. If Hack_Prevent_Medal_Chk returns true, it runs Hack_Prevent_Medal_Init
		// and shows Popup2 but still goes on to add the reward. The amount is added to whatever
		// gold is then held and saved, and Hack_Prevent_Medal_Make runs last, after the save.
		GameMgr.instance.gamesave_information();

		if ( GameMgr.instance.Hack_Prevent_Medal_Chk() ) // is hacker
		{
			// hack prevent medal init
			GameMgr.instance.Hack_Prevent_Medal_Init();

			GameMgr.instance.Popup2( false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다." );
		}

		// temp_value is added without bounds; HandleShowResult passes values from 1 to 20.
		GlobalVars.Guser_gold_medal += temp_value;
		PlayerPrefs.SetInt( "User_Gold_Medal", GlobalVars.Guser_gold_medal );

		GameMgr.instance.Hack_Prevent_Medal_Make();
	}
}
