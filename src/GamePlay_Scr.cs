/*
 * Runs one round of a press-and-release game in fixed steps, then its game-over and score screens,
 * all on a single Unity component reached through a lazily found or created instance. FixedUpdate
 * reads GlobalVars.GAME_STATUS each step: status 1 runs Process (score, life and input), then
 * Teacher_Move (the teacher sprite state machine), then DrawAll (the UI); status 2 or 3 plays one
 * of two game-over sequences, and status 5 shows the score screen. GameStart must run first, so
 * that GamePlay_Scene_Init and InitGame reset the shared counters before status 1 is set.
 * StopGame1 and StopGame2 end play, GameOver1 may resume it through Item3_Restart, and both
 * game-over paths finish by setting status 5. Score and medals are saved only when GameScore's
 * consistency counters agree with score_cnt.
 */
using System;
///////////////////////////////////////////////////
using System.Collections.Generic;
using UnityEngine; // For Unity Code!!!
////////////////////////////
public class GamePlay_Scr : MonoBehaviour
{
    /// <summary>
    /// Cached instance returned by the instance property; OnApplicationQuit clears it.
    /// </summary>
    private static GamePlay_Scr s_Instance = null;
    /// <summary>
    /// Returns the cached component, else the first GamePlay_Scr found in the scene, else a new
    /// GameObject named GamePlay_Scr with the component added, so callers get a component even when
    /// none was placed in the scene.
    /// </summary>
    public static GamePlay_Scr instance {
        get {
            if( s_Instance == null ) {
                s_Instance = FindObjectOfType(typeof(GamePlay_Scr)) as GamePlay_Scr;
            }
            if( s_Instance == null ) {
                GameObject obj = new GameObject("GamePlay_Scr");
                s_Instance = obj.AddComponent(typeof(GamePlay_Scr)) as GamePlay_Scr;
            }
            return s_Instance;
        }
    }
	/// <summary>
	/// After this, the next instance access searches the scene again instead of reusing the old
	/// reference.
	/// </summary>
	void OnApplicationQuit()
	{
		s_Instance = null;
	}

    /// <summary>
    /// Root of the UI hierarchy. Every panel (Game_Play, Game_Ani, Game_Score) and its children are
    /// looked up by name under it, many of them every step, so renaming a child in the scene breaks
    /// these Find chains.
    /// </summary>
    public GameObject PrefabPlay;
    public AudioClip BGM_Sound;
    public AudioClip BGM_Timeover_Sound;
    /// <summary>
    /// Game_Play_Sound indices 0 to 12 are played by Touch_Process and the game-over timelines, and
    /// Game_Effect_Sound indices 0 to 6 by the item and revive paths, so both arrays must be filled
    /// at least that far.
    /// </summary>
    public AudioSource[] Game_Play_Sound;
    public AudioSource[] Game_Effect_Sound;

    /// <summary>
    /// Input flag read on each play step. True adds life and, while the teacher sprite is 3, counts
    /// toward ending the round; false drains life. This class only ever sets it to false, at start
    /// and at restart.
    /// </summary>
    public bool TouchChk;
    /// <summary>
    /// Current life. It is clamped to 0..life_gauge_max at the end of each Process call, and
    /// reaching 0 ends the round through StopGame2.
    /// </summary>
    private float life_gauge;
    private float life_gauge_max;
    /// <summary>
    /// Per-step gain while pressed and loss while released; Process sets them to 0.5 and 0.4 again
    /// on every step.
    /// </summary>
    private float life_rise;
    private float life_drop;
    /// <summary>
    /// score_cnt counts play steps, one per Process call. The shown and saved score is score_cnt /
    /// 5, so five steps make one point; score holds that value once the round stops.
    /// </summary>
    private int score_cnt;
    private int score;
    /// <summary>
    /// Medal reward for the final score, set by Receive_Medal_cnt. medal_type 0, 1 and 2 select
    /// which stored medal total gets increased and which medal sprite is shown.
    /// </summary>
    private int medal_cnt;
    private int medal_type;
    ////////////////////////////
    private System.Random Rand_Num = new System.Random();
    /// <summary>
    /// Draws from Teacher_Move_Random_Create, consumed one entry per five steps while the teacher
    /// is in frame 0. Its Count also chooses which warning sound Touch_Process plays.
    /// </summary>
    private List<int> teacher_random_list = new List<int>();
    private int teacher_rnd_list_cnt;
    private int teacher_random_value1;
    private int teacher_random_value2;
    /// <summary>
    /// Counts pressed steps while the teacher sprite is 3 and resets on any released step; reaching
    /// press_time_max ends the round.
    /// </summary>
    private int press_time_cnt;
    private int press_time_max;
    /// <summary>
    /// press_sound_cnt1 counts consecutive released steps and press_sound_cnt2 consecutive pressed
    /// steps. Each one resets the other, and together they gate muting, pausing and unmuting the
    /// background music.
    /// </summary>
    private int press_sound_cnt1;
    private int press_sound_cnt2;
    private int teacher_sprite_num;
    /// <summary>
    /// teacher_sprite_frame is the state of the Teacher_Move machine (0 to 6) and
    /// teacher_sprite_num is the sprite shown. teacher_sprite_move_cnt times each state in steps,
    /// and teacher_sprite_move_init marks that the current state has already reset that timer.
    /// </summary>
    private int teacher_sprite_frame;
    private int teacher_sprite_move_cnt;
    private bool teacher_sprite_move_init;
    /// <summary>
    /// Student animation index, 0 or 1, derived from student_sprite_speed_cnt while pressing and
    /// drawn as sprite suffix 2 or 3.
    /// </summary>
    private int student_sprite_num;
    private int student_sprite_speed_cnt;
    ////////////////////////////
    private bool gameover_first_chk;
    /// <summary>
    /// Select the plain game-over variant. InitGame never resets them, so they keep cycling across
    /// rounds for the life of the component.
    /// </summary>
    private int nawa_ani_main_cnt;
    private int nawa_ani_sub_cnt;
    /// <summary>
    /// Steps since the current game-over sequence began. It is compared with gameover_last_time,
    /// which the timeline methods set on every call, to decide when to move on.
    /// </summary>
    private int gameover_time_cnt;
    private int gameover_last_time;
    /// <summary>
    /// Ping-pong counter and the frame index derived from it for the looping game-over sprite; see
    /// GameOver1.
    /// </summary>
    private int over_ani_sprite_num;
    private bool gameover_ani_sprite_chk;
    private int over_ani_sprite_cnt;
    /// <summary>
    /// First-call flags. GameOver1, GameOver2 and GameScore each do their one-time setup while
    /// their flag is false and then set it; the code that switches into each of these statuses
    /// clears the flag first.
    /// </summary>
    private bool gamescore_first_chk;
    /// <summary>
    /// Values shown on the score screen while they count up toward the real score and medal count.
    /// </summary>
    private int tmp_ani_score;
    private int tmp_ani_medal;
    ////////////////////////////
    private int[] Hack_prevent_array = new int[700];
    /// <summary>
    /// Index of the next slot to fill. After the round stops, slots 0..Hack_prevent_hit hold data.
    /// </summary>
    private int Hack_prevent_hit;
    /// <summary>
    /// Play steps counted since the last value was stored into Hack_prevent_array.
    /// </summary>
    private int Hack_prevent_maxsum;
    /// <summary>
    /// Counts consecutive released steps in Touch_Process. Only the first step of each released
    /// stretch (value 1) stores a slot, and any pressed step resets it to 0.
    /// </summary>
    private int Hack_prevent_first_chk;
    /// <summary>
    /// Parallel step counters kept in float: score1 grows by 0.5 and score2 by 0.25 per step, so
    /// score1 * 2 and score2 * 4 should both equal score_cnt. Example: after 1503 steps, score1 is
    /// 751.5 and score2 is 375.75; each times its factor gives 1503, which is 300 points after
    /// dividing by 5.
    /// </summary>
    private float Hack_prevent_score1;
    private float Hack_prevent_score2;
    /// <summary>
    /// Times each item was used this round; written into the saved score entry.
    /// </summary>
    private int item1_use_cnt;
    private int item2_use_cnt;
    private int item3_use_cnt;
    /// <summary>
    /// Item1 effect timer. Using the item sets 125, 62.5 and 31.25, and each step lowers them by 1,
    /// 0.5 and 0.25, which keeps the 4:2:1 ratio. The effect is active only while all three are
    /// positive and the ratio is exact, so it lasts 125 steps.
    /// </summary>
    private int item1_use_value1;
    private float item1_use_value2;
    private float item1_use_value3;
    /// <summary>
    /// Item2 marker. The triple 3, 5, 7 means InitGame consumed an item2, which raises the life
    /// maximum from 400 to 550 and selects the full-length bar sprites; any other values mean item2
    /// is off.
    /// </summary>
    private int item2_use_value1;
    private int item2_use_value2;
    private int item2_use_value3;
    /// <summary>
    /// Item3 marker with the same 3, 5, 7 convention. GameOver1 sets it when it consumes an item3,
    /// and Item3_Restart does not clear it, so a second game-over in the same round still sees it.
    /// </summary>
    private int item3_use_value1;
    private int item3_use_value2;
    private int item3_use_value3;
    /// <summary>
    /// Times in whole seconds. first_game_time is when play started or resumed, item3_game_time is
    /// the time played before a revive, and total_game_time is the total written at stop.
    /// </summary>
    private long first_game_time;
    private long total_game_time;
    private long item3_game_time;
    /// <summary>
    /// 1 when the round ended through StopGame1, 2 when it ended through StopGame2, 0 otherwise;
    /// appended to the saved game time string.
    /// </summary>
    private int game_over_type;
    //-------------------
	private bool createBanner_chk1;
	private bool createBanner_chk2;
	/// <summary>
	/// Called on every game-over step but acts once per sequence. It raises the shared
	/// game_interstitial_cnt on GameMain_Scr and requests an interstitial once the count reaches 4;
	/// GameScore later displays it and resets the count to 0. Example: the first three game-overs
	/// do nothing here, and the fourth requests.
	/// </summary>
	void Admob_Create_Interstitial() 
	{
		// Interstitial Create check
		if(!createBanner_chk1)
		{
			createBanner_chk1 = true;

			GameMain_Scr.instance.game_interstitial_cnt = GameMain_Scr.instance.game_interstitial_cnt + 1;
			if(GameMain_Scr.instance.game_interstitial_cnt >= 4)
			{
				GameMain_Scr.instance.Interstitial_Request();
			}
		}
	}
	/// <summary>
	/// Requests a banner through GameMain_Scr once per sequence; the game-over timelines call this
	/// on every step past their banner threshold.
	/// </summary>
	void Admob_Create_Banner() 
	{
		// Banner Create check
		if(!createBanner_chk2)
		{
			createBanner_chk2 = true;
			GameMain_Scr.instance.Banner_Request();
		}
	}
    //-------------------
    public void GameStart()
    {
        /////////////////////////////////////////////
        GamePlay_Scene_Init();
        // The scene reset must come first: it hides Item_Btn and mutes the music source, and
        // InitGame then may show the button and sets this round's music clip. Status 1 is set
        // last, so FixedUpdate runs play only on reset state.
        InitGame();
        /////////////////////////////////////////////
        GlobalVars.GAME_STATUS = 1;
    }
    /// <summary>
    /// Resumes play after the item3 revive sequence without resetting score_cnt, the consistency
    /// counters or the item use counts, so the round continues from the same score. Life returns at
    /// 75 instead of full, which is why the bar starts red.
    /// </summary>
    public void Item3_Restart()
    {
        /////////////////////////////////////////////
        GamePlay_Scene_Init();
        /////////////////////////////////////////////
        TouchChk = false;
        // Keeps the seconds played before the stop, so the next StopGame adds them to the time of
        // this second run.
        item3_game_time = total_game_time;
        first_game_time = GlobalVars.GetCurrentMilliseconds()/1000;
        total_game_time = 0;
        // 75 out of 400 or 550, which gives a bar fill of about 0.19 or 0.14.
        life_gauge = 75f;
        if((item2_use_value1 == 3) && (item2_use_value2 == 5) && (item2_use_value3 == 7))
        {
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_full";
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_half";
        }
        PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().fillAmount = life_gauge / life_gauge_max;
        GlobalVars.GAME_STATUS = 1;
        // Game_Effect_Sound[5] marks the resumed round; it starts only if it is not already
        // playing.
        if(!Game_Effect_Sound[5].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[5].GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Prepares a fresh round. It resets the counters, consumes an item2 if one is owned, resets
    /// the per-round item counters kept in GlobalVars and PlayerPrefs, and fills life to its
    /// maximum. The music source is configured here but not started; Touch_Process starts it on the
    /// first pressed step.
    /// </summary>
    void InitGame()
    {
        //////////////////////////
        GetComponent<AudioSource>().clip = BGM_Sound;
        GetComponent<AudioSource>().volume = 0.7f;
        GetComponent<AudioSource>().loop = true;
        //////////////////////////
        TouchChk = false;
        press_time_cnt = 0;
        press_sound_cnt1 = 0;
        press_sound_cnt2 = 0;
        //////////////////////////
        first_game_time = GlobalVars.GetCurrentMilliseconds()/1000;
        /////////////////////////
        total_game_time = 0;
        /////////////////////////
        item3_game_time = 0;
        /////////////////////////////////////////////
        score = 0;
        /////////////////////////////
        score_cnt = 0;
        /////////////////////////////
        medal_type = 0;
        /////////////////////////////
        medal_cnt = 0;

        // The teacher starts on sprite 3 in frame 0 with an empty list. The first Teacher_Move
        // call builds a new list because teacher_sprite_move_init is false.
        teacher_sprite_num = 3;
        teacher_sprite_frame = 0;
        teacher_sprite_move_cnt = 0;
        teacher_sprite_move_init = false;
        teacher_random_list.Clear();
        teacher_rnd_list_cnt = 0;
        teacher_random_value1 = 0;
        teacher_random_value2 = 0;
        student_sprite_num = 0;
        student_sprite_speed_cnt = 0;
        /////////////////////////
        item1_use_cnt = 0;
        item2_use_cnt = 0;
        item3_use_cnt = 0;
        /////////////////////////
        Array.Clear(Hack_prevent_array, 0, Hack_prevent_array.Length);
        Hack_prevent_hit = 0;
        Hack_prevent_maxsum = 0;
        Hack_prevent_first_chk = 0;
        Hack_prevent_score1 = 0;
        Hack_prevent_score2 = 0;
        game_over_type = 0;
        /////////////////////////
        GameMgr.instance.gamesave_information();
        /////////////////////////
        GlobalVars.Ghack_prevent_item1_cnt = 0;
        // Item1 can be used at most three times per round. The per-round count lives in GlobalVars
        // and PlayerPrefs, and the button shows only while the player owns one and fewer than
        // three have been used.
        PlayerPrefs.SetInt("Hack_Prevent_Item1_Cnt", GlobalVars.Ghack_prevent_item1_cnt);
        item1_use_value1 = 0;
        item1_use_value2 = 0;
        item1_use_value3 = 0;
        /////////////////////////
        if((GlobalVars.Guser_item1_cnt >= 1) && (GlobalVars.Ghack_prevent_item1_cnt < 3))
        {
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").gameObject.SetActive(true);
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").gameObject.SetActive(false);
        }
        /////////////////////////
        if(GlobalVars.Guser_item2_cnt >= 1)
        {
            // Item2 is consumed automatically at the start of any round in which one is owned. The
            // stored count is decremented, clamped at 0 and saved before the 3, 5, 7 marker is
            // set.
            GlobalVars.Guser_item2_cnt = GlobalVars.Guser_item2_cnt - 1;
            if(GlobalVars.Guser_item2_cnt <= 0) GlobalVars.Guser_item2_cnt = 0;
            PlayerPrefs.SetInt("User_Item2_Cnt", GlobalVars.Guser_item2_cnt);
            item2_use_value1 = 3;
            item2_use_value2 = 5;
            item2_use_value3 = 7;
            item2_use_cnt++;
        }
        else
        {
            item2_use_value1 = 0;
            item2_use_value2 = 0;
            item2_use_value3 = 0;
        }
        /////////////////////////
        GlobalVars.Ghack_prevent_item3_cnt = 0;
        // Resets the per-round item3 counter, which GameOver1 uses to allow one revive per round.
        PlayerPrefs.SetInt("Hack_Prevent_Item3_Cnt", GlobalVars.Ghack_prevent_item3_cnt);
        item3_use_value1 = 0;
        item3_use_value2 = 0;
        item3_use_value3 = 0;
        /////////////////////////
        GameMgr.instance.gamesave_information();
        /////////////////////////
        if((item2_use_value1 == 3)&&(item2_use_value2 == 5)&&(item2_use_value3 == 7))
        {
            // Life starts full: 550 with item2, 400 without. At a loss of 0.4 per released step,
            // that takes 1375 or 1000 released steps to empty.
            life_gauge = 550f;
            life_gauge_max = 550f;
        }
        else
        {
            life_gauge = 400;
            life_gauge_max = 400;
        }
        /////////////////////////
        if((item2_use_value1 == 3)&&(item2_use_value2 == 5)&&(item2_use_value3 == 7))
        {
            // A full gauge uses the yellow sprite; the full or half suffix follows item2, as in
            // DrawAll.
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_full";
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_half";
        }
        PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().fillAmount = life_gauge / life_gauge_max;
    }
    /// <summary>
    /// Puts every panel back to its starting look: Game_Play shown with its buttons and effects
    /// hidden, and the animation and score panels hidden. It mutes the music source; Touch_Process
    /// unmutes it after five pressed steps in a row, and StopGame also unmutes it.
    /// </summary>
    public void GamePlay_Scene_Init()
    {
        GetComponent<AudioSource>().mute = true;
        //////////////////////////////////////////////////
        PrefabPlay.transform.Find("Game_Play").gameObject.SetActive(true);
        PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").Find("background").GetComponent<UISprite>().spriteName = "item1";
        PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Play").Find("Item_Guard_Btn").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Play").Find("Teacher_Sprite").GetComponent<UISprite>().spriteName = "teacher3";
        PrefabPlay.transform.Find("Game_Play").Find("Student_Sprite").GetComponent<UISprite>().spriteName = "student1";
        PrefabPlay.transform.Find("Game_Play").Find("Fire_Sprite").gameObject.SetActive(false);
        //////////////////////////////////////////////////
        PrefabPlay.transform.Find("Game_Ani").gameObject.SetActive(false);
        //////////////////////////////////////////////////
        PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Ani").Find("Ani_Timeover").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").gameObject.SetActive(false);
        PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").gameObject.SetActive(false);
        //////////////////////////////////////////////////
        PrefabPlay.transform.Find("Game_Score").gameObject.SetActive(false);
        // Alpha 0 hides the best-score label; GameScore sets alpha 1 when it saves a new best.
        PrefabPlay.transform.Find("Game_Score").Find("Best_Label").GetComponent<UILabel>().color = new Color(1.00f, 0.20f, 0.15686275f, 0f);
    }
    /// <summary>
    /// Applies one step of input. On a released step, life falls, the press streak and student
    /// animation reset, a consistency slot is stored at the start of the stretch, and the music is
    /// muted and then paused after five released steps. On a pressed step, life rises, the student
    /// animates, the music plays and is unmuted after five pressed steps, and pressing while the
    /// teacher sprite is 3 counts toward ending the round.
    /// </summary>
    void Touch_Process()
    {
        if(TouchChk == false)
        {
            press_time_cnt = 0;
            life_gauge -= life_drop;
            student_sprite_num = 0;
            student_sprite_speed_cnt = 0;
            /////////////////////////////////////////////
            Hack_prevent_first_chk++;
            if(Hack_prevent_first_chk == 1)
            {
                // Stores the steps counted since the previous release into the next slot and
                // starts a new count. Later released steps in the same stretch skip this because
                // the counter is already past 1.
                Hack_prevent_array[Hack_prevent_hit++] = Hack_prevent_maxsum;
                Hack_prevent_maxsum = 0;
            }
            /////////////////////////////////////////////
            press_sound_cnt1++;
            press_sound_cnt2 = 0;
            // The source is unmuted only after five pressed steps in a row, so this fires on the
            // first release after such a streak. A warning sound plays only when the teacher
            // sprite is 3, and the current teacher list's length picks it: 40 to 59 entries plays
            // sound 0, 60 to 80 plays sound 1, and other lengths play none.
            if(GetComponent<AudioSource>().mute == false)
            {
                    GetComponent<AudioSource>().mute = true;
                    ////////////////////////////////////////////
                    if(teacher_sprite_num == 3)
                    {
                        if((teacher_random_list.Count >= 40 && teacher_random_list.Count < 60))
                        {
                            if(!Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[0].GetComponent<AudioSource>().Play();
                        }
                        else if(teacher_random_list.Count >= 60 && teacher_random_list.Count <= 80)
                        {
                            if(!Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[1].GetComponent<AudioSource>().Play();
                        }
                    }
            }
            // From the fifth released step in a row onward, the music source is paused if it is
            // playing.
            if(press_sound_cnt1 >= 5)
            {
                ////////////////////////////////////////////
                if(GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            life_gauge += life_rise;
            student_sprite_speed_cnt += 2;
            // The counter advances by 2 per pressed step, so (cnt % 20) / 10 gives 0 for five
            // steps and 1 for the next five. Example: 2, 4, 6 and 8 give 0; 10 through 18 give 1;
            // 20 gives 0 again.
            student_sprite_num = (student_sprite_speed_cnt%20)/10;
            /////////////////////////////////////////////
            Hack_prevent_first_chk = 0;
            /////////////////////////////////////////////
            press_sound_cnt1 = 0;
            press_sound_cnt2++;
            // Starts the music source on any pressed step if it is not playing; it stays muted
            // until five pressed steps in a row.
            if(!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
            if(press_sound_cnt2 >= 5)
            {
                if(GetComponent<AudioSource>().mute == true) GetComponent<AudioSource>().mute = false;
            }
            if(teacher_sprite_num == 3)
            {
                // press_time_cnt resets only on a released step, not when the teacher leaves
                // sprite 3, so pressed steps under sprite 3 add up across teacher changes until
                // the player lets go. With press_time_max at 6, six such steps end the round.
                press_time_cnt++;
                ///////////////////////////////////////////////////
                if(press_time_cnt >= press_time_max)
                {
                    StopGame1();
                }
            }
        }
    }
    /// <summary>
    /// One play step. Order matters: the counters advance first, then either the item1 effect or
    /// the input step changes life, and only after that is life clamped and checked, so the same
    /// step that empties life also calls StopGame2.
    /// </summary>
    void Process()
    {
        // Every step adds to score_cnt and to all three consistency counters together. Skipping
        // any one of them makes GameScore reject the score.
        score_cnt++;
        ////////////////////////////////////////////
        Hack_prevent_score1 += 0.5f;
        Hack_prevent_score2 += 0.25f;
        Hack_prevent_maxsum++;
        ////////////////////////////////////////////
        life_rise = 0.5f;
        // Tuning values written again on every step, so a change here takes effect at once.
        // press_time_max is also written into the saved game time string.
        life_drop = 0.4f;
        ////////////////////////////////////////////
        press_time_max = 6;
        //////////////////////////////////////////////
        if(((score_cnt/5) >= 300) && ((score_cnt/5) < 900))
        {
            // Scores of 300 to 899 and of 900 and up set the shared sound number; below 300 it is
            // left as it was.
            GlobalVars.Gmain_sound_num = 1;
        }
        else if((score_cnt/5) >= 900)
        {
            GlobalVars.Gmain_sound_num = 9;
        }
        ////////////////////////////////////////////
        if((item1_use_value1 > 0) && (item1_use_value2 > 0) && (item1_use_value3 > 0) && (item1_use_value1 == item1_use_value2 * 2f) && (item1_use_value1 == item1_use_value3 * 4f))
        {
            // While item1 is active, the input step is skipped: life rises as if pressed, nothing
            // drains, and the press rule cannot end the round. Each decrement keeps the 4:2:1
            // ratio; see the item1 fields.
            item1_use_value1 = item1_use_value1 - 1;
            if (item1_use_value1 <= 0) item1_use_value1 = 0;
            item1_use_value2 = item1_use_value2 - 0.5f;
            if (item1_use_value2 <= 0) item1_use_value2 = 0;
            item1_use_value3 = item1_use_value3 - 0.25f;
            if (item1_use_value3 <= 0) item1_use_value3 = 0;
            life_gauge += life_rise;
            student_sprite_speed_cnt += 2;
            student_sprite_num = (student_sprite_speed_cnt % 20) / 10;
        }
        else
        {
            Touch_Process();
        }
        ///////////////////////////////////////////////
        if((item2_use_value1 == 3)&&(item2_use_value2 == 5)&&(item2_use_value3 == 7))
        {
            // The maximum is recomputed from the item2 marker on each step before the clamp.
            life_gauge_max = 550f;
        }
        else
        {
            life_gauge_max = 400;
        }
        ///////////////////////////////////////////////
        if(life_gauge <= 0)
        {
            // Life is floored at 0 before StopGame2 so the bar shows empty; the ceiling clamp
            // applies only while life is positive.
            life_gauge = 0;
            StopGame2();
        }
        else if(life_gauge > life_gauge_max) life_gauge = life_gauge_max;
    }
    /// <summary>
    /// Builds the teacher's wait list. Draws from 0 to 19 are appended until a 1 appears, and that
    /// 1 is kept as the last entry; the 200th entry is forced to 1. The list therefore always ends
    /// in its only 1, which lets Teacher_Move leave frame 0 before reading past the end. Each draw
    /// is 1 with a chance of 1 in 20, so lists average about 20 entries.
    /// </summary>
    List<int> Teacher_Move_Random_Create()
    {
        List<int> rnd_list = new List<int>();
        int tmp_random = 0;
        ////////////////////////////
        for(int i = 0; i < 200; i++)
        {
            tmp_random = Rand_Num.Next(0, 20);
            // At the last index the drawn value is ignored and 1 is stored instead, which caps the
            // list at 200 entries.
            if(i == 199)
            {
                rnd_list.Add(1);
            }
            else
            {
                rnd_list.Add(tmp_random);
            }
            if(tmp_random == 1)
            {
                break;
            }
        }
        ////////////////////////////
        return rnd_list;
    }
    /// <summary>
    /// Steps the teacher state machine. Frame 0 holds sprite 3, reading one list entry per five
    /// steps until it reads the 1. Frames 1 and 2 show sprites 2 and 1 for five steps each. Frame 3
    /// shows sprite 0, and every five steps it has a 1 in 20 chance to go on. Frames 4 and 5 show
    /// sprite 1 for five steps each. Frame 6 shows sprite 2 for five steps, then goes to frame 1
    /// with a chance of 1 in 20 and otherwise to frame 0.
    /// </summary>
    void Teacher_Move()
    {
        if(teacher_sprite_frame == 0)
        {
            if(teacher_sprite_move_init == false)
            {
                // Starting the timer at 5 makes the first frame-0 step read an entry at once (5
                // becomes 6, and 6 / 5 is 1); later entries are read every five steps.
                teacher_sprite_move_cnt = 5;
                teacher_sprite_move_init = true;

                teacher_rnd_list_cnt = 0;
                teacher_random_list = Teacher_Move_Random_Create();
            }
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                ///////////////////////////////////
                teacher_random_value1 = teacher_random_list[teacher_rnd_list_cnt];
                // The list's final 1 moves the teacher to frame 1. Clearing init makes frame 1
                // reset the timer, and makes the next frame 0 build a new list.
                if(teacher_random_value1 == 1)
                {
                    teacher_sprite_frame = 1;
                    teacher_sprite_move_init = false;
                }
                else
                {
                    teacher_sprite_num = 3;
                }
                ///////////////////////////////////
                teacher_rnd_list_cnt++;
                //////////////////////////////////
                teacher_sprite_move_cnt = 0;
            }
        }
        else if(teacher_sprite_frame == 1)
        {
            // Each timed frame follows the same pattern: the first call resets the timer, the
            // counter reaches 5 on the fifth call, and the frame advances with init cleared for
            // the next frame.
            teacher_sprite_num = 2;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_sprite_frame = 2;
                teacher_sprite_move_init = false;
            }
        }
        else if(teacher_sprite_frame == 2)
        {
            teacher_sprite_num = 1;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            ///////////////////////////////
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_sprite_frame = 3;
                teacher_sprite_move_init = false;
            }
        }
        else if(teacher_sprite_frame == 3)
        {
            teacher_sprite_num = 0;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            /////////////////////////////
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                // Frame 3 draws once every five steps, and only a 1 (chance 1 in 20) moves on, so
                // sprite 0 stays for 100 steps on average.
                teacher_random_value2 = Rand_Num.Next(0,20);
                if(teacher_random_value2 == 1)
                {
                    teacher_sprite_frame = 4;
                    teacher_sprite_move_init = false;
                }
                /////////////////////////////
                teacher_sprite_move_cnt = 0;
            }
        }
        else if(teacher_sprite_frame == 4)
        {
            teacher_sprite_num = 1;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            ///////////////////////////////
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_sprite_frame = 5;
                teacher_sprite_move_init = false;
            }
        }
        else if(teacher_sprite_frame == 5)
        {
            teacher_sprite_num = 1;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            /////////////////////////////
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                teacher_sprite_frame = 6;
                teacher_sprite_move_init = false;
            }
        }
        else if(teacher_sprite_frame == 6)
        {
            teacher_sprite_num = 2;
            if(teacher_sprite_move_init == false)
            {
                teacher_sprite_move_cnt = 0;
                teacher_sprite_move_init = true;
            }
            /////////////////////////////
            teacher_sprite_move_cnt++;
            if((teacher_sprite_move_cnt / 5) >= 1)
            {
                // Frame 6 ends after five steps either way. A 1 sends the teacher straight back to
                // frame 1, without a new frame-0 list.
                teacher_random_value2 = Rand_Num.Next(0,20);
                if(teacher_random_value2 == 1)
                {
                    teacher_sprite_frame = 1;
                    teacher_sprite_move_init = false;
                }
                else
                {
                    teacher_sprite_frame = 0;
                    teacher_sprite_move_init = false;
                }
            }
        }
    }
    /// <summary>
    /// Redraws the play panel from state on every step: bar sprite and fill, score, teacher sprite,
    /// item button, and the student and mirror ball sprites. It writes no fields of this class, so
    /// it can run after Process and Teacher_Move in the same step.
    /// </summary>
    void DrawAll()
    {
        // Bar sprite is yellow at full life and red below it, and the full or half variant follows
        // the item2 marker. Example: 300 of 400 gives red_bar_half with fill 0.75.
        if(life_gauge >= life_gauge_max)
        {
            if((item2_use_value1 == 3)&&(item2_use_value2 == 5)&&(item2_use_value3 == 7))
            {
                PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_full";
            }
            else
            {
                PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "yellow_bar_half";
            }
        }
        else if((item2_use_value1 == 3)&&(item2_use_value2 == 5)&&(item2_use_value3 == 7))
        {
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_full";
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().spriteName = "red_bar_half";
        }
        PrefabPlay.transform.Find("Game_Play").Find("Strength_Bar").GetComponent<UISprite>().fillAmount = life_gauge / life_gauge_max;
        ////////////////////////////////////////////////////////
        PrefabPlay.transform.Find("Game_Play").Find("Score_Label").GetComponent<UILabel>().text = (score_cnt / 5).ToString();
        PrefabPlay.transform.Find("Game_Play").Find("Teacher_Sprite").GetComponent<UISprite>().spriteName = "teacher" + teacher_sprite_num;
        /////////////////////////////////////////////////////////
        if((GlobalVars.Guser_item1_cnt >= 1) && (GlobalVars.Ghack_prevent_item1_cnt < 3))
        {
            // Re-evaluated on every step, so the button hides as soon as the third item1 use or
            // the last owned item1 is spent.
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").gameObject.SetActive(true);
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").gameObject.SetActive(false);
        }
        //////////////////////////////////////
        if((item1_use_value1 > 0) && (item1_use_value2 > 0) && (item1_use_value3 > 0) && (item1_use_value1 == item1_use_value2 * 2f) && (item1_use_value1 == item1_use_value3 * 4f))
        {
            // Same activity test as in Process. While item1 runs, the guard button and mirror ball
            // show, and the student uses its trans_student sprites with suffix 2 or 3.
            PrefabPlay.transform.Find("Game_Play").Find("Item_Guard_Btn").gameObject.SetActive(true);
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").Find("background").GetComponent<UISprite>().spriteName = "item2";
            PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").gameObject.SetActive(true);
            PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").GetComponent<UISprite>().spriteName = "me" + (student_sprite_num + 1);
            PrefabPlay.transform.Find("Game_Play").Find("Student_Sprite").GetComponent<UISprite>().spriteName = "trans_student" + (student_sprite_num + 2);
        }
        else
        {
            PrefabPlay.transform.Find("Game_Play").Find("Item_Guard_Btn").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Play").Find("Item_Btn").Find("background").GetComponent<UISprite>().spriteName = "item1";
            // Without item1, the mirror ball and the moving student appear only while pressed; a
            // released step shows student1.
            if(TouchChk == true)
            {
                /////////////////////////////////////////////////////////
                PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").gameObject.SetActive(true);
                PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").GetComponent<UISprite>().spriteName = "me"+(student_sprite_num+1);
                PrefabPlay.transform.Find("Game_Play").Find("Student_Sprite").GetComponent<UISprite>().spriteName = "student" + (student_sprite_num + 2);
            }
            else
            {
                /////////////////////////////////////////////////////////
                PrefabPlay.transform.Find("Game_Play").Find("MirrorBall_Sprite").gameObject.SetActive(false);
                PrefabPlay.transform.Find("Game_Play").Find("Student_Sprite").GetComponent<UISprite>().spriteName = "student1";
            }
        }
    }
    /// <summary>
    /// Ends the round through the press rule. It stops the warning sounds, records elapsed seconds
    /// including any time before a revive, fixes the score, and writes the running step count into
    /// slot Hack_prevent_hit. It then switches to status 2 for GameOver1.
    /// </summary>
    void StopGame1()
    {
        GetComponent<AudioSource>().mute = false;
        if(Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[0].GetComponent<AudioSource>().Stop();
        if(Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[1].GetComponent<AudioSource>().Stop();
        /////////////////////////////////
        total_game_time = (GlobalVars.GetCurrentMilliseconds() / 1000) - first_game_time + item3_game_time;
        /////////////////////////////////
        score = score_cnt / 5;
        /////////////////////////////////////////////
        Hack_prevent_array[Hack_prevent_hit] = Hack_prevent_maxsum;
        /////////////////////////////////////////////
        game_over_type = 1;
        /////////////////////////////////
        createBanner_chk1 = false;
        // Clearing both guards lets this game-over sequence count one interstitial and request one
        // banner.
        createBanner_chk2 = false;
        /////////////////////////////////
        gameover_first_chk = false;
        GlobalVars.GAME_STATUS = 2;   
    }
    /// <summary>
    /// Same steps as StopGame1 for an empty gauge, with type 2 and status 3, which routes to
    /// GameOver2.
    /// </summary>
    void StopGame2()
    {
        // GameOver2 plays the time-over clip on this source, so it is unmuted here.
        GetComponent<AudioSource>().mute = false;
        if(Game_Play_Sound[0].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[0].GetComponent<AudioSource>().Stop();
        if(Game_Play_Sound[1].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[1].GetComponent<AudioSource>().Stop();
        /////////////////////////////////
        total_game_time = (GlobalVars.GetCurrentMilliseconds() / 1000) - first_game_time + item3_game_time;
        /////////////////////////////////
        score = score_cnt / 5;
        /////////////////////////////////////////////
        Hack_prevent_array[Hack_prevent_hit] = Hack_prevent_maxsum;
        /////////////////////////////////////////////
        game_over_type = 2;
        /////////////////////////////////
        createBanner_chk1 = false;
        createBanner_chk2 = false;
        /////////////////////////////////
        gameover_first_chk = false;
        GlobalVars.GAME_STATUS = 3;
    }
    /// <summary>
    /// Game-over sequence after the press rule, run once per step under status 2. The first call
    /// resets the animation panel and may consume an item3. Each step then advances the timers and
    /// picks one of three paths by the per-round item3 count and the item3 marker: a revive that
    /// calls Item3_Restart, a second ending that goes to the score, or a plain ending that goes to
    /// the score.
    /// </summary>
    void GameOver1()
    {
        if(gameover_first_chk == false)
        {
            if(GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Stop();
            //////////////////////////////////////////////////
            PrefabPlay.transform.Find("Game_Play").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").gameObject.SetActive(true);
            //////////////////////////////////////////////////
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label1").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label2").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label3").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").Find("item_label1").GetComponent<UILabel>().text = "";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").Find("item_label2").GetComponent<UILabel>().text = "";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label1").GetComponent<UILabel>().text = "";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label2").GetComponent<UILabel>().text = "";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label3").GetComponent<UILabel>().text = "";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label2").GetComponent<UILabel>().text = "";
            //////////////////////////////////////////////////
            PrefabPlay.transform.Find("Game_Score").gameObject.SetActive(true);
            // Placeholder values until GameScore writes the counted-up numbers.
            PrefabPlay.transform.Find("Game_Score").Find("Score_Label").GetComponent<UILabel>().text = "99999";
            PrefabPlay.transform.Find("Game_Score").Find("Medal_Label").GetComponent<UILabel>().text = "99999";
            PrefabPlay.transform.Find("Game_Score").Find("Best_Label").GetComponent<UILabel>().color = new Color(1.00f, 0.20f, 0.15686275f, 0f);
            //////////////////////////////////////////////////
            gameover_time_cnt = 0;
            gameover_last_time = 0;
            over_ani_sprite_num = 0;
            over_ani_sprite_cnt = 0;
            gameover_ani_sprite_chk = false;
            GameMgr.instance.gamesave_information();
            //////////////////////////////////////////////////
            if((GlobalVars.Guser_item3_cnt >= 1) && (GlobalVars.Ghack_prevent_item3_cnt == 0))
            {
                // Item3 is consumed only on the first game-over of a round in which one is owned,
                // while the per-round count is still 0. The count is incremented on every first
                // call, so a game-over after a revive sees 2.
                GlobalVars.Guser_item3_cnt = GlobalVars.Guser_item3_cnt - 1;
                if(GlobalVars.Guser_item3_cnt <= 0) GlobalVars.Guser_item3_cnt = 0;
                PlayerPrefs.SetInt("User_Item3_Cnt", GlobalVars.Guser_item3_cnt);
                item3_use_value1 = 3;
                item3_use_value2 = 5;
                item3_use_value3 = 7;
                item3_use_cnt++;
            }
            //////////////////////////////////////////////////
            GlobalVars.Ghack_prevent_item3_cnt++;
            PlayerPrefs.SetInt("Hack_Prevent_Item3_Cnt", GlobalVars.Ghack_prevent_item3_cnt);
            GameMgr.instance.gamesave_information();
            //////////////////////////////////////////////////
            gameover_first_chk = true;
        }
        /////////////////////////////////////////
        gameover_time_cnt++;
        /////////////////////////////////////////
        if(gameover_ani_sprite_chk == false)
        {
            // Bounces between 0 and 39 in steps of 3: up through 3, 6 ... 39, then down through 36
            // ... 0, then up again. (cnt % 40) / 10 turns this into frames 0 to 3; for example, 27
            // gives 2 and 39 gives 3.
            over_ani_sprite_cnt = over_ani_sprite_cnt + 3;
        }
        else
        {
            over_ani_sprite_cnt = over_ani_sprite_cnt - 3;
        }
        if(over_ani_sprite_cnt >= 39)
        {
            gameover_ani_sprite_chk = true;
        }
        else if(over_ani_sprite_cnt <= 0)
        {
            gameover_ani_sprite_chk = false;
        }
        over_ani_sprite_num = (over_ani_sprite_cnt % 40) / 10;
        /////////////////////////////////////////
        if((GlobalVars.Ghack_prevent_item3_cnt == 1) && (item3_use_value1 == 3) && (item3_use_value2 == 5) && (item3_use_value3 == 7))
        {
            // First game-over after consuming item3. The revive timeline sets gameover_last_time
            // to 750, and at that step play resumes through Item3_Restart, which sets status 1
            // again.
            GameOver1_item3_ani1();
            if(gameover_time_cnt >= gameover_last_time)
            {
                Item3_Restart();
            }
        }
        else if((GlobalVars.Ghack_prevent_item3_cnt == 2) && (item3_use_value1 == 3) && (item3_use_value2 == 5) && (item3_use_value3 == 7))
        {
            // Second game-over in a revived round. The shorter timeline sets gameover_last_time to
            // 330, so the score screen follows at step 350.
            Admob_Create_Interstitial();
            GameOver1_item3_ani2();
            if(gameover_time_cnt >= (gameover_last_time + 20))
            {
                gamescore_first_chk = false;
                GlobalVars.GAME_STATUS = 5;
            }
        }
        else
        {
            Admob_Create_Interstitial();
            GameOver1_ani();
            if(gameover_time_cnt >= (gameover_last_time + 20))
            {
                // When a plain ending finishes, the variant counter advances 0, 1, 2, 3 and then
                // wraps to 0 while toggling the sub-variant, so variants 2 and 3 switch to their
                // other sound pair every full cycle.
                if(nawa_ani_main_cnt >= 3)
                {
                    nawa_ani_main_cnt = 0;
                    if(nawa_ani_sub_cnt == 0)
                    {
                        nawa_ani_sub_cnt = 1;
                    }
                    else nawa_ani_sub_cnt = 0;
                }
                else
                {
                    nawa_ani_main_cnt++;
                }
                // The score screen's first-call flag is cleared before switching, so GameScore
                // runs its setup once.
                gamescore_first_chk = false;
                GlobalVars.GAME_STATUS = 5;
            }
        }
    }
    /// <summary>
    /// Game-over sequence after the gauge empties, run each step under status 3. The first call
    /// switches the music source to the non-looping time-over clip and shows the score panel. Steps
    /// 1 to 249 then show the time-over animation, step 270 onward requests a banner, and step 300
    /// stops the music and moves to the score screen.
    /// </summary>
    public void GameOver2()
    {
        if(gameover_first_chk == false)
        {
            if (GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().clip = BGM_Timeover_Sound;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().loop = false;
            //////////////////////////////////////////////////
            PrefabPlay.transform.Find("Game_Play").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").gameObject.SetActive(true);
            //////////////////////////////////////////////////
            PrefabPlay.transform.Find("Game_Score").gameObject.SetActive(true);
            PrefabPlay.transform.Find("Game_Score").Find("Score_Label").GetComponent<UILabel>().text = "99999";
            PrefabPlay.transform.Find("Game_Score").Find("Medal_Label").GetComponent<UILabel>().text = "99999";
            PrefabPlay.transform.Find("Game_Score").Find("Best_Label").GetComponent<UILabel>().color = new Color(1.00f, 0.20f, 0.15686275f, 0f);
            //////////////////////////////////////////////////
            gameover_time_cnt = 0;
            //////////////////////////////////////////////////
            gameover_first_chk = true;
        }
        ////////////////////////////////////////
        gameover_time_cnt++;
        if(gameover_time_cnt >= 1 && gameover_time_cnt < 250)
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Ani_Timeover").gameObject.SetActive(true);
            
            // The clip does not loop, so this starts it on the first step; Play is skipped while
            // it is playing.
            if(!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
        }
        // Called on every step but counted once per sequence through its guard flag.
        if (gameover_time_cnt >= 1)
        {
            Admob_Create_Interstitial();
        }
        if (gameover_time_cnt >= 270)
        {
            Admob_Create_Banner();
        }
        if(gameover_time_cnt >= 300)
        {
            if (GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Stop();
            //////////////////////////////////////////////////
            gamescore_first_chk = false;
            GlobalVars.GAME_STATUS = 5;
        }
    }
    /// <summary>
    /// Score screen, run on each step under status 5. The first call checks the round's consistency
    /// counters, and only if they agree does it save the best score, the score entry and the
    /// medals. Each later step counts the shown score and medal numbers up toward their final
    /// values.
    /// </summary>
    public void GameScore()
    {
        if(gamescore_first_chk == false)
        {
            GameMgr.instance.System_Backkey_delete();
            GameMgr.instance.System_Backkey_insert(3);
            // After the animation panel is hidden, the medal fields are zeroed, so a rejected
            // round shows 0 medals; the real award below runs only when the check passes.
            PrefabPlay.transform.Find("Game_Ani").gameObject.SetActive(false);
            /////////////////////////////////////////////////////////////////////
            Receive_Medal_cnt(0);
            //////////////////////////////////
            int hack_prevent_sum = 0;
            int hack_prevent_maxvalue = 0;
            int hack_prevent_hitvalue = 0;
            // Sums slots 0 through Hack_prevent_hit inclusive, the last of which StopGame wrote,
            // and keeps the largest. Every play step added 1 to the count stored in some slot, so
            // the sum equals score_cnt.
            for (int c = 0; c <= Hack_prevent_hit; c++)
            {
                hack_prevent_hitvalue++;
                if (Hack_prevent_array[c] > hack_prevent_maxvalue) hack_prevent_maxvalue = Hack_prevent_array[c];
                hack_prevent_sum = hack_prevent_sum + Hack_prevent_array[c];
            }
            /////////////////////////////////////////////////////////////////////
            if((((hack_prevent_sum/5) == (score_cnt/5))) && (((int)(Hack_prevent_score1*2f)/5) == (score_cnt/5)) && (((int)(Hack_prevent_score2*4f)/5) == (score_cnt/5)))
            {
                // The check above passes only if the slot sum, score1 * 2 and score2 * 4 all give
                // the same points as score_cnt / 5. Example: for score_cnt 1503, the sum 1503,
                // (int)(751.5 * 2) = 1503 and (int)(375.75 * 4) = 1503 all give 300.
                GameMgr.instance.gamesave_information();
                //////////////////////////////////
                if((score_cnt / 5) >= GlobalVars.Guser_best_score)
                {
                    // An equal score also counts as a new best. The score list is cleared before
                    // the single new entry is added, so only the latest best entry is saved.
                    PlayerPrefs.SetInt("User_Reg_Score_Chk", 1);
                    PlayerPrefs.SetInt("User_Best_Score", score_cnt / 5);
                    //////////////////////////////
                    GlobalVars.Guser_score_List.Clear();
					// Each field of the entry is stored as a string built from this round's
					// counters.
					post_score_entry scoreData = new post_score_entry();
                    scoreData.p_score = score.ToString();
                    scoreData.p_item1_use_cnt = item1_use_cnt.ToString();
                    scoreData.p_item2_use_cnt = item2_use_cnt.ToString();
                    scoreData.p_item3_use_cnt = item3_use_cnt.ToString();
                    scoreData.p_hit = Hack_prevent_hit.ToString();
                    // Largest slot in points: the most play steps between the starts of two
                    // released stretches, divided by 5.
                    scoreData.p_maxsum = (hack_prevent_maxvalue / 5).ToString();
                    // Turns whole seconds into a time of day counted from 1970-01-01 so it can be
                    // formatted, with hours shown only when nonzero. Example: 125 seconds with
                    // type 1 gives 02:05::6::1, where 6 is press_time_max.
                    TimeSpan t = TimeSpan.FromMilliseconds(total_game_time * 1000);
                    DateTime t1 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    DateTime d = t1 + t;
                    if (int.Parse(d.ToString("HH")) > 0)
                        scoreData.p_gametime = d.ToString("HH:mm:ss") + "::" + press_time_max;
                    else
                        scoreData.p_gametime = d.ToString("mm:ss") + "::" + press_time_max;
                    // game_over_type adds a third part: ::1 for the press rule, ::2 for an empty
                    // gauge, ::0 otherwise.
                    if (game_over_type == 1)
                    {
                        scoreData.p_gametime = scoreData.p_gametime + "::1";
                    }
                    else if(game_over_type == 2)
                    {
                        scoreData.p_gametime = scoreData.p_gametime + "::2";
                    }
                    else
                    {
                        scoreData.p_gametime = scoreData.p_gametime + "::0";
                    }
                    // The game version and the local date as yyyyMMdd complete the entry.
                    scoreData.p_game_ver = GlobalVars.Ggame_ver.ToString();
                    scoreData.p_ndate_value = DateTime.Now.ToString("yyyyMMdd");

                    GlobalVars.Guser_score_List.Add(scoreData);
                    GameMgr.instance.SaveData("User_Score_List", GlobalVars.Guser_score_List);
                    PrefabPlay.transform.Find("Game_Score").Find("Best_Label").GetComponent<UILabel>().color = new Color(1.00f, 0.20f, 0.15686275f, 1f);
                   /////////////////////
                }
                /////////////////////////////
                // Hack Prevent Medal
                if(GameMgr.instance.Hack_Prevent_Medal_Chk())
                {
                    // When GameMgr's medal check fires, medal state is reset through GameMgr and a
                    // popup is shown before this round's medals are added.
                    GameMgr.instance.Hack_Prevent_Medal_Init();
					GameMgr.instance.Popup2(false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다.");
                }
                Receive_Medal_cnt(score_cnt / 5);
                // The assignment inside the call updates the GlobalVars total and saves the same
                // value. Type 0 also covers scores under 300, where medal_cnt is 0 and nothing is
                // added.
                if (medal_type == 0) PlayerPrefs.SetInt("User_Bronze_Medal", GlobalVars.Guser_bronze_medal = GlobalVars.Guser_bronze_medal + medal_cnt);
                else if (medal_type == 1) PlayerPrefs.SetInt("User_Silver_Medal", GlobalVars.Guser_silver_medal = GlobalVars.Guser_silver_medal + medal_cnt);
                else if (medal_type == 2) PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal = GlobalVars.Guser_gold_medal + medal_cnt);
                // Runs after the medal totals change, pairing with the Hack_Prevent_Medal_Chk call
                // above.
                GameMgr.instance.Hack_Prevent_Medal_Make();
            }
            ////////////////////////////
            tmp_ani_score = 0;
            tmp_ani_medal = 0;
            ////////////////////////////
			if(GameMain_Scr.instance.game_interstitial_cnt >= 4)
			{
				// On every fourth game-over, counted in Admob_Create_Interstitial, the
				// interstitial is shown here and the count restarts.
				GameMain_Scr.instance.Interstitial_Display();
				GameMain_Scr.instance.game_interstitial_cnt = 0;
			}
			gamescore_first_chk = true;
        }
        /////////////////////////////////
        if((score_cnt / 5) > tmp_ani_score)
        {
            // The shown score counts up by score / 100 + 1 per step and snaps to the exact value
            // once it reaches or passes it. Example: 300 points rises by 4 per step and reaches
            // 300 after 75 steps; 0 points shows 0 at once.
            tmp_ani_score = tmp_ani_score + ((score_cnt / 5) / 100) + 1;
        }
        else if((score_cnt / 5) <= tmp_ani_score)
        {
            tmp_ani_score = (score_cnt / 5);
        }
        ////////////////////////////////
        if(medal_cnt > tmp_ani_medal)
        {
            tmp_ani_medal = tmp_ani_medal + (medal_cnt / 100) + 1;
        }
        else if(medal_cnt <= tmp_ani_medal)
        {
            tmp_ani_medal = medal_cnt;
        }
        PrefabPlay.transform.Find("Game_Score").Find("Score_Label").GetComponent<UILabel>().text = tmp_ani_score.ToString();
        // The medal sprite suffix runs opposite to medal_type: type 0, saved as bronze, shows
        // score_medal3, and type 2, saved as gold, shows score_medal1.
        PrefabPlay.transform.Find("Game_Score").Find("Medal_Label").GetComponent<UILabel>().text = tmp_ani_medal.ToString();
        //////////////////////////////////
        if (medal_type == 0) PrefabPlay.transform.Find("Game_Score").Find("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal3";
        else if (medal_type == 1) PrefabPlay.transform.Find("Game_Score").Find("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal2";
        else if (medal_type == 2) PrefabPlay.transform.Find("Game_Score").Find("Medal_Sprite").GetComponent<UISprite>().spriteName = "score_medal1";
    }
    //----------------------
    void FixedUpdate()
    {
        // Runs at Unity's fixed timestep, so every counter in this class counts fixed steps, not
        // frames or seconds. Statuses 0 and 4, and any other value, do nothing here.
        switch(GlobalVars.GAME_STATUS)
        {
            case 0 : // 게임 초기화
                break;
            case 1 : // 게임 플레이 구현
                Process();
                Teacher_Move();
                DrawAll();
                break;
            case 2 : // 게임 오버
                GameOver1();
                break;
            case 3 : // 게임 오버
                GameOver2();
                break;
            case 4 : // 게임 리스타트
                break;
            case 5 : // 게임 스코어
                GameScore();
                break;
        }
    }
    //----------------------
    void GameOver1_ani()
    {
        // Plain game-over timelines, chosen by nawa_ani_main_cnt and, for variants 2 and 3, by
        // nawa_ani_sub_cnt. Each shows the rope scene first with its label from step 80, plays two
        // sounds at fixed steps, then switches to the looping sprite animation. Each requests a
        // banner from its banner step and sets gameover_last_time 30 steps past that; GameOver1
        // moves to the score 20 steps later still.
        if(nawa_ani_main_cnt == 0)
        {
            // Variant 0: rope scene from 1 to 149, animation from 151 to 279, sounds 2 and 3 at
            // steps 80 and 130, banner from 280, score screen at 330.
            if((gameover_time_cnt >= 1) && (gameover_time_cnt < 150))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
            }
            else if((gameover_time_cnt > 150) && (gameover_time_cnt < 280))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
            }
            if((gameover_time_cnt >= 80) && (gameover_time_cnt < 150))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label1").gameObject.SetActive(true);
            }
            /////////////////////////////
            if(gameover_time_cnt == 80)
            {
                if(!Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[2].GetComponent<AudioSource>().Play();
            }
            else if(gameover_time_cnt == 130)
            {
                if(!Game_Play_Sound[3].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[3].GetComponent<AudioSource>().Play();
            }
            //////////////////////////////////////////////
            if(gameover_time_cnt >= 280)
            {
                Admob_Create_Banner();
            }
            gameover_last_time = 310;
        }
        else if(nawa_ani_main_cnt == 1)
        {
            // Variant 1 ends the animation at 269, plays sound 4 instead of 3 and requests the
            // banner from 270; the score screen follows at 320.
            if((gameover_time_cnt >= 1) && (gameover_time_cnt < 150))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
            }
            else if((gameover_time_cnt > 150) && (gameover_time_cnt < 270))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
            }
            if((gameover_time_cnt >= 80) && (gameover_time_cnt < 150))
            {
                PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label1").gameObject.SetActive(true);
            }
            /////////////////////////////
            if(gameover_time_cnt == 80)
            {
                if(!Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[2].GetComponent<AudioSource>().Play();
            }
            else if(gameover_time_cnt == 130)
            {
                if(!Game_Play_Sound[4].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[4].GetComponent<AudioSource>().Play();
            }
            //////////////////////////////////////////////
            if(gameover_time_cnt >= 270)
            {
                Admob_Create_Banner();
            }
            gameover_last_time = 300;
        }
        else if(nawa_ani_main_cnt == 2)
        {
            // Variant 2 keeps the rope scene up to 179 with label 2. Sub-variant 0 plays sounds 5
            // and 6 and sub-variant 1 plays 9 and 10, and both reach the score at 350.
            if(nawa_ani_sub_cnt == 0)
            {
                if((gameover_time_cnt >= 1) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
                }
                else if((gameover_time_cnt > 180) && (gameover_time_cnt < 300))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }
                if((gameover_time_cnt >= 80) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label2").gameObject.SetActive(true);
                }
                /////////////////////////////
                if(gameover_time_cnt == 80)
                {
                    if(!Game_Play_Sound[5].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[5].GetComponent<AudioSource>().Play();
                }
                else if(gameover_time_cnt == 180)
                {
                    if(!Game_Play_Sound[6].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[6].GetComponent<AudioSource>().Play();
                }
                //////////////////////////////////////////////
                if (gameover_time_cnt >= 300)
                {
                    Admob_Create_Banner();
                }
                gameover_last_time = 330;
            }
            else
            {
                if((gameover_time_cnt >= 1) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
                }
                else if((gameover_time_cnt > 180) && (gameover_time_cnt < 300))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }
                if((gameover_time_cnt >= 80) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label2").gameObject.SetActive(true);
                }
                /////////////////////////////
                if(gameover_time_cnt == 80)
                {
                    if(!Game_Play_Sound[9].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[9].GetComponent<AudioSource>().Play();
                }
                else if(gameover_time_cnt == 180)
                {
                    if(!Game_Play_Sound[10].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[10].GetComponent<AudioSource>().Play();
                }
                //////////////////////////////////////////////
                if (gameover_time_cnt >= 300)
                {
                    Admob_Create_Banner();
                }
                gameover_last_time = 330;
            }
        }
        else if(nawa_ani_main_cnt == 3)
        {
            // Variant 3, sub-variant 0, matches variant 2's timing with sounds 7 and 8.
            if(nawa_ani_sub_cnt == 0)
            {
                if((gameover_time_cnt >= 1) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
                }
                else if((gameover_time_cnt > 180) && (gameover_time_cnt < 300))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }
                if((gameover_time_cnt >= 80) && (gameover_time_cnt < 180))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label2").gameObject.SetActive(true);
                }
                /////////////////////////////
                if(gameover_time_cnt == 80)
                {
                    if(!Game_Play_Sound[7].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[7].GetComponent<AudioSource>().Play();
                }
                else if(gameover_time_cnt == 180)
                {
                    if(!Game_Play_Sound[8].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[8].GetComponent<AudioSource>().Play();
                }
                //////////////////////////////////////////////
                if (gameover_time_cnt >= 300)
                {
                    Admob_Create_Banner();
                }
                gameover_last_time = 330;
            }
            else
            {
                // Variant 3, sub-variant 1, is shorter: rope scene up to 159, sounds 11 and 12 at
                // steps 80 and 140, banner from 280, score at 330.
                if((gameover_time_cnt >= 1) && (gameover_time_cnt < 160))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
                }
                else if((gameover_time_cnt > 160) && (gameover_time_cnt < 280))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
                    PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
                }
                if((gameover_time_cnt >= 80) && (gameover_time_cnt < 160))
                {
                    PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label2").gameObject.SetActive(true);
                }
                /////////////////////////////
                if(gameover_time_cnt == 80)
                {
                    if(!Game_Play_Sound[11].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[11].GetComponent<AudioSource>().Play();
                }
                else if(gameover_time_cnt == 140)
                {
                    if(!Game_Play_Sound[12].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[12].GetComponent<AudioSource>().Play();
                }
                //////////////////////////////////////////////
                if (gameover_time_cnt >= 280)
                {
                    Admob_Create_Banner();
                }
                gameover_last_time = 310;
            }
        }
    }
    /// <summary>
    /// Button handler for item1. It acts only while one is owned and fewer than three have been
    /// used this round; it then spends one, counts the use in GlobalVars and PlayerPrefs, and
    /// starts the 125-step effect. Using it again while active restarts the timer at 125.
    /// </summary>
    public void GamePlay_Item1_Use_Btn()
    {
        GameMgr.instance.gamesave_information();
        if((GlobalVars.Guser_item1_cnt >= 1) && (GlobalVars.Ghack_prevent_item1_cnt < 3))
        {
            if (!Game_Effect_Sound[6].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[6].GetComponent<AudioSource>().Play();
            GlobalVars.Guser_item1_cnt = GlobalVars.Guser_item1_cnt - 1;
            if(GlobalVars.Guser_item1_cnt <= 0) GlobalVars.Guser_item1_cnt = 0;
            PlayerPrefs.SetInt("User_Item1_Cnt", GlobalVars.Guser_item1_cnt);
            //////////////////////////////////////////
            GlobalVars.Ghack_prevent_item1_cnt++;
            PlayerPrefs.SetInt("Hack_Prevent_Item1_Cnt", GlobalVars.Ghack_prevent_item1_cnt);

            item1_use_value1 = 125;
            item1_use_value2 = 62.5f;
            item1_use_value3 = 31.25f;
            item1_use_cnt++;
        }
        GameMgr.instance.gamesave_information();
    }
    /// <summary>
    /// Revive timeline after item3, run by GameOver1 on each step. The rope scene runs from 1 to
    /// 159, the first dialogue panel from 161 to 419 with lines at 200 and 300, and the second
    /// panel from 421 to 729 with lines at 450 and 680, each line paired with an effect sound. At
    /// step 750 GameOver1 resumes play; this path requests no banner or interstitial.
    /// </summary>
    void GameOver1_item3_ani1()
    {
        if ((gameover_time_cnt >= 1) && (gameover_time_cnt < 160))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
        }
        else if ((gameover_time_cnt > 160) && (gameover_time_cnt < 420))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").gameObject.SetActive(true);

        }
        else if ((gameover_time_cnt > 420) && (gameover_time_cnt < 730))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").gameObject.SetActive(true);
        }
        if ((gameover_time_cnt >= 80) && (gameover_time_cnt < 130))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label1").gameObject.SetActive(true);
        }
        if((gameover_time_cnt >= 200) && (gameover_time_cnt < 300))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").Find("item_label1").GetComponent<UILabel>().text = "저는 그런데 몸이 약해서...";
        }
        if((gameover_time_cnt >= 300) && (gameover_time_cnt < 400))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene1").Find("item_label2").GetComponent<UILabel>().text = "움직일 힘조차 없어요...";
        }
        if((gameover_time_cnt >= 450) && (gameover_time_cnt < 500))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label1").GetComponent<UILabel>().text = "아니야 !";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label2").GetComponent<UILabel>().text = "할 수 있을거야~";
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label1").Find("label3").GetComponent<UILabel>().text = "할 수 있지?";
        }
        if((gameover_time_cnt >= 680) && (gameover_time_cnt < 730))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Item_Scene2").Find("item_label2").GetComponent<UILabel>().text = "네 할 수 있어요!!";
        }
        /////////////////////////////
        if(gameover_time_cnt == 80)
        {
            if(!Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if(gameover_time_cnt == 200)
        {
            if(!Game_Effect_Sound[0].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[0].GetComponent<AudioSource>().Play();
        }
        else if(gameover_time_cnt == 300)
        {
            if(!Game_Effect_Sound[1].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[1].GetComponent<AudioSource>().Play();
        }
        else if(gameover_time_cnt == 450)
        {
            if(!Game_Effect_Sound[2].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if(gameover_time_cnt == 680)
        {
            if(!Game_Effect_Sound[3].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[3].GetComponent<AudioSource>().Play();
        }
        /////////////////////////////
        gameover_last_time = 750;
    }
    /// <summary>
    /// Shorter ending when a revived round fails again: rope scene from 1 to 149 with its label and
    /// a sound from step 60, an effect sound at 120, sprite animation from 151 to 299, and a banner
    /// from 300.
    /// </summary>
    void GameOver1_item3_ani2()
    {
        if ((gameover_time_cnt >= 1) && (gameover_time_cnt < 150))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(true);
        }
        else if ((gameover_time_cnt > 150) && (gameover_time_cnt < 300))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").gameObject.SetActive(false);
            PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").gameObject.SetActive(true);
            PrefabPlay.transform.Find("Game_Ani").Find("Ani_Scene").Find("ani_sprite").GetComponent<UISprite>().spriteName = "ani1_" + over_ani_sprite_num;
        }
        if ((gameover_time_cnt >= 60) && (gameover_time_cnt < 150))
        {
            PrefabPlay.transform.Find("Game_Ani").Find("Nawa_Scene").Find("nawa_label1").gameObject.SetActive(true);
        }
        /////////////////////////////
        if (gameover_time_cnt == 60)
        {
            if (!Game_Play_Sound[2].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[2].GetComponent<AudioSource>().Play();
        }
        else if (gameover_time_cnt == 120)
        {
            if (!Game_Effect_Sound[4].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[4].GetComponent<AudioSource>().Play();
        }
        //////////////////////////////////////////////
        if (gameover_time_cnt >= 300)
        {
            Admob_Create_Banner();
        }
        gameover_last_time = 330;
    }
    /// <summary>
    /// Maps points to a medal reward: under 300, none; 300 to 499, three of type 0; 500 to 699, one
    /// of type 1; 700 to 899, three of type 1; 900 to 1199, one of type 2; 1200 and up, three of
    /// type 2. Negative input matches no band and keeps the zeroed values. Example: 750 points
    /// gives 3 of type 1.
    /// </summary>
    void Receive_Medal_cnt(int temp_score)
    {
        medal_cnt = 0;
        medal_type = 0;
        ////////////
        if ((temp_score >= 0) && (temp_score < 300))
        {
            medal_cnt = 0;
            medal_type = 0;
        }
        else if ((temp_score >= 300) && (temp_score < 500))
        {
            medal_cnt = 3;
            medal_type = 0;
        }
        ////////////
        else if ((temp_score >= 500) && (temp_score < 700))
        {
            medal_cnt = 1;
            medal_type = 1;
        }
        else if ((temp_score >= 700) && (temp_score < 900))
        {
            medal_cnt = 3;
            medal_type = 1;
        }
        ////////////
        else if ((temp_score >= 900) && (temp_score < 1200))
        {
            medal_cnt = 1;
            medal_type = 2;
        }
        else if (temp_score >= 1200)
        {
            medal_cnt = 3;
            medal_type = 2;
        }
        ////////////
    }
    /// <summary>
    /// Stops every play and effect source that is playing; the music source on this object is not
    /// touched. Every array element must be assigned for the loops to complete.
    /// </summary>
    public void Effect_Sound_Off()
    {
        for (int i = 0; i < Game_Play_Sound.Length; i++)
        {
            if (Game_Play_Sound[i].GetComponent<AudioSource>().isPlaying) Game_Play_Sound[i].GetComponent<AudioSource>().Stop();
        }
        for (int j = 0; j < Game_Effect_Sound.Length; j++)
        {
            if (Game_Effect_Sound[j].GetComponent<AudioSource>().isPlaying) Game_Effect_Sound[j].GetComponent<AudioSource>().Stop();
        }
    }
}
