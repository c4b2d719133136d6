using System;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using SimpleJSON;


/// <summary>
/// Unity component that turns each ranking-server reply into state and UI. Requests store a code in
/// GlobalVars.Http_Status, and the success and fail handlers switch on that code, so every request
/// method must set it before calling GetHttpRequest_Data.
/// </summary>
public class GameHttpResult_Scr : MonoBehaviour
{
    /// <summary>
    /// Cached singleton. It is cleared in OnApplicationQuit so the getter does not return a
    /// destroyed object after shutdown.
    /// </summary>
    private static GameHttpResult_Scr s_Instance = null;
    
    /// <summary>
    /// Root of the ranking UI. Every lookup in this class walks down from here by child name, so
    /// renaming a child in the prefab breaks the matching Find chain with a null reference.
    /// </summary>
    public GameObject  PrefabRoot;
    
    public string         p_device_id = String.Empty;     //유저의 아이디 정보입니다.
    protected string      p_nick        = String.Empty;     //유저의 닉네임 정보입니다.
    protected string      p_best_score  = String.Empty;     //유저가 최종 등록한 점수입니다.
    protected string      p_best_date   = String.Empty;     //유저가 최종 점수를 등록한 날짜입니다.
    public string         p_image       = String.Empty;     //유저가 최종에 등록한 사진 정보입니다.
    protected string      p_image_small = String.Empty;    //유저가 최종에 등록한 작은사진 정보입니다.
    protected string      p_font_type   = String.Empty;        //유저 닉네임의 폰트 정보입니다.
    protected string      p_game_type   = String.Empty;     //유저가 접속한 게임의 번호 정보입니다.
    protected string      p_device_type = String.Empty;       //유저가 접속한 디바이스 타입입니다.
    protected string      p_hack_user    = String.Empty;       //유저의 정상/비정상 유무입니다.
    protected string      p_scoredate    = String.Empty;      //서버작업으로 넘어갈수있는 날짜입니다.
    protected string      p_news         = String.Empty;      //공지사항의 내용입니다.
    protected string      p_news_size = String.Empty;        //공지사항이 있는지 확인하고 공지의 크기를 변수에 담는다.
    protected string      p_ver          = String.Empty;       //클라이언트의 버전정보입니다.
    protected string      p_store_url   = String.Empty;    //구글 또는 앱스토어의 링크 정보입니다.

    protected string      user_nick_before = String.Empty;     //유저의 이전 닉네임 정보입니다.
    protected string      user_nick_after  = String.Empty;       //유저의 새로운 닉네임 정보입니다.

    /// <summary>
    /// The world_my_rank_* fields are shared by the my-rank, my-today, most-firsts and top-player
    /// popups. World_My_Rank_Http resets them before each request so one popup never shows values
    /// left by another.
    /// </summary>
    protected string world_my_rank_p_rank         = "0";      //유저의 개인 랭킹에 대한 순위입니다.
    protected string world_my_rank_p_nick         = String.Empty;      //유저의 개인 랭킹에 대한 닉네임입니다.
    protected string world_my_rank_p_score        = "0";      //유저의 개인 랭킹에 대한 스코어 값 입니다.
    protected string world_my_rank_p_image_small  = String.Empty;      //유저의 개인 랭킹에 대한 이미지입니다.
    /// <summary>
    /// Parsed with int.Parse in the success handler, so it must always hold a numeric string. "0"
    /// is the safe default.
    /// </summary>
    protected string world_my_rank_p_font_type    = "0";      //유저의 개인 랭킹에 대한 폰트타입입니다.
    
    public string world_my_star   = "0";      //유저의 개인 큰 풍선의 정보 값입니다.
    public string world_my_star5  = "0";      //유저의 개인 중간 풍선의 정보 값입니다.
    public string world_my_star25 = "0";      //유저의 개인 작은 풍선의 정보 값입니다.

    /// <summary>
    /// These three fields hold the balloon counts stored on the server, as returned by save/load
    /// (code 25). They feed the completion popup.
    /// </summary>
    public string world_star_save_load   = "0";      //유저의 개인 큰 풍선의 정보 값입니다.
    public string world_star_save_load5  = "0";      //유저의 개인 중간 풍선의 정보 값입니다.
    public string world_star_save_load25 = "0";      //유저의 개인 작은 풍선의 정보 값입니다.

    /// <summary>
    /// These three fields hold the counts echoed back by the server for the last save or load.
    /// world_input_star is later parsed and applied to the local balance.
    /// </summary>
    public string world_input_star    = "0";      //유저의 개인 큰 풍선의 정보 값입니다.
    public string world_input_star5   = "0";      //유저의 개인 중간 풍선의 정보 값입니다.
    public string world_input_star25  = "0";      //유저의 개인 작은 풍선의 정보 값입니다.

    public bool world_pic_upload_type;        //유저가 올린 사진 파일의 타입입니다.
    public bool http_today_chk;               //오늘의 랭킹 리스트를 불러온 유무입니다.
    public bool http_fame_null_chk;           //명예의 전당 리스트가 빈 화면유무입니다.
    public bool http_best_list_chk;           //초고수 리스트를 불러온 여부입니다.

    /// <summary>
    /// Lazy accessor. It first looks for an existing component in the scene, and only creates a new
    /// GameObject if none exists. A created instance has no PrefabRoot, so any UI step would then
    /// throw.
    /// </summary>
    public static GameHttpResult_Scr instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(GameHttpResult_Scr)) as GameHttpResult_Scr;
            }

            if (s_Instance == null)
            {
                var obj = new GameObject("GameHttpResult_Scr");
                s_Instance = obj.AddComponent(typeof(GameHttpResult_Scr)) as GameHttpResult_Scr;
            }

            return s_Instance;
        }
    }


    void OnApplicationQuit()  //어플리케이션 종료 함수 이다
    {
        s_Instance = null;
    }

    /// <summary>
    /// Shows or hides the shared progress bar. orientation_type is only passed through when
    /// opening.
    /// </summary>
    public void Http_Loding_Progress(bool progress_chk, bool orientation_type)
    {
        if (progress_chk)
        {
            GameMgr.instance.Progress_Bar_Open(orientation_type);    //인터넷 불/통을 감지하는 로딩의 유무 처리입니다.
        }
        else
        {
            GameMgr.instance.Progress_Bar_Close();
        }
    }

    //----------------------------------------------------------------------------------------------------------------
    public void Http_Result_Success(){if(GameMgr.instance.http_result_success_chk){ GameMgr.instance.http_result_success_chk = false;   //http_result_success_chk 만 true 일때만 가능하게 해 놓았습니다.
		var temp_json_data = JSON.Parse(GameMgr.instance.ResultJson_Data); //페이지에 넘어온 데이타 값을 파스 해서 변수에 담습니다.
		
		// Codes 10 to 28 are for ranking screens, 50 is balloon restore and 55 is nickname change.
		// Each code matches the request method that set it.
		switch(GlobalVars.Http_Status) //URL 주소의 php 페이지 명으로 구분해 start 처리를 한다.
		{
		// Login reply. The saved game data is loaded first because the score comparison below
		// reads GlobalVars.Guser_score_List.
		case 10: //유저 처음 로그인 정보 확인을 할때입니다.
			
			GameMgr.instance.gamesave_information(); //json 파일에 저장된 게임 정보를 소스파일로 옮깁니다.
			
			// Each field is copied only if the key is present. Absent keys keep the empty string
			// set by Init_World_Rank_Value before the request.
			if (temp_json_data["user_login"] != null)
			{
				if(temp_json_data["user_login"]["p_device_id"] != null)
				{
					p_device_id 	=  temp_json_data["user_login"]["p_device_id"].Value;                   //유저의 아이디 정보를 받아옵니다.
				}      

				if(temp_json_data["user_login"]["p_nick"] != null)
				{
					p_nick 	=  temp_json_data["user_login"]["p_nick"].Value;                               //유저의 닉네임 정보를 받아옵니다.
				}        

				if(temp_json_data["user_login"]["p_best_score"] != null)
				{
					p_best_score 	=  temp_json_data["user_login"]["p_best_score"].Value;                   //유저의 최종 저장된 스코어 정보를 받아옵니다.
				}

				if(temp_json_data["user_login"]["p_best_date"] != null)
				{
					p_best_date 	=  temp_json_data["user_login"]["p_best_date"].Value;                     //유저가 최종 저장된 날짜 정보를 받아옵니다.
				} 

				if(temp_json_data["user_login"]["p_image"] != null)
				{
					p_image 	=  temp_json_data["user_login"]["p_image"].Value;                             //유저의 최종 사진 정보를 받아옵니다.
				}

				if(temp_json_data["user_login"]["p_image_small"] != null)
				{
					p_image_small 	=  temp_json_data["user_login"]["p_image_small"].Value;                  //유저의 최종 작은 사진 정보를 받아옵니다.
				}

				if(temp_json_data["user_login"]["p_font_type"] != null)
				{
					p_font_type 	=  temp_json_data["user_login"]["p_font_type"].Value;
				}

				if(temp_json_data["user_login"]["p_game_type"] != null)
				{
					p_game_type 	=  temp_json_data["user_login"]["p_game_type"].Value;                     //유저가 최종 저장된 게임 번호값을 받아옵니다.
				}

				if(temp_json_data["user_login"]["p_device_type"] != null)
				{
					p_device_type 	=  temp_json_data["user_login"]["p_device_type"].Value;                 //유저가 최종 저장된 디바이스 값을 받아옵니다.
				}           

				if(temp_json_data["user_login"]["p_hack_user"] != null)
				{
					p_hack_user 	=  temp_json_data["user_login"]["p_hack_user"].Value;                     //유저가 최종에 보낸 정상/비정상의 유무 타입 값을 받아옵니다.
				}           
			}

			if(temp_json_data["p_scoredate"] != null)
			{
				p_scoredate 	=  temp_json_data["p_scoredate"].Value;                                       //서버작업으로 넘어갈수있는 날짜 정보를 받아옵니다.
			}

			if(temp_json_data["p_news"] != null)
			{
				p_news 	=  temp_json_data["p_news"].Value;                                                     //공지사항의 내용값을 받아옵니다.
			}           

			if(temp_json_data["p_news_size"] != null)
			{
				p_news_size = temp_json_data["p_news_size"].Value;                                                  //공지사항이 있는지 확인하고 공지의 크기를 변수에 담는다.
			}           
			
			// Only device types 0 and 1 fill p_ver. Any other type leaves it empty, and the
			// float.Parse below would then throw.
			if(GlobalVars.Gdevice_type == 0)	{       //장치타입이 0 이면 안드로이드 버전의 구글 정보값들을 받는다
				if(temp_json_data["p_ver_android"] != null)	{
					p_ver 	    =  temp_json_data["p_ver_android"].Value;                                              //안드로이드 버전의 클라이언트 버전을 받아온다.
				}
				if(temp_json_data["p_url_android"] != null)	{
					p_store_url   =  temp_json_data["p_url_android"].Value;                                            //안드로이드는 구글 스토어의 URL정보를 받아온다.
				}
			} else if(GlobalVars.Gdevice_type == 1)	{      //장치타입이 1 이면 아이폰 버전의 앱스토어 정보값을 받는다.
				if(temp_json_data["p_ver_iphone"] != null)	{
					p_ver 	     =  temp_json_data["p_ver_iphone"].Value;                                               //아이폰 버전의 클라이언트 버전을 받아온다.
				}
				if(temp_json_data["p_url_iphone"] != null)	{
					p_store_url   =  temp_json_data["p_url_iphone"].Value;                                              //아이폰은 앱스토어 URL정보를 받아온다.
				}
			}
			
			PrefabRoot.transform.
			Find("World_Rank").
			Find("Rank_Center").
			Find("News_Label1").GetComponent<UILabel>().text = "서버와 연결되었습니다.";        //유저가 초기 화면에서 서버와 완료되었을 시
			
			// If the server version is newer than the client's own version, the user gets only the
			// update prompt. Popup number 11 tells the popup code to open p_store_url, and the
			// news and profile setup is skipped. p_ver is read with a dot as its decimal point,
			// whatever the phone's region.
			if(GlobalVars.Ggame_ver < float.Parse(p_ver, System.Globalization.CultureInfo.InvariantCulture))	{                                                           //서버의 버전이 클라이언트의 버전보다 높으면
				GlobalVars.Gpopup_num = 11; GameMgr.instance.Popup2(true,true,true,false,"새로운 버전 알림!!","지금 바로 업데이트 하시겠습니까?"); //유저에게 최신버전으로 갱신할건지 알린다
			} else {

				// A news size of zero selects the single-line news layout. Any other value selects
				// the larger layout. p_news_size must parse as an int, so a reply without it
				// throws here.
				if(int.Parse(p_news_size) == 0)	{
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("News_Line1").gameObject.SetActive(true);
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("Center_Scr_Mgr1").gameObject.SetActive(true);
				} else {
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("News_Bg1").gameObject.SetActive(false);
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("News_Bg2").gameObject.SetActive(true);
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("News_Line2").gameObject.SetActive(true);
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("Center_Scr_Mgr2").gameObject.SetActive(true);
				}

				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Center").
				Find("News_Label1").GetComponent<UILabel>().text = "공지사항";   //유저에게 공지사항이 있으며 내용은 이러하니 확인하십시오

				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Center").
				Find("News_Label2").GetComponent<UILabel>().text = p_news;

				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Center").
				Find("Profile_Pic_Btn").gameObject.SetActive(true);

				// A font type above zero marks a user with the purchased nickname style (login
				// sends 9 when item 4 is owned). The name is then drawn in purple, otherwise in
				// dark grey.
				if(int.Parse(p_font_type)  > 0)	{
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("Profile_Label1").GetComponent<UILabel>().color = new Color(152.0f/255.0f,90.0f/255.0f,227.0f/255.0f);
				} else {
					PrefabRoot.transform.
					Find("World_Rank").
					Find("Rank_Center").
					Find("Profile_Label1").GetComponent<UILabel>().color =   new Color(56.0f/255.0f,56.0f/255.0f,56.0f/255.0f);   //폰트 타입이 0보다 크면 어떤 색깔로 유저의 닉네임 변경
				}
				
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Center").
				Find("Profile_Label1").GetComponent<UILabel>().text = p_nick;           

				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Center").
				Find("Report_Btn").gameObject.SetActive(true);       //제보하기 버튼을 활성화 시킨다
				
				// Compares only the first saved local score. If the list is empty, the else branch
				// just shows the local best.
				if (GlobalVars.Guser_score_List.Count > 0) {
                    // Both dates are compared as integers. If the local score's date value is
                    // below the server's cutoff p_scoredate, that score can no longer be
                    // submitted. The label turns red and the user is asked to reset it.
                    if (int.Parse(GlobalVars.Guser_score_List[0].p_ndate_value) < int.Parse(p_scoredate))
                    {
                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label2").GetComponent<UILabel>().color =      new Color(255.0f/255.0f,91.0f/255.0f,73.0f/255.0f);
                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label2").GetComponent<UILabel>().text = "지난 점수";

                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();

                        GameMgr.instance.Popup2(true,false,false,false,"지난 점수","점수를 다시 초기화해주세요.");     //디바이스 내에 남아있는 해당 날짜 점수는 더이상 업데이트 불가능 하니 초기화 하십시오.
                    } 
                    else
                    {
                        // Auto-submits only when the local flag says the score is still waiting to
                        // be registered and the first saved entry is the current best. Both reach
                        // case 14.
                        if (GlobalVars.Guser_reg_score_chk == 1 && GlobalVars.Guser_best_score == int.Parse(GlobalVars.Guser_score_List[0].p_score)) //최고점수 등록유/무
                        {
                            // A higher local score is sent as type 0 (new). Otherwise it goes as
                            // type 1 (auto), and the server may reject it with -2, which is
                            // handled in the fail handler.
                            if(int.Parse(GlobalVars.Guser_score_List[0].p_score) > int.Parse(p_best_score))	{  //현재점수가 서버점수보다 높으면 신규 등록
                                Rank_Register_Score_Http(0);
                            } else {
                                Rank_Register_Score_Http(1);  //자동 등록
                            }
                        }

                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label2").GetComponent<UILabel>().color =      new Color(56.0f/255.0f,56.0f/255.0f,56.0f/255.0f);
                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label2").GetComponent<UILabel>().text = "현재 점수";

                        PrefabRoot.transform.
                        Find("World_Rank").
                        Find("Rank_Center").
                        Find("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
                    }
                } else {    //저장된 점수가 없으면
                    PrefabRoot.transform.
                    Find("World_Rank").
                    Find("Rank_Center").
                    Find("Profile_Label2").GetComponent<UILabel>().color = new Color(56.0f/255.0f,56.0f/255.0f,56.0f/255.0f);
                    PrefabRoot.transform.
                    Find("World_Rank").
                    Find("Rank_Center").
                    Find("Profile_Label2").GetComponent<UILabel>().text = "현재 점수";

                    PrefabRoot.transform.
                    Find("World_Rank").
                    Find("Rank_Center").
                    Find("Profile_Label3").GetComponent<UILabel>().text = GlobalVars.Guser_best_score.ToString();
                }

                GameMain_Scr.instance.Tnk_World_Center_Prepare(); //센터에 들어오면 기존의 팝업을 지우게 한다
			}
			
			// Runs on both the update-prompt path and the normal path, so the picture slot is
			// always filled with the photo or the placeholder.
			Profile_Image_Load();
		break;
		// A successful nickname registration is followed by a fresh login, so the profile comes
		// from the server.
		case 11: //유저의 닉네임이 중복 됬을때의 함수 처리 입니다
			
			Rank_Center_Login_Http();
		break;
		case 12: //유저의 이미지 파일 업로드를 했을때의 함수 처리 입니다
			
			// The server returns the new file names. Only p_image_small is used for display.
			if (temp_json_data["user_login"] != null)
			{
				if(temp_json_data["user_login"]["p_image"] != null)	{
					p_image 	    =  temp_json_data["user_login"]["p_image"].Value;              //유저가 최종 사진 업로드를 완료되면 p_image 변수에 파일정보가 담긴다
				}           

				if(temp_json_data["user_login"]["p_image_small"] != null)	{
					p_image_small 	=  temp_json_data["user_login"]["p_image_small"].Value;    //유저가 최종 사진 업로드를 완료되면 p_image_small 변수에 파일정보가 담긴다
				}           
			}
			
			Profile_Image_Load();                                //업로드된 이미지를 화면에 노출시킨다
			
			GameMgr.instance.Popup1(true,false,false,false,"사진이 등록되었습니다.");   //업로드된 이미지를 화면에 노출시켰으니 유저에게 알림을 준다
			
		break;
		case 13: //유저의 이미지 파일 삭제를 했을때의 함수 처리 입니다
			
			// Cleared locally so that a later Profile_Image_Load shows the placeholder rather than
			// the deleted file.
			p_image       = String.Empty;
			p_image_small = String.Empty;
			Profile_Picture_Del();	//삭제한 이미지를 화면에 노출시킨다
			
			GameMgr.instance.Popup1(true,false,false,false,"사진이 삭제되었습니다.");   //삭제한 이미지를 화면에 노출시켰으니 유저에게 알림을 준다
			
		break;
		case 14: //유저의 신규, 자동 등록 정보 확인을 할때입니다.
			
			// Clears the pending-registration flag in PlayerPrefs, then reloads the saved data so
			// GlobalVars.Guser_reg_score_chk picks up the change. That stops the login from
			// submitting the same score again.
			PlayerPrefs.SetInt("User_Reg_Score_Chk",0);
			GameMgr.instance.gamesave_information();
			GameMgr.instance.Popup2(true,false,false,false,"자동 등록","월드랭킹에 점수가 등록 되었습니다."); //유저에게 알림을 준다
		break;
		case 15: //유저의 엔딩 씬 후에 월드 랭킹 점수를 출력할때의 함수 처리 입니다
			
			// A new list is built and then assigned, so the global list is replaced rather than
			// appended to.
			var world_rank_list = new List<world_rank_entry> ();
			
			if (temp_json_data["world_rank_list"] != null)
			{
				
				for (int i = 0; i < temp_json_data["world_rank_list"].Count; i++) {
					world_rank_entry world_rank = new world_rank_entry();
					
					// Entries without p_hack_user, or with a non-zero value, are dropped. Only
					// accounts marked 0 appear in the ranking, so list positions can differ from
					// the server's p_rank.
					if( temp_json_data["world_rank_list"][i]["p_hack_user"] != null )
					{
						if( temp_json_data["world_rank_list"][i]["p_hack_user"].AsInt == 0 )	//off 랭킹이 있을때만 출력시킨다.
						{
							if( temp_json_data["world_rank_list"][i]["p_score"] != null )
							{
								world_rank.p_score         = temp_json_data["world_rank_list"][i]["p_score"].Value;
							}
							if( temp_json_data["world_rank_list"][i]["p_device_type"] != null )
							{
								world_rank.p_device_type   = temp_json_data["world_rank_list"][i]["p_device_type"].Value;
							}
							if( temp_json_data["world_rank_list"][i]["p_nick"] != null )
							{
								world_rank.p_nick          = temp_json_data["world_rank_list"][i]["p_nick"].Value;
							}
							if( temp_json_data["world_rank_list"][i]["p_image"] != null )
							{
								world_rank.p_image         = temp_json_data["world_rank_list"][i]["p_image"].Value;
							}   
							if( temp_json_data["world_rank_list"][i]["p_image_small"] != null )
							{
								world_rank.p_image_small   = temp_json_data["world_rank_list"][i]["p_image_small"].Value;
							}   
							if( temp_json_data["world_rank_list"][i]["p_font_type"] != null )
							{
								world_rank.p_font_type     = temp_json_data["world_rank_list"][i]["p_font_type"].Value;
							}   
							if( temp_json_data["world_rank_list"][i]["p_hack_user"] != null )
							{
								world_rank.p_hack_user     = temp_json_data["world_rank_list"][i]["p_hack_user"].Value;
							}   
							if( temp_json_data["world_rank_list"][i]["p_rank"] != null )
							{
								world_rank.p_rank          = temp_json_data["world_rank_list"][i]["p_rank"].Value;
							}   
							world_rank_list.Add (world_rank);
						}
					}
				}
			}
			
			// The rank manager reads this list on Initialize, so the assignment must come before
			// the Initialize call below.
			GlobalVars.Gworld_rank_List = world_rank_list;
			
			if( GlobalVars.Gworld_rank_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Month").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_rank_List[0].p_nick;
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"등록된 유저가 없습니다."); //서버에서 넘어온 정보가 없을시 공백상태 이니 유저에게 확인하라는 알림을 보낸다
			}
			
			Rank_Manager.instance.Initialize();
		break;
		case 16: //월드 탭의 오늘의 랭킹 리스트 출력을 할때의 함수 처리 입니다
			
			var world_today_list = new List<world_rank_entry> ();
			
			if (temp_json_data["world_today_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_today_list"].Count; i++) {
					world_rank_entry world_today = new world_rank_entry();
					
					if( temp_json_data["world_today_list"][i]["p_hack_user"] != null )
					{
						if( temp_json_data["world_today_list"][i]["p_hack_user"].AsInt == 0 )	//off 랭킹이 있을때만 출력시킨다.
						{
							if( temp_json_data["world_today_list"][i]["p_score"] != null )
							{
								world_today.p_score         = temp_json_data["world_today_list"][i]["p_score"].Value;
							}
							if( temp_json_data["world_today_list"][i]["p_device_type"] != null )
							{
								world_today.p_device_type   = temp_json_data["world_today_list"][i]["p_device_type"].Value;
							}
							if( temp_json_data["world_today_list"][i]["p_nick"] != null )
							{
								world_today.p_nick          = temp_json_data["world_today_list"][i]["p_nick"].Value;
							}
							if( temp_json_data["world_today_list"][i]["p_image"] != null )
							{
								world_today.p_image         = temp_json_data["world_today_list"][i]["p_image"].Value;
							}   
							if( temp_json_data["world_today_list"][i]["p_image_small"] != null )
							{
								world_today.p_image_small   = temp_json_data["world_today_list"][i]["p_image_small"].Value;
							}   
							if( temp_json_data["world_today_list"][i]["p_font_type"] != null )
							{
								world_today.p_font_type     = temp_json_data["world_today_list"][i]["p_font_type"].Value;
							}   
							if( temp_json_data["world_today_list"][i]["p_hack_user"] != null )
							{
								world_today.p_hack_user     = temp_json_data["world_today_list"][i]["p_hack_user"].Value;
							}   
							if( temp_json_data["world_today_list"][i]["p_rank"] != null )
							{
								world_today.p_rank          = temp_json_data["world_today_list"][i]["p_rank"].Value;
							}   
							world_today_list.Add (world_today);
						}
					}
				}				
			}
			
			GlobalVars.Gworld_today_List = world_today_list;
			
			if( GlobalVars.Gworld_today_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Month").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_today_List[0].p_nick;
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"등록된 유저가 없습니다.");  //서버에서 넘어온 정보가 없을시 공백상태 이니 유저에게 확인하라는 알림을 보낸다
			}
			
			Today_Manager.instance.Initialize();
			
			// Set here and also on failure, so callers can tell the today request has finished
			// either way.
			http_today_chk = true;
			
		break;
		case 17: //월드 탭 2번째 에서 나의 랭킹을 확인할때의 함수 처리 입니다
			
			if(temp_json_data["world_my_rank"] != null)
			{
				if(temp_json_data["world_my_rank"]["p_rank"] != null)
				{
					// The server rank gets the "위" suffix here, so the popup receives a display
					// string and not a number. For example, "3" becomes "3 위".
					world_my_rank_p_rank = temp_json_data["world_my_rank"]["p_rank"].Value + " 위";        //순위 뒤에 위를 붙히고 최종 보여준다
				}     
				if(temp_json_data["world_my_rank"]["p_score"] != null)
				{
					world_my_rank_p_score = temp_json_data["world_my_rank"]["p_score"].Value;
				}     
				// The nick, small image and font come from the top level of the reply, not from
				// the world_my_rank object.
				if(temp_json_data["p_nick"] != null)
				{
					world_my_rank_p_nick 	    =  temp_json_data["p_nick"].Value;
				}       
				if(temp_json_data["p_image_small"] != null)
				{
					world_my_rank_p_image_small =  temp_json_data["p_image_small"].Value;   
				}           
				if(temp_json_data["p_font_type"] != null)
				{
					world_my_rank_p_font_type   =  temp_json_data["p_font_type"].Value;
				}   
			}   
			
			// The NGUI colour tags [985ae3]…[-] or [000000]…[-] are added after parsing.
			// world_my_rank_p_nick therefore holds markup, not the plain name, from here on.
			if(int.Parse(world_my_rank_p_font_type) > 0)	{
			world_my_rank_p_nick = "[985ae3]" + world_my_rank_p_nick + "[-]";
			} else {
				world_my_rank_p_nick = "[000000]" + world_my_rank_p_nick + "[-]";
			}
			
			WorldRank_Scr.instance.Rank_Popup1_Open(true,"전체 순위",world_my_rank_p_rank,world_my_rank_p_nick,world_my_rank_p_score,String.Empty,String.Empty); //받아온 정보를 담아준다
		break;
		case 18: //월드 탭 2번째 에서 나의 오늘의 랭킹을 확인할때의 함수 처리 입니다
			
			if(temp_json_data["world_my_today"] != null)
			{
				if(temp_json_data["world_my_today"]["p_rank"] != null)
				{
					world_my_rank_p_rank = temp_json_data["world_my_today"]["p_rank"].Value + " 위";     //순위 뒤에 위를 붙히고 최종 보여준다
				}     
				if(temp_json_data["world_my_today"]["p_score"] != null)
				{
					world_my_rank_p_score = temp_json_data["world_my_today"]["p_score"].Value;
				}     
				if(temp_json_data["p_nick"] != null)
				{
					world_my_rank_p_nick 	    =  temp_json_data["p_nick"].Value;
				}       
				if(temp_json_data["p_image_small"] != null)
				{
					world_my_rank_p_image_small =  temp_json_data["p_image_small"].Value;
				}           
				if(temp_json_data["p_font_type"] != null)
				{
					world_my_rank_p_font_type   =  temp_json_data["p_font_type"].Value;
				}       
			}   
			
			if(int.Parse(world_my_rank_p_font_type) > 0)	{
			world_my_rank_p_nick = "[985ae3]" + world_my_rank_p_nick + "[-]";
			} else {
				world_my_rank_p_nick = "[000000]" + world_my_rank_p_nick + "[-]";
			}
			
			WorldRank_Scr.instance.Rank_Popup1_Open(true,"오늘 순위",world_my_rank_p_rank,world_my_rank_p_nick,world_my_rank_p_score,String.Empty,String.Empty);          //받아온 정보를 담아준다
		break;
		case 21: //월드 탭 3번째 에서 나의 최다 1위 확인하는 함수 처리입니다
			
			// The count comes from the first entry of the client-side sorted fame list, not from
			// the reply. That list must not be empty when code 21 arrives. For example, a count of
			// 4 becomes "4달 1위".
			world_my_rank_p_rank = WorldRank_Scr.instance.tmp_fame_sort2_list[0].count + "달 1위";

			if(temp_json_data["p_nick"] != null)
			{
				world_my_rank_p_nick 	    =  temp_json_data["p_nick"].Value;   
			}            
			if(temp_json_data["p_best_score"] != null)
			{
				world_my_rank_p_score 	    =  temp_json_data["p_best_score"].Value;   
			}            
			if(temp_json_data["p_image_small"] != null)
			{
				world_my_rank_p_image_small =  temp_json_data["p_image_small"].Value;   
			}  
			if(temp_json_data["p_font_type"] != null)
			{
				world_my_rank_p_font_type   =  temp_json_data["p_font_type"].Value;   
			}
			
			
			
			if(int.Parse(world_my_rank_p_font_type) > 0)	{
			world_my_rank_p_nick = "[985ae3]" + world_my_rank_p_nick + "[-]";
			} else {
				world_my_rank_p_nick = "[000000]" + world_my_rank_p_nick + "[-]";
			}
			
			WorldRank_Scr.instance.Rank_Popup1_Open(true,"최다 1위",world_my_rank_p_rank,world_my_rank_p_nick,world_my_rank_p_score,String.Empty,String.Empty); //받아온 정보를 담아준다
		break;
		case 22: //월드 탭 3번째 에서 나의 초고수 확인하는 함수 처리입니다
			
			if(temp_json_data["world_my_best"] != null)
			{
				if(temp_json_data["world_my_best"]["p_rank"] != null)
				{
					world_my_rank_p_rank = temp_json_data["world_my_best"]["p_rank"].Value + " 위";  //순위 뒤에 위를 붙히고 최종 보여준다
				}     
				if(temp_json_data["world_my_best"]["p_nick"] != null)
				{
					world_my_rank_p_nick = temp_json_data["world_my_best"]["p_nick"].Value;   
				}     			
				if(temp_json_data["world_my_best"]["p_best_score"] != null)
				{
					world_my_rank_p_score = temp_json_data["world_my_best"]["p_best_score"].Value;   
				}     			
				if(temp_json_data["world_my_best"]["p_image_small"] != null)
				{
					world_my_rank_p_image_small = temp_json_data["world_my_best"]["p_image_small"].Value;   
				}  
				if(temp_json_data["world_my_best"]["p_font_type"] != null)
				{
					world_my_rank_p_font_type   = temp_json_data["world_my_best"]["p_font_type"].Value;   
				}
			}   
			
			
			
			if(int.Parse(world_my_rank_p_font_type) > 0)	{
			world_my_rank_p_nick = "[985ae3]" + world_my_rank_p_nick + "[-]";
			} else {
				world_my_rank_p_nick = "[000000]" + world_my_rank_p_nick + "[-]";
			}
			
			WorldRank_Scr.instance.Rank_Popup1_Open(true,"초고수 순위",world_my_rank_p_rank,world_my_rank_p_nick,world_my_rank_p_score,String.Empty,String.Empty); //받아온 정보를 담아준다
		break;
		case 19: //월드 탭 3번째 명예의 전당 리스트를 출력할때의 함수 처리 입니다
			// Fame entries are not filtered by p_hack_user, unlike the rank lists. Each month's
			// top five are copied field by field.
			var world_fame_list = new List<world_fame_entry> ();
			
			if (temp_json_data["world_fame_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_fame_list"].Count; i++) {
					world_fame_entry world_fame = new world_fame_entry();
					
					if( temp_json_data["world_fame_list"][i]["p_id"] != null )
					{
						world_fame.p_id             = temp_json_data["world_fame_list"][i]["p_id"].Value;
					}        
					if( temp_json_data["world_fame_list"][i]["p_year"] != null )
					{
						world_fame.p_year           = temp_json_data["world_fame_list"][i]["p_year"].Value;
					}        
					if( temp_json_data["world_fame_list"][i]["p_month"] != null )
					{
						world_fame.p_month          = temp_json_data["world_fame_list"][i]["p_month"].Value;
					}        
					if( temp_json_data["world_fame_list"][i]["p_first_nick"] != null )
					{
						world_fame.p_first_nick     = temp_json_data["world_fame_list"][i]["p_first_nick"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_first_score"] != null )
					{
						world_fame.p_first_score    = temp_json_data["world_fame_list"][i]["p_first_score"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_first_font"] != null )
					{
						world_fame.p_first_font     = temp_json_data["world_fame_list"][i]["p_first_font"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_second_nick"] != null )
					{
						world_fame.p_second_nick    = temp_json_data["world_fame_list"][i]["p_second_nick"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_second_score"] != null )
					{
						world_fame.p_second_score   = temp_json_data["world_fame_list"][i]["p_second_score"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_second_font"] != null )
					{
						world_fame.p_second_font    = temp_json_data["world_fame_list"][i]["p_second_font"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_third_nick"] != null )
					{
						world_fame.p_third_nick     = temp_json_data["world_fame_list"][i]["p_third_nick"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_third_score"] != null )
					{
						world_fame.p_third_score    = temp_json_data["world_fame_list"][i]["p_third_score"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_third_font"] != null )
					{
						world_fame.p_third_font     = temp_json_data["world_fame_list"][i]["p_third_font"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fourth_nick"] != null )
					{
						world_fame.p_fourth_nick    = temp_json_data["world_fame_list"][i]["p_fourth_nick"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fourth_score"] != null )
					{
						world_fame.p_fourth_score   = temp_json_data["world_fame_list"][i]["p_fourth_score"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fourth_font"] != null )
					{
						world_fame.p_fourth_font    = temp_json_data["world_fame_list"][i]["p_fourth_font"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fifth_nick"] != null )
					{
						world_fame.p_fifth_nick     = temp_json_data["world_fame_list"][i]["p_fifth_nick"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fifth_score"] != null )
					{
						world_fame.p_fifth_score    = temp_json_data["world_fame_list"][i]["p_fifth_score"].Value;
					}            
					if( temp_json_data["world_fame_list"][i]["p_fifth_font"] != null )
					{
						world_fame.p_fifth_font     = temp_json_data["world_fame_list"][i]["p_fifth_font"].Value;
					}            
					
					world_fame_list.Add (world_fame);
				}
			}
			
			GlobalVars.Gworld_fame_List = world_fame_list;
			
			if( GlobalVars.Gworld_fame_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Fame").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = GlobalVars.Gworld_fame_List[0].p_month + "월 1위   " + GlobalVars.Gworld_fame_List[0].p_first_nick;
			}
			
			// Set only when the list is empty. It is never reset to false here.
			if( GlobalVars.Gworld_fame_List.Count <= 0 )	//명예의 전당 리스트가 없으면 true
				http_fame_null_chk = true;
			
			
			Fame_Manager.instance.Initialize();
		break;
		case 20: //월드 탭 3번째 초고수 리스트 출력을 할때의 함수 처리 입니다
			
			var world_best_list = new List<world_best_entry> ();
			
			if (temp_json_data["world_best_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_best_list"].Count; i++) {
					world_best_entry world_best = new world_best_entry();
					
					if( temp_json_data["world_best_list"][i]["p_hack_user"] != null )
					{
						if( temp_json_data["world_best_list"][i]["p_hack_user"].AsInt == 0 )	//off 랭킹이 있을때만 출력시킨다.
						{
							if( temp_json_data["world_best_list"][i]["p_score"] != null )
							{
								world_best.p_score         = temp_json_data["world_best_list"][i]["p_score"].Value;
							}
							if( temp_json_data["world_best_list"][i]["p_device_type"] != null )
							{
								world_best.p_device_type   = temp_json_data["world_best_list"][i]["p_device_type"].Value;
							}
							if( temp_json_data["world_best_list"][i]["p_update_date"] != null )
							{
								world_best.p_update_date   = temp_json_data["world_best_list"][i]["p_update_date"].Value;
							}
							if( temp_json_data["world_best_list"][i]["p_nick"] != null )
							{
								world_best.p_nick          = temp_json_data["world_best_list"][i]["p_nick"].Value;
							}
							if( temp_json_data["world_best_list"][i]["p_image"] != null )
							{
								world_best.p_image         = temp_json_data["world_best_list"][i]["p_image"].Value;
							}   
							if( temp_json_data["world_best_list"][i]["p_image_small"] != null )
							{
								world_best.p_image_small   = temp_json_data["world_best_list"][i]["p_image_small"].Value;
							}   
							if( temp_json_data["world_best_list"][i]["p_font_type"] != null )
							{
								world_best.p_font_type     = temp_json_data["world_best_list"][i]["p_font_type"].Value;
							}   
							if( temp_json_data["world_best_list"][i]["p_hack_user"] != null )
							{
								world_best.p_hack_user     = temp_json_data["world_best_list"][i]["p_hack_user"].Value;
							}   
							if( temp_json_data["world_best_list"][i]["p_rank"] != null )
							{
								world_best.p_rank          = temp_json_data["world_best_list"][i]["p_rank"].Value;
							}   
							world_best_list.Add (world_best);
						}
					}
				}				
			}
			
			GlobalVars.Gworld_best_List = world_best_list;
			
			if( GlobalVars.Gworld_best_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Fame").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_best_List[0].p_nick; //초고수의 1위가 나옵니다.
			}
			
			Best_Manager.instance.Initialize();
			
			// Marks the top-player request as finished. The fail path sets the same flag.
			http_best_list_chk = true;
		break;
		case 23: //월드 스타 리스트의 결과 값 입니다
			
			// Same filtering as the rank lists. Only entries with p_hack_user equal to 0 are kept.
			var world_star_list = new List<world_star_entry> ();
			
			if (temp_json_data["world_star_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_star_list"].Count; i++) {
					world_star_entry world_star = new world_star_entry();
					
					if( temp_json_data["world_star_list"][i]["p_hack_user"] != null )
					{
						if( temp_json_data["world_star_list"][i]["p_hack_user"].AsInt == 0 )	//off 랭킹이 있을때만 출력시킨다.
						{
							if( temp_json_data["world_star_list"][i]["p_star"] != null )
							{
								world_star.p_star          = temp_json_data["world_star_list"][i]["p_star"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_star5"] != null )
							{
								world_star.p_star5         = temp_json_data["world_star_list"][i]["p_star5"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_star25"] != null )
							{
								world_star.p_star25        = temp_json_data["world_star_list"][i]["p_star25"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_nick"] != null )
							{
								world_star.p_nick          = temp_json_data["world_star_list"][i]["p_nick"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_image"] != null )
							{
								world_star.p_image         = temp_json_data["world_star_list"][i]["p_image"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_image_small"] != null )
							{
								world_star.p_image_small   = temp_json_data["world_star_list"][i]["p_image_small"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_font_type"] != null )
							{
								world_star.p_font_type     = temp_json_data["world_star_list"][i]["p_font_type"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_hack_user"] != null )
							{
								world_star.p_hack_user     = temp_json_data["world_star_list"][i]["p_hack_user"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_rank"] != null )
							{
								world_star.p_rank          = temp_json_data["world_star_list"][i]["p_rank"].Value;
							}   
							world_star_list.Add (world_star);
						}
					}
				}
			}
			
			GlobalVars.Gworld_star_List = world_star_list;
			
			if( GlobalVars.Gworld_star_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Star").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_star_List[0].p_nick;
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"등록된 풍선이 없습니다."); //서버에서 넘어온 정보가 없을시 공백상태 이니 유저에게 확인하라는 알림을 보낸다
			}
			
			Star_Manager.instance.Initialize();
			
		break;
		case 24: //별풍선의 정보를 확인할때의 함수 처리 입니다
			
			// Values stay at the "0" set by World_Star_Info_Http when the block is missing, and
			// the popup opens anyway.
			if (temp_json_data["star_my_info"] != null)
			{
				if( temp_json_data["star_my_info"]["p_star"] != null )
				{
					world_my_star = temp_json_data["star_my_info"]["p_star"].Value;
				}   
				if( temp_json_data["star_my_info"]["p_star5"] != null )
				{
					world_my_star5 = temp_json_data["star_my_info"]["p_star5"].Value;  
				}   
				if( temp_json_data["star_my_info"]["p_star25"] != null )
				{
					world_my_star25 = temp_json_data["star_my_info"]["p_star25"].Value;  
				}   
			}
			
			WorldRank_Scr.instance.Rank_Popup3_Open(WorldRank_Scr.instance.Star_Save_Load_Chk); //별풍선의 정보를 팝업창에 보여준다
		break;
		case 25: //별풍선의 저장/ 불러오기 정보값입니다
			
			// These top-level values are the counts the server accepted for this request.
			// world_input_star drives the local balance change below.
			if( temp_json_data["p_star"] != null )
			{
				world_input_star = temp_json_data["p_star"].Value;  //입력한 큰 풍선 값
			}   
			if( temp_json_data["p_star5"] != null )
			{
				world_input_star5 = temp_json_data["p_star5"].Value;    //입력한 중간 풍선 값
			}   
			if( temp_json_data["p_star25"] != null )
			{
				world_input_star25 = temp_json_data["p_star25"].Value;  //입력한 작은 풍선 값
			}   
			
			
			if (temp_json_data["star_my_info"] != null)
			{
				if( temp_json_data["star_my_info"]["p_star"] != null )
				{
					world_star_save_load = temp_json_data["star_my_info"]["p_star"].Value;      //서버에 저장된 큰 풍선의 정보값
				}   
				if( temp_json_data["star_my_info"]["p_star5"] != null )
				{
					world_star_save_load5 = temp_json_data["star_my_info"]["p_star5"].Value;      //서버에 저장된 중간 풍선의 정보값
				}   
				if( temp_json_data["star_my_info"]["p_star25"] != null )
				{
					world_star_save_load25 = temp_json_data["star_my_info"]["p_star25"].Value;      //서버에 저장된 작은 풍선의 정보값
				}   
			}
			
			var world_star_save_list = new List<world_star_entry> ();
			
			// The global star list is only replaced when the reply includes world_star_list.
			// Otherwise the previous list stays and is redrawn.
			if (temp_json_data["world_star_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_star_list"].Count; i++) {
					world_star_entry world_star = new world_star_entry();
					
					if( temp_json_data["world_star_list"][i]["p_hack_user"] != null )
					{
						if( temp_json_data["world_star_list"][i]["p_hack_user"].AsInt == 0 )	//off 랭킹이 있을때만 출력시킨다.
						{
							if( temp_json_data["world_star_list"][i]["p_star"] != null )
							{
								world_star.p_star          = temp_json_data["world_star_list"][i]["p_star"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_star5"] != null )
							{
								world_star.p_star5         = temp_json_data["world_star_list"][i]["p_star5"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_star25"] != null )
							{
								world_star.p_star25        = temp_json_data["world_star_list"][i]["p_star25"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_nick"] != null )
							{
								world_star.p_nick          = temp_json_data["world_star_list"][i]["p_nick"].Value;
							}
							if( temp_json_data["world_star_list"][i]["p_image"] != null )
							{
								world_star.p_image         = temp_json_data["world_star_list"][i]["p_image"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_image_small"] != null )
							{
								world_star.p_image_small   = temp_json_data["world_star_list"][i]["p_image_small"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_font_type"] != null )
							{
								world_star.p_font_type     = temp_json_data["world_star_list"][i]["p_font_type"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_hack_user"] != null )
							{
								world_star.p_hack_user     = temp_json_data["world_star_list"][i]["p_hack_user"].Value;
							}   
							if( temp_json_data["world_star_list"][i]["p_rank"] != null )
							{
								world_star.p_rank          = temp_json_data["world_star_list"][i]["p_rank"].Value;
							}   
							world_star_save_list.Add (world_star);
						}
					}
				}
				
				GlobalVars.Gworld_star_List = world_star_save_list;
			}
			
			if( GlobalVars.Gworld_star_List.Count > 0 )
			{
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Star").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_star_List[0].p_nick;
			} else {
				PrefabRoot.transform.
				Find("World_Rank").
				Find("Rank_Star").
				Find("Title_Label").
				Find("label2").GetComponent<UILabel>().text = String.Empty;
			}
			
			Star_Manager.instance.Initialize();
			
			WorldRank_Scr.instance.Rank_Popup3_Close();
			
			// Star_Save_Load_Chk false means save. The big-balloon count moved to the server is
			// taken from the local balance and clamped at zero. True means load, and the count is
			// added. Only the p_star value changes the balance.
			if(!WorldRank_Scr.instance.Star_Save_Load_Chk)	{   //풍선 업로드가 끝났을 경우입니다.
				GlobalVars.Guser_star_balloon = GlobalVars.Guser_star_balloon - int.Parse(world_input_star); //유저의 풍선의 정보에서 입력한 풍선의 값만큼 뺀다
				
				//보유중인 별풍선이 마이너스 값이 나오지 않도록 예외처리 진행
				if ( GlobalVars.Guser_star_balloon <= 0 ){ GlobalVars.Guser_star_balloon = 0; }
					
			} else {    //풍선 불러오기가 끝났을 경우입니다.
				GlobalVars.Guser_star_balloon = GlobalVars.Guser_star_balloon + int.Parse(world_input_star);              //유저의 풍선의 정보에서 입력한 풍선의 값만큼 더힌다
			}
			
			// The new balance is written to PlayerPrefs and then to the JSON save. Both must run
			// so the two stores agree.
			PlayerPrefs.SetInt("User_Star_Balloon",GlobalVars.Guser_star_balloon);
			GameMgr.instance.Hack_Star_Balloon_Make(); //업데이트 된 풍선의 정보를 JSON 파일에 저장한다
			
			if(!WorldRank_Scr.instance.Star_Save_Load_Chk)	{   //보유한 풍선의 개수와 서버의 풍선 개수를 유저에게 알림 창으로 보여준다
				GameMgr.instance.Popup2(true,false,false,false,"저장 완료","보유 : " + GlobalVars.Guser_star_balloon + "개   서버 : " + world_star_save_load + "개");
			} else {
				GameMgr.instance.Popup2(true,false,false,false,"불러오기 완료","보유 : " + GlobalVars.Guser_star_balloon + "개   서버 : " + world_star_save_load + "개");
			}
			
		break;
		case 26: //월드 탭 5번째 사용불량 유저 제보하기입니다
			WorldRank_Scr.instance.Rank_Report_Close();
			WorldRank_Scr.instance.Rank_Popup2_Close();
			GameMgr.instance.Popup1(true,false,false,false,"접수가 완료되었습니다."); //제보하기가 완료되었습니다
		break;
		case 27: //월드 탭 5번째 문의하기 보내기입니다
			WorldRank_Scr.instance.Rank_Question_Close();
			WorldRank_Scr.instance.Rank_Popup2_Close();
			GameMgr.instance.Popup1(true,false,false,false,"접수가 완료되었습니다."); //문의하기가 완료되었습니다
		break;
		case 28: //월트 탭 5번째 도움말을 출력할때의 함수 처리 입니다
			
			var world_adv_list = new List<world_adv_entry> ();
			
			if (temp_json_data["world_adv_list"] != null)
			{
				for (int i = 0; i < temp_json_data["world_adv_list"].Count; i++) {
					world_adv_entry world_adv = new world_adv_entry();
					
					// Help posts carry a game type. Android shows posts whose type equals
					// Ggame_type. Other devices show posts whose type equals 20 + Ggame_type. Type
					// 50 shows on every device. For example, with game type 3 on iPhone, posts of
					// type 23 and 50 are kept.
					if( temp_json_data["world_adv_list"][i]["p_game_type"] != null )
					{
						if(GlobalVars.Gdevice_type == 0)	{   //안드로이드에 해당되는 게임의 게시물이면 화면에 나타낸다
							if( temp_json_data["world_adv_list"][i]["p_game_type"].AsInt == GlobalVars.Ggame_type || temp_json_data["world_adv_list"][i]["p_game_type"].AsInt == 50 ){
								if( temp_json_data["world_adv_list"][i]["p_id"] != null )
								{
									world_adv.p_id             = temp_json_data["world_adv_list"][i]["p_id"].Value;
								}
								if( temp_json_data["world_adv_list"][i]["p_game_type"] != null )
								{
									world_adv.p_game_type      = temp_json_data["world_adv_list"][i]["p_game_type"].Value;
								}
								if( temp_json_data["world_adv_list"][i]["p_title"] != null )
								{
									world_adv.p_title          = temp_json_data["world_adv_list"][i]["p_title"].Value;
								}
								if( temp_json_data["world_adv_list"][i]["p_contents"] != null )
								{
									world_adv.p_contents       = temp_json_data["world_adv_list"][i]["p_contents"].Value;
								}   
								world_adv_list.Add (world_adv);
							}
						} else if( temp_json_data["world_adv_list"][i]["p_game_type"].AsInt == (20+GlobalVars.Ggame_type) || temp_json_data["world_adv_list"][i]["p_game_type"].AsInt == 50)	{ //아이폰에 해당되는 게임의 게시물이면 화면에 나타낸다
							if( temp_json_data["world_adv_list"][i]["p_id"] != null )
							{
								world_adv.p_id             = temp_json_data["world_adv_list"][i]["p_id"].Value;
							}
							if( temp_json_data["world_adv_list"][i]["p_game_type"] != null )
							{
								world_adv.p_game_type      = temp_json_data["world_adv_list"][i]["p_game_type"].Value;
							}
							if( temp_json_data["world_adv_list"][i]["p_title"] != null )
							{
								world_adv.p_title          = temp_json_data["world_adv_list"][i]["p_title"].Value;
							}
							if( temp_json_data["world_adv_list"][i]["p_contents"] != null )
							{
								world_adv.p_contents       = temp_json_data["world_adv_list"][i]["p_contents"].Value;
							}   
							world_adv_list.Add (world_adv);
						}
						
					}
				}				
			}
			
			GlobalVars.Gworld_adv_List = world_adv_list;
			
			Help_Manager.instance.Initialize();
		break;
		case 50:    //별풍선 50개 복구 완료의 함수 처리입니다
			GameMain_Scr.instance.Nmart_Sound_On_n(98);
			
			if (temp_json_data["user_login"] != null)
			{
				if(temp_json_data["user_login"]["p_font_type"] != null)
				{
					p_font_type 	=  temp_json_data["user_login"]["p_font_type"].Value;
				}       
			}
			
			// Restore is granted only when the server reports a font type above zero. The request
			// clears p_font_type to empty first, so a reply without the key throws at int.Parse.
			if(int.Parse(p_font_type) <= 0 )	{
				GameMgr.instance.Popup1(false,false,false,false,"구매 이력이 없습니다."); //유저에게 구매 이력이 없다는 알림을 보낸다
			} else {
				GameMain_Scr.instance.Nmart_Item4_Restore_Confirm();
				GameMgr.instance.Popup1(false,false,false,false,"복구가 완료되었습니다.");     //유저에게 복구가 완료되었다는 알림을 보낸다
			}
		break;
		case 55:  //이름 바꾸기 완료의 함수 처리입니다
			GameMain_Scr.instance.Nmart_Sound_On_n(98);
			
			if (temp_json_data["p_nick_before"] != null)
			{
				user_nick_before 		=  temp_json_data["p_nick_before"].Value;
			}       
			
			if (temp_json_data["p_nick_after"] != null)
			{
				user_nick_after 		=  temp_json_data["p_nick_after"].Value;
			}       
			
			GameMain_Scr.instance.Nmart_Item5_Update_Confirm();
			GameMgr.instance.Popup1(false,false,false,false,user_nick_after + "님으로 변경되었습니다."); //유저에게 닉네임이 변경되었다는 알림을 보낸다
		break;
		}
	}}
    //----------------------------------------------------------------------------------------------------------------

    public void Http_Result_Fail(){if(GameMgr.instance.http_result_fail_chk){ GameMgr.instance.http_result_fail_chk = false;  //http_result_fail_chk true일때만 에러처리가 시작된다.
		// Failure path, guarded the same way as success: the flag is cleared so each error reply
		// is handled once. Replies are told apart by the "result" code, where -2, -3 and -4 map to
		// specific messages.
		var temp_json_data = JSON.Parse(GameMgr.instance.ResultJson_Data); //페이지에 넘어온 데이타 값을 파스 해서 변수에 담습니다.
		
		switch(GlobalVars.Http_Status) //URL 주소의 php 페이지 명으로 구분해 Fail 처리를 한다.
		{
		case 10:
			// A failed login is taken to mean there is no nickname yet. Popup number 10 opens the
			// nickname prompt, and its input goes to Rank_Center_Register_Http.
			GlobalVars.Gpopup_num = 10; //유저가 처음 로그인했을때 서버에 울리는 함수의 에러처리 문제
			GameMgr.instance.Popup3(true,true,true,true,false,"닉네임 입력",String.Empty);   //유저에게 init의 결과의 에러처리의 실패시 닉네임을 되물어 본다
		break;
		case 11:
			GlobalVars.Gpopup_toast_num = 1;
			GameMgr.instance.Toast1(true,true,false,false,"동일한 닉네임이 있습니다."); //닉네임이 중복되어 등록할 수 없으니 다시 등록하라고 유저에게 알림을 하는 함수의 에러처리 문제
		break;
		case 12:
			GameMgr.instance.Popup1(true,false,false,false,"사진 등록이 실패 되었습니다."); //이미지의 사진 업로드의 에러처리 상황을 유저에게 알림을 준다.
		break;
		case 13:
			GameMgr.instance.Popup1(true,false,false,false,"사진 삭제가 실패 되었습니다."); //이미지의 삭제 업로드의 에러처리 상황을 유저에게 알림을 준다.
		break;
		case 14: //점수 신규, 자동 등록의 에러처리의 문제 처리방식
			// -2 means the server already holds a higher score. The pending flag is cleared anyway
			// so the same lower score is not resent on every login.
			if (temp_json_data["result"].AsInt == -2) {
				PlayerPrefs.SetInt("User_Reg_Score_Chk",0);
				GameMgr.instance.gamesave_information();
				GameMgr.instance.Popup2(true,false,false,false,"자동 등록","기존 점수가 더 높습니다."); //유저에게 알림을 준다
			} else {
				GameMgr.instance.Popup2(true,false,false,false,"DB파일 손상","점수를 다시 초기화 해주세요."); //유저에게 알림을 준다
			}
		break;
		case 15: //유저의 엔딩 씬 후에 월드 랭킹 점수를 출력할때의 함수 처리의 에러처리의 문제
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 16: //월드 탭의 오늘의 랭킹 리스트 출력의 에러처리의 문제
			// The flag is set even on failure so code waiting on the today list is not left
			// pending.
			http_today_chk = true;
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 17: //월드 탭 2번째 에서 나의 랭킹 확인 하는 함수의 에러처리의 문제
			GameMgr.instance.Popup1(true,false,false,false,"등록된 점수가 없습니다.");
		break;
		case 18: //월드 탭 2번째 에서 나의 오늘의 랭킹 확인 하는 함수의 에러처리의 문제
			GameMgr.instance.Popup1(true,false,false,false,"등록된 점수가 없습니다.");
		break;	
		case 21: //월드 탭 3번째 에서 나의 최다 1위 확인하는 함수 처리입니다
			GameMgr.instance.Popup1(true,false,false,false,"등록된 점수가 없습니다.");
		break;
		case 22: //월드 탭 3번째 에서 나의 초고수 확인하는 함수의 에러처리의 문제
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(true,false,false,false,"초고수 명단에 없습니다.");
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"등록된 점수가 없습니다.");
			}
		break;
		case 19: //월드 탭 3번째 명예의 전당 리스트 출력의 에러처리의 문제
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 20: //월드 탭 3번째 초고수 리스트 출력의 에러처리의 문제
			http_best_list_chk = true;
			
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 23: //월드 스타 리스트의 결과 값 에러처리입니다
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 24:   //별풍선의 정보 확인할때 에러처리입니다
			// The balloon popup still opens on error and shows the "0" values reset before the
			// request.
			WorldRank_Scr.instance.Rank_Popup3_Open(WorldRank_Scr.instance.Star_Save_Load_Chk); //에러를 유저에게 알릴때는 팝업창에 보여준다
		break;
		case 25: //별풍선의 저장/ 불러오기 에러처리입니다
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(true,false,false,false,"별풍선이 잘못되었습니다.");
			} else if (temp_json_data["result"].AsInt == -3) {
				GameMgr.instance.Popup1(true,false,false,false,"별풍선 개수가 너무 많습니다.");
			} else if (temp_json_data["result"].AsInt == -4) {
				GameMgr.instance.Popup1(true,false,false,false,"별풍선을 계산하지 못했습니다.");
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"별풍선이 등록되지 않았습니다.");
			}
		break;
		case 26: //월드 탭 5번째 사용불량 유저 제보하기의 에러처리의 문제
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(true,false,false,false,"등록할 수 없습니다."); //제보할 수 없습니다 에러처리
			} else if (temp_json_data["result"].AsInt == -3) {
				GameMgr.instance.Popup1(true,false,false,false,"로그인이 필요합니다.");
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"내용을 등록하지 못했습니다.");  //제보서 보내기에 실패했습니다 에러처리
			}
		break;
		case 27: //월드 탭 5번째 문의하기의 에러처리의 문제
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(true,false,false,false,"등록할 수 없습니다."); //문의 내역을 보낼 수 없습니다 에러처리
			} else if (temp_json_data["result"].AsInt == -3) {
				GameMgr.instance.Popup1(true,false,false,false,"로그인이 필요합니다.");
			} else {
				GameMgr.instance.Popup1(true,false,false,false,"내용을 등록하지 못했습니다.");  //문의서 보내기에 실패했습니다 에러처리
			}
		break;
		case 28: //월트 탭 5번째 도움말을 출력의 에러처리의 문제
			GameMgr.instance.Popup1(true,false,false,false,"데이터를 불러오지 못했습니다.");
		break;
		case 50:  //별풍선 50개 복구의 함수 처리의 에러처리의 문제
			GameMain_Scr.instance.Nmart_Sound_On_n(98);
			
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(false,false,false,false,"구매 이력이 없습니다."); //구매 이력이 없다는 알림을 보낸다
			} else {
				GameMgr.instance.Popup1(false,false,false,false,"복구를 완료하지 못했습니다.");  //복구 하는 에러처리 문제의 알림을 보낸다.
			}
		break;
		case 55:   // 이름바꾸기의 에러처리의 문제
			GameMain_Scr.instance.Nmart_Sound_On_n(98);
			
			if (temp_json_data["result"].AsInt == -2) {
				GameMgr.instance.Popup1(false,false,false,false,"월드랭킹에 접속하여 닉네임을 생성해 주세요.");
			} else {
				GlobalVars.Gpopup_toast_num = 2;
				GameMgr.instance.Toast1(false,true,false,false,"동일한 닉네임이 있습니다."); //닉네임이 중복되어 등록할 수 없습니다.
			}
		break;
		}
	}}
    //----------------------------------------------------------------------------------------------------------------
    //서버와 통신의 주소를 이부분에서 관리하고 아래 ↓의 부분에서 업로드를 한다.

    public void Rank_Center_Login_Http(){  //월드 랭킹 로그인 처리입니다
		// Reloads saved data and clears every login field before the request. Fields missing from
		// the reply then stay empty rather than keeping the previous session's values.
		GameMgr.instance.gamesave_information(); //json 파일에 저장된 게임 정보를 소스파일로 옮깁니다.
		Init_World_Rank_Value();
		
		// Puts the centre panel back into its connecting state. The success handler for code 10
		// re-enables these objects.
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Label1").GetComponent<UILabel>().text = "서버와 연결합니다...";
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Label2").GetComponent<UILabel>().text = String.Empty;    //월드 탭의 센터에 보여지는 뉴트 텍스트 처리
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Bg1").gameObject.SetActive(true);

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Bg2").gameObject.SetActive(false);
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Line1").gameObject.SetActive(false);

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("News_Line2").gameObject.SetActive(false);
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Center_Scr_Mgr1").gameObject.SetActive(false);
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Center_Scr_Mgr2").gameObject.SetActive(false);

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Pic_Btn").gameObject.SetActive(false);

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Label1").GetComponent<UILabel>().text = String.Empty;

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Label2").GetComponent<UILabel>().text = String.Empty;

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Label3").GetComponent<UILabel>().text = String.Empty;

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Report_Btn").gameObject.SetActive(false);
		
		// The month tab label uses the device clock. int.Parse drops the leading zero, so "03"
		// becomes "3월 랭킹".
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Month").
		Find("Tap_Btn").
		Find("Tap_Rank_Btn").
		Find("label1").GetComponent<UILabel>().text = int.Parse(DateTime.Now.ToString("MM")).ToString() + "월 랭킹";

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Month").
		Find("Tap_Btn").
		Find("Tap_Rank_Btn").
		Find("label2").GetComponent<UILabel>().text = int.Parse(DateTime.Now.ToString("MM")).ToString() + "월 랭킹";
		

		WWWForm form = new WWWForm();
		form.AddField( "p_device_id", GlobalVars.Gaccount_id );
		// Font type 9 is sent when item 4 is owned, otherwise 0. The server echoes it back, and
		// values above zero select the purple nickname.
		if(GlobalVars.Guser_item4_cnt >= 1)
			form.AddField( "p_font_type", 9 );
		else
			form.AddField( "p_font_type", 0 );
		
		//서버와 통신 시작
		GlobalVars.Http_Status = 10;
		// Http_Status is set just before the request, so the reply reaches the matching case. The
		// first argument to GetHttpRequest_Data changes per request kind: 0 for list requests with
		// no form, 1 for form posts, 2 for the profile upload.
		GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_login.php",form,false,true);
	}

    public void Rank_Center_Register_Http(string temp_nickname){ //유저가 닉네임 등록 시의 처리 입니다
		WWWForm form = new WWWForm();
		form.AddField( "p_device_id", GlobalVars.Gaccount_id );
		form.AddField( "p_nick",        temp_nickname);
		form.AddField( "p_game_type", GlobalVars.Ggame_type);
		form.AddField( "p_device_type", GlobalVars.Gdevice_type);
		
		//서버와 통신 시작
		GlobalVars.Http_Status = 11;
		GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_reg.php",form,false,true);
	}

    /// <summary>
    /// Both branches post to the same page. Upload sends the fixed local file name
    /// "profile_image.png", which the upload request depends on. Delete sends an empty p_photo and
    /// the true/false argument is false.
    /// </summary>
    public void Rank_Center_Profile_Pic_Http(bool file_chk){ //유저가 이미지 파일을 처리 시의 함수 입니다 true는 업로드 false는 삭제
		if(file_chk)
		{
			WWWForm form = new WWWForm();
			form.headers["method"] = "post";
			form.headers["enctype"] = "multipart/form-data";
			
			form.AddField( "p_device_id", p_device_id );
			
			form.AddField( "p_photo", "profile_image.png" );  // 로컬 이미지 파일 업로드 하기(profile_image.png는 로컬 이미지의 정체성이니 변경 금지)
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 12;
			GameMgr.instance.GetHttpRequest_Data(2, GlobalVars.Gweburl + "profile_update.php",form,true,true);
		}else{
			WWWForm form = new WWWForm();
			form.headers["method"] = "post";
			form.headers["enctype"] = "multipart/form-data";
			
			form.AddField( "p_device_id", p_device_id );
			
			form.AddField( "p_photo", String.Empty );  //사진 삭제하기
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 13;
			GameMgr.instance.GetHttpRequest_Data(2, GlobalVars.Gweburl + "profile_update.php",form,false,true);	
		}
	}

	/// <summary>
	/// Reads the first saved score entry, so Guser_score_List must not be empty. temp_type is 0 for
	/// a new registration and 1 for auto registration.
	/// </summary>
	public void Rank_Register_Score_Http(int temp_type){  //유저가 서버에 저장된 점수하고 신규, 자동 등록하는 함수 temp는 등록하는 타입
		WWWForm form = new WWWForm();
		form.AddField( "p_send_type", temp_type);    // "0" 신규등록    "1" 자동등록
		form.AddField( "p_device_id", GlobalVars.Gaccount_id);
		form.AddField( "p_score", GlobalVars.Guser_score_List[0].p_score);
		form.AddField( "p_gold_medal", GlobalVars.Guser_gold_medal);
		form.AddField( "p_item1_use_cnt", GlobalVars.Guser_score_List[0].p_item1_use_cnt);
		form.AddField( "p_item2_use_cnt", GlobalVars.Guser_score_List[0].p_item2_use_cnt);
		form.AddField( "p_item3_use_cnt", GlobalVars.Guser_score_List[0].p_item3_use_cnt);
		form.AddField( "p_hit", GlobalVars.Guser_score_List[0].p_hit); 
		form.AddField( "p_maxsum", GlobalVars.Guser_score_List[0].p_maxsum); 
		form.AddField( "p_gametime", GlobalVars.Guser_score_List[0].p_gametime);
		form.AddField( "p_game_ver", GlobalVars.Guser_score_List[0].p_game_ver);  
		form.AddField( "p_score_date", GlobalVars.Guser_score_List[0].p_ndate_value);  
		form.AddField( "p_device_type", GlobalVars.Gdevice_type);
		
		//서버와 통신 시작
		GlobalVars.Http_Status = 14;
		GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "rank_reg.php",form,false,true);
	}

    /// <summary>
    /// The list is cleared and the view is redrawn empty before the request, so stale rows never
    /// show while it loads.
    /// </summary>
    public void World_Rank_List_Http(){ //유저의 엔딩 씬이 끝나고 서버에 저장된 랭킹 리스트를 불러오는 처리입니다 -> World탭 -> Rank
		GlobalVars.Gworld_rank_List.Clear();
		Rank_Manager.instance.Initialize();
		WorldRank_Scr.instance.Tap_Rank_Btn_Open();

		//서버와 통신 시작
		GlobalVars.Http_Status = 15;
		GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_rank_list.php",null,false,true);
	}
	
	public void World_Today_List_Http(){ //유저의 엔딩 씬이 끝나고 서버에 저장된 오늘의 랭킹 리스트(전체)를 불러오는 처리입니다 -> World탭 -> Today

		GlobalVars.Gworld_today_List.Clear();
		Today_Manager.instance.Initialize();

		//서버와 통신 시작
		GlobalVars.Http_Status = 16;
		GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_today_list.php",null,false,true);
	}

    /// <summary>
    /// Resets the shared my-rank fields before the request. type_cmd selects the query: 0 is
    /// overall rank (17), 1 is today (18), 2 is most firsts by nickname (21, needs a non-empty fame
    /// sort list), and 3 is top player (22). Any other value sends nothing.
    /// </summary>
    public void World_My_Rank_Http(int type_cmd){ //유저의 엔딩 씬이 끝나고 서버에 저장된 나의 순위를 불러오는 처리입니다
		world_my_rank_p_rank 	      = "0"; 
		world_my_rank_p_nick 	      = String.Empty; 
		world_my_rank_p_score 	      = "0"; 
		world_my_rank_p_image_small   = String.Empty; 
		world_my_rank_p_font_type     = "0"; 
		
		WWWForm form = new WWWForm();
		
		if(type_cmd == 0)	{            //나의 랭킹을 확인
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);

			//서버와 통신 시작
			GlobalVars.Http_Status = 17;
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_my_rank.php",form,false,true);  // -> World탭 -> Rank
		}else if(type_cmd == 1)	{     //오늘의 랭킹을 확인
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 18;
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_my_today.php",form,false,true);    // -> World탭 -> Today
		}else if(type_cmd == 2)	{     //최다 1등 확인
			form.AddField( "p_nick", WorldRank_Scr.instance.tmp_fame_sort2_list[0].nick);
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 21;
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_my_fame.php",form,false,true);    // -> World탭 -> 명예의 전당
		}else if(type_cmd == 3)	{     //초고수 1등 확인
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 22;
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_my_best.php",form,false,true);    // -> World탭 -> 명예의 전당
		}
	}


    public void World_Fame_List_Http(){ //유저의 엔딩 씬이 끝나고 서버에 저장된 명예의 전당 리스트를 불러오는 처리입니다  -> World탭 -> 명예의 전당
		GlobalVars.Gworld_fame_List.Clear();
		Fame_Manager.instance.Initialize();
		WorldRank_Scr.instance.Tap_Fame_Btn_Open();

		//서버와 통신 시작
		GlobalVars.Http_Status = 19;
		GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_fame_list.php",null,false,true);
	}


    public void World_Best_List_Http() { //유저의 엔딩 씬이 끝나고 서버에 저장된 초고수 리스트를 불러오는 처리입니다
		GlobalVars.Gworld_best_List.Clear();
		Best_Manager.instance.Initialize();

		//서버와 통신 시작
		GlobalVars.Http_Status = 20;
		GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_best_list.php",null,false,true);
	}

   public void World_Star_List_Http(){ //월드 스타의 리스트 요청

			GlobalVars.Gworld_star_List.Clear();
			Star_Manager.instance.Initialize();
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 23;
			GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_star_list.php",null,false,true);
		}

	
	public void World_Star_Info_Http() { //월드 탭 스타탭 -> 업로드/불러오기 에서 별풍선의 정보를 요청합니다

			world_my_star   = "0";
			world_my_star5  = "0";
			world_my_star25 = "0";
			
			WWWForm form = new WWWForm();
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);

			//서버와 통신 시작
			GlobalVars.Http_Status = 24;
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_star_info.php",form,false,true);
		}

   /// <summary>
   /// The three string counts are sent as they are. Star_Save_Load_Chk chooses the save or load
   /// page, and the success handler reads the same flag, so it must not change until the reply
   /// arrives.
   /// </summary>
   public void World_Star_Save_Load_Http(String temp_str1,String temp_str2,String temp_str3) { //월드 탭 스타탭 -> 업로드/불러오기 에서 별풍선의 정보를 요청합니다

			world_input_star    = "0";
			world_input_star5   = "0";
			world_input_star25  = "0";
			
			world_star_save_load   = "0";
			world_star_save_load5  = "0";
			world_star_save_load25 = "0";

			WWWForm form = new WWWForm();
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			form.AddField( "p_star",   temp_str1);
			form.AddField( "p_star5",  temp_str2);
			form.AddField( "p_star25", temp_str3);
			
			//서버와 통신 시작 별풍선의 값의 따른 처리입니다
			GlobalVars.Http_Status = 25;
			
			if(!WorldRank_Scr.instance.Star_Save_Load_Chk)	{
				GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_star_save.php",form,false,true);
			} else {
				GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_star_load.php",form,false,true);
			}
		}

    public void World_Report_Reg_Http(String temp_str1,String temp_str2) //월드 탭 기타 -> 사용불량 유저 제보하기 입니다.
		{
			WWWForm form = new WWWForm();
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			form.AddField("p_report_nick", temp_str1);
			form.AddField("p_contents", temp_str2);

			//서버와 통신 시작
			GlobalVars.Http_Status = 26;	
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_report_reg.php",form,false,true);
		}

    public void World_Question_Reg_Http(String temp_str) { //월드 탭 기타 -> 문의하기 입니다.
			WWWForm form = new WWWForm();
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			form.AddField("p_contents", temp_str);
			//서버와 통신 시작
			GlobalVars.Http_Status = 27;	
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "world_question_reg.php",form,false,true);
		}

   public void World_Help_Http() //월드 탭 기타에서 도움말 요청합니다
{
			GlobalVars.Gworld_adv_List.Clear();
			Help_Manager.instance.Initialize();
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 28;
			GameMgr.instance.GetHttpRequest_Data(0, GlobalVars.Gweburl + "world_adv_list.php",null,false,true);
		}


    public void User_Item1_Restore_Http(){ //별풍선 50개 복구의 함수 처리입니다

			// Cleared so that only the restore reply's font type decides the result.
			p_font_type = String.Empty;
			
			WWWForm form = new WWWForm();
			form.AddField( "p_device_id", GlobalVars.Gaccount_id);
			
			//서버와 통신 시작
			GlobalVars.Http_Status = 50;
			// The last argument is false here and for the nickname update, unlike the ranking
			// requests.
			GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_item1_restore.php",form,false,false);
		}

    public void User_Nick_Update_Http(string temp_nickname){ //이름 바꾸기 완료의 함수 처리입니다

		user_nick_before = String.Empty;
		user_nick_after  = String.Empty;
		
		WWWForm form = new WWWForm();
		form.AddField( "p_device_id", GlobalVars.Gaccount_id);
		form.AddField("p_nick", temp_nickname);
		
		//서버와 통신 시작
		GlobalVars.Http_Status = 55;
		GameMgr.instance.GetHttpRequest_Data(1, GlobalVars.Gweburl + "user_nick_update.php",form,false,false);
	}


    /// <summary>
    /// Clears only the login reply fields. The my-rank and balloon fields have their own resets.
    /// </summary>
    private void Init_World_Rank_Value(){ //월드 랭크의 정보를 초기화 한다
		p_device_id   = String.Empty;
		p_nick        = String.Empty;
		p_best_score  = String.Empty;
		p_best_date   = String.Empty;
		p_image       = String.Empty;
		p_image_small = String.Empty;
		p_font_type   = String.Empty;
		p_game_type   = String.Empty;
		p_device_type = String.Empty;
		p_hack_user   = String.Empty;
		p_scoredate   = String.Empty;
		p_news        = String.Empty;
		p_news_size   = String.Empty;
		p_ver         = String.Empty;
		p_store_url   = String.Empty;
	}


    /// <summary>
    /// Clears the texture first so an old photo never stays while the download runs. With no small
    /// image it shows the placeholder.
    /// </summary>
    public void Profile_Image_Load()  //유저의 프로필 이미지를 로드하는 함수 입니다
	{
		var temp_img_url = p_image_small;

		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Pic_Btn").
		Find("background").GetComponent<UITexture>().mainTexture = null;   //유저의 프로필 이미지를 초기화 시킨다

		if (temp_img_url != String.Empty && temp_img_url != null)   //서버에서 받아온 프로필 이미지 정보가 있으면 처리
		{
			// 3577 is passed as a tag and checked again in the callback. A texture only takes
			// effect when the tag matches and the texture is not null.
			StartCoroutine(GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url+ temp_img_url, 3577, Profile_Picture_Show)); //프로필 이미지에 대한 정보를 파일을 다운받아 출력시킨다.
		} else {    //서버에서 받아온 프로필 이미지 정보가 없으면 처리
			Profile_Picture_Del();

		}

	}
	
	public void Profile_Picture_Show (Texture2D texture,int index_num) {

		if (texture != null && index_num == 3577) {

			PrefabRoot.transform.
			Find("World_Rank").
			Find("Rank_Center").
			Find("Profile_Pic_Btn").
			Find("background").GetComponent<UITexture>().mainTexture = texture;
			
		}
	}

	public void Profile_Picture_Del () {
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Center").
		Find("Profile_Pic_Btn").
		Find("background").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_center_pic", typeof(Texture2D)) as Texture; //유저의 프로필 이미지가 없으면 우선적으로 no이미지를 보여준다
	}

	/// <summary>
	/// Same pattern as the profile picture, but for the rank popup, with a separate placeholder
	/// image.
	/// </summary>
	public void My_Rank_Image_Load()  //나의 순위에 대한 이미지를 로드한다
	{
		var temp_img_url = world_my_rank_p_image_small;
		
		PrefabRoot.transform.
		Find("World_Rank").
		Find("Rank_Popup1").
		Find("image_texture").GetComponent<UITexture>().mainTexture = null;
		
		if (temp_img_url != String.Empty && temp_img_url != null)
		{
			StartCoroutine(GameMgr.instance.Load_GetTexture(GlobalVars.Gweburl_upload_url+ temp_img_url, 3577, My_Rank_LoadImage));
		} else {
			PrefabRoot.transform.
			Find("World_Rank").
			Find("Rank_Popup1").
			Find("image_texture").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_pic1", typeof(Texture2D)) as Texture;

		}
	}
	
	public void My_Rank_LoadImage (Texture2D texture,int index_num) {
		
		if (texture != null && index_num == 3577) {
			PrefabRoot.transform.
			Find("World_Rank").
			Find("Rank_Popup1").
			Find("image_texture").GetComponent<UITexture>().mainTexture = texture;
		}
	}
	
	/// <summary>
	/// Opens the store URL from the login reply. It stays empty if the device type was not 0 or 1
	/// or the key was missing.
	/// </summary>
	public void Rank_Center_Update_Run(){   //다운로드 링크를 처리하는 스토어의 앱 URL입니다.
		Application.OpenURL(p_store_url);
	}
}
