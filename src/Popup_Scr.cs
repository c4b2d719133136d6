/*
 * Handles Yes and No on a shared confirm popup, choosing the action from GlobalVars.Gpopup_num set
 * by whoever opened it. Yes covers quitting, resetting saved scores, submitting or updating a
 * nickname, refreshing the world ranking, a gold-medal gamble, and retrying a saved HTTP request.
 * No only closes the world-rank panel for codes 10 and 11. Both handlers end by removing the
 * back-key entry, resetting Gpopup_num to 0 and destroying PopupPrefeb, so a code serves one
 * click.
 */
using UnityEngine;
using System.Diagnostics;

public class Popup_Scr : MonoBehaviour
{
    public GameObject PopupPrefeb;

    public UILabel nickname;

    /// <summary>
    /// Result of the latest medal roll, 0 to 2.
    /// </summary>
    int rand_ad_value;
    System.Random Rand_Num = new System.Random();

    public void Yes_OnClick()
    {
        switch (GlobalVars.Gpopup_num)
        {
            case 0:
                break;

            // 애플리케이션 종료
            case 1:
                // Ends the running process immediately.
                Process.GetCurrentProcess().Kill();
                Application.Quit();
                break;

            case 6:
                break;

            // 게임 초기화
            case 7:
                GameMgr.instance.gamesave_information();

                PlayerPrefs.SetInt("User_Reg_Score_Chk", 0);
                PlayerPrefs.SetInt("User_Best_Score", 0);

                // Removes from the end until the list is empty.
                while (GlobalVars.Guser_score_List.Count > 0)
                {
                    GlobalVars.Guser_score_List.RemoveAt(GlobalVars.Guser_score_List.Count - 1);
                }

                // The emptied list is persisted, then the info labels reload to show the zeroed
                // scores.
                GameMgr.instance.SaveData("User_Score_List", GlobalVars.Guser_score_List);
                GameMgr.instance.gamesave_information();

                GameMain_Scr.instance.Game_Info_Label_Load1();
                GameMain_Scr.instance.ShowToast_Text("초기화가 완료되었습니다.");
                break;

            // 닉네임 입력 : 중앙
            case 10:
                // Accepts 2 to 8 characters inclusive: "a" fails, "abcdefgh" passes. On failure
                // toast code 1 lets Popup_Toast_Scr reopen this popup with code 10, since
                // Gpopup_num is cleared below.
                if (nickname.text.Length < 2 || nickname.text.Length > 8)
                {
                    GlobalVars.Gpopup_toast_num = 1;
                    GameMgr.instance.Toast1(true, true, false, false, "닉네임을 2~8자 사이로 입력해 주세요.");
                }
                else
                {
                    GameHttpResult_Scr.instance.Rank_Center_Register_Http(nickname.text);
                }
                break;

            // 월드 랭킹 갱신
            case 11:
                GameHttpResult_Scr.instance.Rank_Center_Update_Run();
                GameMain_Scr.instance.WorldRank_Btn_Close();
                break;

            // 닉네임 갱신 : 우측
            case 12:
                // Same length rule as case 10, but toast code 2 makes the retry reopen with code
                // 12.
                if (nickname.text.Length < 2 || nickname.text.Length > 8)
                {
                    GlobalVars.Gpopup_toast_num = 2;
                    GameMgr.instance.Toast1(false, true, false, false, "닉네임을 2~8자 사이로 입력해 주세요.");
                }
                else
                {
                    GameHttpResult_Scr.instance.User_Nick_Update_Http(nickname.text);
                }
                break;

            // 금메달 메꾸우기!!
            case 13:
                GameMgr.instance.gamesave_information();
                // The gamble runs only when Hack_Prevent_Medal_Chk returns false; otherwise the
                // medal data is reset through Hack_Prevent_Medal_Init and a notice is shown.
                if (GameMgr.instance.Hack_Prevent_Medal_Chk() == false)
                {
                    if (GlobalVars.Guser_gold_medal >= 1)
                    {
                        // Each roll is equally likely: 2 spends a medal and shows a rewarded ad, 1
                        // spends nothing, 0 spends a medal for nothing.
                        rand_ad_value = Rand_Num.Next(0, 3);   // 0~2까지 나옴

                        if (rand_ad_value == 2)
                        {
                            GlobalVars.Guser_gold_medal--;

                            if (GlobalVars.Guser_gold_medal <= 0)
                            {
                                GlobalVars.Guser_gold_medal = 0;
                            }

                            // Every medal change is written to PlayerPrefs and then followed by
                            // Hack_Prevent_Medal_Make, in both spending branches.
                            PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);

                            GameMgr.instance.Hack_Prevent_Medal_Make();

                            GameMain_Scr.instance.Game_Info_Label_Load1();
                            GameMain_Scr.instance.ShowToast_Text("성공!!");

                            GameMain_Scr.instance.ShowRewardedAd();
                        }
                        else if (rand_ad_value == 1)
                        {
                            GameMain_Scr.instance.ShowToast_Text("한번 더!!");
                        }
                        else if (rand_ad_value == 0)
                        {
                            GlobalVars.Guser_gold_medal--;

                            if (GlobalVars.Guser_gold_medal <= 0)
                            {
                                GlobalVars.Guser_gold_medal = 0;
                            }

                            PlayerPrefs.SetInt("User_Gold_Medal", GlobalVars.Guser_gold_medal);

                            GameMgr.instance.Hack_Prevent_Medal_Make();

                            GameMain_Scr.instance.Game_Info_Label_Load1();
                            GameMain_Scr.instance.ShowToast_Text("꽝!! 다음 기회에...");
                        }
                    }
                    else
                    {
                        GameMain_Scr.instance.ShowToast_Text("금메달 1개가 필요합니다.");
                    }
                }
                else
                {
                    GameMgr.instance.Hack_Prevent_Medal_Init();
                    GameMain_Scr.instance.Game_Info_Label_Load1();

                    GameMain_Scr.instance.Nmart_Sound_On_n(98);
                    GameMgr.instance.Toast2(false, false, false, false, "정리 완료", "이상한 메달을 발견하였습니다.");
                }
                break;

            // 로딩 화면에서 재시도
            case 80:
                // Reissues the request using the five http_retry_* values kept on GameMgr.
                GameMgr.instance.GetHttpRequest_Data(GameMgr.instance.http_retry_save_cmd, GameMgr.instance.http_retry_save_weburl, GameMgr.instance.http_retry_save_data, GameMgr.instance.http_retry_save_file, GameMgr.instance.http_retry_orientation_type);
                break;

            default:
                break;
        }

        // Runs after every code, including unknown ones, so the popup always closes.
        GameMgr.instance.System_Backkey_delete();
        GlobalVars.Gpopup_num = 0;
        Destroy(PopupPrefeb);
    }

    public void No_OnClick()
    {
        // Codes 10 and 11 also close the world-rank panel; every other code just closes the popup.
        switch (GlobalVars.Gpopup_num)
        {
            case 0:
                break;

            // 닉네임 입력 : 중앙
            case 10:
                GameMain_Scr.instance.WorldRank_Btn_Close();
                break;

            // 월드 랭킹 갱신
            case 11:
                GameMain_Scr.instance.WorldRank_Btn_Close();
                break;

            default:
                break;
        }

        GameMgr.instance.System_Backkey_delete();
        GlobalVars.Gpopup_num = 0;
        Destroy(PopupPrefeb);
    }
}
