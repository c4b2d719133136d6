/*
 * Drives the ranking screen's panels: the monthly and today rankings, the hall of fame and best
 * list, the star balloon save/load popup, the report, question and help popups, and a community
 * area. Most methods reach their UI by looking up named children under PrefabRank with
 * transform.Find, switch them with SetActive or BoxCollider2D.enabled, and pass data requests to
 * GameHttpResult_Scr, reading the lists that GlobalVars holds. Most panel and popup open methods
 * register a number with GameMgr.System_Backkey_insert, and the matching close method calls
 * System_Backkey_delete, so opens and closes are meant to come in pairs. MyRank_Fame_Sort_List
 * reduces the fame list to one row per nickname before it requests the player's own rank.
 * Star_Save_Load_Chk, set by the save or load button, decides which balloon count the star popup
 * methods check against.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JsonFx.Json;

public class WorldRank_Scr : MonoBehaviour {

	/// <summary>
	/// Root of the ranking UI. Each lookup below searches its children by exact name, so if a child
	/// is renamed or removed, Find returns null and the chained GetComponent or SetActive call
	/// throws NullReferenceException.
	/// </summary>
	public GameObject PrefabRank;
	/// <summary>
	/// Holds one entry per fame-list row, with that row's first-place nickname and parsed score.
	/// MyRank_Fame_Sort_List rebuilds it from scratch each time it runs.
	/// </summary>
	public List<fame_list_sort1_entry> tmp_fame_sort1_list = new List<fame_list_sort1_entry>();
	/// <summary>
	/// Result of MyRank_Fame_Sort_List: one entry per distinct nickname, with the number of fame
	/// rows it appeared in and its best score, ordered from most rows to fewest. It stays filled
	/// after the method returns.
	/// </summary>
	public List<fame_list_sort2_entry> tmp_fame_sort2_list = new List<fame_list_sort2_entry>();

	/// <summary>
	/// false selects the locally held balloon count (GlobalVars.Guser_star_balloon) as the limit,
	/// and true selects the server count (world_my_star). Star_Save_Btn_Open and Star_Load_Btn_Open
	/// set it, and Star_Save_Load_Change and Star_Save_Load_Confirm read it.
	/// </summary>
	public bool Star_Save_Load_Chk;

	private static WorldRank_Scr s_Instance = null;

	/// <summary>
	/// Lazy lookup. It returns the cached component; failing that, the first WorldRank_Scr found
	/// among loaded objects; failing that, a new GameObject with the component added. A newly
	/// created instance starts with PrefabRank unassigned.
	/// </summary>
	public static WorldRank_Scr instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof (WorldRank_Scr)) as WorldRank_Scr;
			}
			
			if (s_Instance == null)
			{
				GameObject obj = new GameObject("WorldRank_Scr");
				s_Instance = obj.AddComponent(typeof(WorldRank_Scr)) as WorldRank_Scr;
			}
			return s_Instance;
		}
	}
	
	/// <summary>
	/// Drops the cached reference when the application quits, so a later access to instance
	/// searches for the component again or creates a new one.
	/// </summary>
	void OnApplicationQuit()
	{
		s_Instance = null;
	}

	//프로필 사진 변경
	public void Profile_Picture_Open()
	{
		// GameMgr owns the picture selection popup; this method and Profile_Picture_Close only
		// forward to it.
		GameMgr.instance.Popup_Pic_Choice_Open();
	}

	public void Profile_Picture_Close()
	{
		GameMgr.instance.Popup_Pic_Choice_Close();
	}

	//전체 랭킹 불러오기
	public void WorldRanking_Btn_Open()
	{
		//뒤로가기팝 우선순위 삽입
		GameMgr.instance.System_Backkey_insert(11);
		
		// Hides the ranking hub and shows the monthly panel; WorldRanking_Btn_Close reverses both
		// steps.
		PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").gameObject.SetActive(true);

        // Cleared on every open. Tap_Today_Btn_Open requests the today list only while this flag
        // is false, so after each open the today tab asks the server at least once.
        GameHttpResult_Scr.instance.http_today_chk = false;
		// Only the monthly list is requested here; the today list is fetched from its tab when
		// that tab is selected.
		GameHttpResult_Scr.instance.World_Rank_List_Http();
	}

	public void WorldRanking_Btn_Close()
	{
		//뒤로가기팝 우선순위 삭제
		GameMgr.instance.System_Backkey_delete();
		
		PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").gameObject.SetActive(false);
	}

	public void Tap_Rank_Btn_Open()
	{
		// Selects the monthly tab. Its own collider is disabled so the active tab cannot be
		// pressed again, and the today tab's collider is enabled. background1 and label1 mark the
		// active tab, while background2 and label2 mark the inactive one.
		PrefabRank.transform.Find("Rank_Month").Find("Rank_Scr_Mgr").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Today_Scr_Mgr").gameObject.SetActive(false);

		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("background1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("background2").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("label2").gameObject.SetActive(false);

		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("background1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("background2").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("label2").gameObject.SetActive(true);
		
		// The title shows the nickname at index 0, after the "1위" prefix. When the list is empty,
		// the title is blanked instead of reading index 0.
		if(GlobalVars.Gworld_rank_List.Count > 0)
		{
			PrefabRank.transform.Find("Rank_Month").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_rank_List[0].p_nick;
		}
		else
		{
			PrefabRank.transform.Find("Rank_Month").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "";
		}
	}
	
	public void Tap_Today_Btn_Open()
	{
		// Mirror of Tap_Rank_Btn_Open with the two tabs' states swapped; the title then shows the
		// leader of the today list.
		PrefabRank.transform.Find("Rank_Month").Find("Rank_Scr_Mgr").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Today_Scr_Mgr").gameObject.SetActive(true);

		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("background1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("background2").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Rank_Btn").Find("label2").gameObject.SetActive(true);
		
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("background1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("background2").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Month").Find("Tap_Btn").Find("Tap_Today_Btn").Find("label2").gameObject.SetActive(false);
		
		if(GlobalVars.Gworld_today_List.Count > 0)
		{
			PrefabRank.transform.Find("Rank_Month").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_today_List[0].p_nick;
		}
		else
		{
			PrefabRank.transform.Find("Rank_Month").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "";
		}

        // When http_today_chk is true, no request is sent and the today list already shown stays
        // in place.
        if (GameHttpResult_Scr.instance.http_today_chk == false)
        {
            GameHttpResult_Scr.instance.World_Today_List_Http();
        }
	}

	//명예의전당 불러오기
	public void WorldFame_Btn_Open()
	{
		//뒤로가기팝 우선순위 삽입
		GameMgr.instance.System_Backkey_insert(12);
		
		PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").gameObject.SetActive(true);

		// Both flags are reset on each open. http_best_list_chk gates the best-list request in
		// Tap_Best_Btn_Open the same way http_today_chk gates the today list.
		GameHttpResult_Scr.instance.http_fame_null_chk = false;
		GameHttpResult_Scr.instance.http_best_list_chk = false;
		GameHttpResult_Scr.instance.World_Fame_List_Http();
	}

	public void WorldFame_Btn_Close()
	{
		//뒤로가기팝 우선순위 삭제
		GameMgr.instance.System_Backkey_delete();
		
		PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").gameObject.SetActive(false);
	}
	
	public void Tap_Fame_Btn_Open()
	{
		PrefabRank.transform.Find("Rank_Fame").Find("Fame_Scr_Mgr").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Best_Scr_Mgr").gameObject.SetActive(false);

		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("background1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("background2").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("label2").gameObject.SetActive(false);

		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("background1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("background2").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("label2").gameObject.SetActive(true);
		
		if(GlobalVars.Gworld_fame_List.Count > 0)
		{
			// Combines the first entry's p_month with "월 1위" and that entry's first-place
			// nickname; for example, p_month "3" and nickname X give "3월 1위   X".
			PrefabRank.transform.Find("Rank_Fame").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = GlobalVars.Gworld_fame_List[0].p_month + "월 1위   " + GlobalVars.Gworld_fame_List[0].p_first_nick;
		}
		else
		{
			PrefabRank.transform.Find("Rank_Fame").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "";
		}
	}
	
	public void Tap_Best_Btn_Open()
	{
		PrefabRank.transform.Find("Rank_Fame").Find("Fame_Scr_Mgr").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Best_Scr_Mgr").gameObject.SetActive(true);

		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("background1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("background2").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Fame_Btn").Find("label2").gameObject.SetActive(true);
		
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("background1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("background2").gameObject.SetActive(false);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Rank_Fame").Find("Tap_Btn").Find("Tap_Best_Btn").Find("label2").gameObject.SetActive(false);
		
		if(GlobalVars.Gworld_best_List.Count > 0)
		{
			PrefabRank.transform.Find("Rank_Fame").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "1위   " + GlobalVars.Gworld_best_List[0].p_nick;
		}
		else
		{
			PrefabRank.transform.Find("Rank_Fame").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "";
		}

		// The best list is requested only while this flag is false; otherwise the list already
		// shown is kept.
		if (GameHttpResult_Scr.instance.http_best_list_chk == false)
		{
			GameHttpResult_Scr.instance.World_Best_List_Http();
		}
	}
	
	//나의 기록
	public void MyRank_Fame_Sort_List()
	{
		// Both lists are cleared first, so a repeated call replaces the previous result instead of
		// appending to it.
		tmp_fame_sort1_list.Clear();
		tmp_fame_sort2_list.Clear();
		
		int tempCount = 0;
		int tempScore = 0;
		bool sameYn = false;
		
		List<fame_list_sort2_entry> tmp_Swap_2_List = new List<fame_list_sort2_entry>();
		
		for(int i = 0;i < GlobalVars.Gworld_fame_List.Count;i++)
		{
			fame_list_sort1_entry Temp_Sort_1_Entry = new fame_list_sort1_entry();
			Temp_Sort_1_Entry.nick = GlobalVars.Gworld_fame_List[i].p_first_nick;
			// int.Parse throws FormatException on a non-numeric score string and OverflowException
			// on a value outside int range. Either one ends the method before any request or
			// popup.
			Temp_Sort_1_Entry.score = int.Parse(GlobalVars.Gworld_fame_List[i].p_first_score);
			Temp_Sort_1_Entry.del = 0;
			
			tmp_fame_sort1_list.Add(Temp_Sort_1_Entry);
		}
		
		//똑같은 유저가 나올 경우를 대비해서 키값을 정한다.
		for(int i = 0;i < tmp_fame_sort1_list.Count;i++)
		{
			// For row i, scans every row with the same nickname. The first match in list order
			// gets del 0 and each later match gets del 1. tempCount counts the matches, row i
			// included, and tempScore ends as the highest score among them.
			tempCount = 0;
			tempScore = tmp_fame_sort1_list[i].score;
			sameYn = false;
			
			for(int j = 0;j < tmp_fame_sort1_list.Count;j++)
			{
				// string.Equals is an ordinal, case-sensitive comparison, so "Abc" and "abc" count
				// as different players. A null nickname at row i throws NullReferenceException.
				if(tmp_fame_sort1_list[i].nick.Equals(tmp_fame_sort1_list[j].nick))
				{
					if(sameYn == false)
					{
						sameYn = true;
						tmp_fame_sort1_list[j].del = 0;
					}
					else
					{
						tmp_fame_sort1_list[j].del = 1;
					}
					
					tempCount++;
					
					//같은 유저일 경우 높은 점수를 넣어 높은 점수를 표시해준다.
					if(tmp_fame_sort1_list[j].score > tempScore)
					{
						tempScore = tmp_fame_sort1_list[j].score;
					}
				}
			}
			
			// Row i copies the del value just assigned, so only the earliest row of each nickname
			// keeps del 0, and that row carries the count and best score. Example: A 100, B 50, A
			// 120 gives A(count 2, score 120, del 0), B(1, 50, del 0), A(2, 120, del 1).
			fame_list_sort2_entry Temp_Sort_2_Entry = new fame_list_sort2_entry();
			Temp_Sort_2_Entry.del = tmp_fame_sort1_list[i].del;
			Temp_Sort_2_Entry.nick = tmp_fame_sort1_list[i].nick;
			Temp_Sort_2_Entry.score = tempScore;
			Temp_Sort_2_Entry.count = tempCount;
			
			tmp_fame_sort2_list.Add(Temp_Sort_2_Entry);
		}
		
		//삭제해야할 행들을 삭제한다.
		tmp_fame_sort2_list.RemoveAll(entry => entry.del == 1);
		
		// After RemoveAll drops the del 1 rows, a bubble sort orders the rows by count, highest
		// first. It swaps only when the next count is strictly larger, so equal counts keep their
		// fame-list order. The example above ends as A(2, 120), B(1, 50).
		for(int i = 0;i < tmp_fame_sort2_list.Count - 1;i++)
		{
			for(int j = 0;j < tmp_fame_sort2_list.Count - 1 - i;j++)
			{
				if(tmp_fame_sort2_list[j].count < tmp_fame_sort2_list[j+1].count)
				{
					// A one-element list holds the left entry while it and its neighbour trade
					// places.
					tmp_Swap_2_List.Clear();
					tmp_Swap_2_List.Add(tmp_fame_sort2_list[j]);
					
					tmp_fame_sort2_list[j] = tmp_fame_sort2_list[j+1];
					tmp_fame_sort2_list[j+1] = tmp_Swap_2_List[0];
				}
			}
		}
		
		// The player's rank is requested with argument 2 only when at least one row remains; an
		// empty fame list shows a no-data message instead.
		if(tmp_fame_sort2_list.Count > 0)
		{
            GameHttpResult_Scr.instance.World_My_Rank_Http(2);
        }  
		else
		{
            GameMgr.instance.Popup1(true, false, false, false, "데이터가 없습니다.");
        }  
	}

    //보물별 불러오기
    public void WorldStar_Btn_Open()
    {
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(13);

        // The star panel title is blanked before the star list request instead of being filled
        // from a list here.
        PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(false);
        PrefabRank.transform.Find("Rank_Star").gameObject.SetActive(true);
        PrefabRank.transform.Find("Rank_Star").Find("Title_Label").Find("label2").GetComponent<UILabel>().text = "";

        GameHttpResult_Scr.instance.World_Star_List_Http();
    }

    public void WorldStar_Btn_Close()
    {
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();

        PrefabRank.transform.Find("Rank_Center").gameObject.SetActive(true);
        PrefabRank.transform.Find("Rank_Star").gameObject.SetActive(false);
    }

    public void Star_Save_Btn_Open()
    {
        // Save and load differ only in this flag; both then request the star info, and the flag
        // later picks the limiting count.
        Star_Save_Load_Chk = false;
        GameHttpResult_Scr.instance.World_Star_Info_Http();
    }

    public void Star_Load_Btn_Open()
    {
        Star_Save_Load_Chk = true;
        GameHttpResult_Scr.instance.World_Star_Info_Http();
    }

    public void Rank_Popup1_Open(bool temp_chk, string title_str, string temp_str1, string temp_str2, string temp_str3, string temp_str4, string temp_str5)
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(30);
        // Init clears the labels of both layouts and hides the image, so text from a previous
        // opening in the other layout does not remain.
        Rank_Popup1_Init();
		
		// false fills the fame layout (title_label1 and five fame labels). true fills the rank
		// layout (title_label2, three rank labels and the image_texture made visible) and asks for
		// the rank image to load.
		if(temp_chk == false)
		{
			PrefabRank.transform.Find("Rank_Popup1").Find("title_label1").GetComponent<UILabel>().text = title_str;
			PrefabRank.transform.Find("Rank_Popup1").Find("fame_label1").GetComponent<UILabel>().text = temp_str1;
			PrefabRank.transform.Find("Rank_Popup1").Find("fame_label2").GetComponent<UILabel>().text = temp_str2;
			PrefabRank.transform.Find("Rank_Popup1").Find("fame_label3").GetComponent<UILabel>().text = temp_str3;
			PrefabRank.transform.Find("Rank_Popup1").Find("fame_label4").GetComponent<UILabel>().text = temp_str4;
			PrefabRank.transform.Find("Rank_Popup1").Find("fame_label5").GetComponent<UILabel>().text = temp_str5;
		}
		else
		{
			PrefabRank.transform.Find("Rank_Popup1").Find("image_texture").gameObject.SetActive(true);
			PrefabRank.transform.Find("Rank_Popup1").Find("title_label2").GetComponent<UILabel>().text = title_str;
			PrefabRank.transform.Find("Rank_Popup1").Find("rank_label1").GetComponent<UILabel>().text = temp_str1;
			PrefabRank.transform.Find("Rank_Popup1").Find("rank_label2").GetComponent<UILabel>().text = temp_str2;
			PrefabRank.transform.Find("Rank_Popup1").Find("rank_label3").GetComponent<UILabel>().text = temp_str3;
            GameHttpResult_Scr.instance.My_Rank_Image_Load();
        }
		
		// The popup is shown only after its contents are set.
		PrefabRank.transform.Find("Rank_Popup1").gameObject.SetActive(true);
	}

	public void Rank_Popup1_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Popup1").gameObject.SetActive(false);
	}

	public void Rank_Popup1_Init()
	{
		PrefabRank.transform.Find("Rank_Popup1").Find("title_label1").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("fame_label1").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("fame_label2").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("fame_label3").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("fame_label4").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("fame_label5").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("title_label2").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("rank_label1").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("rank_label2").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("rank_label3").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Popup1").Find("image_texture").gameObject.SetActive(false);
    }

	public void Rank_Popup2_Open()
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(31);
        PrefabRank.transform.Find("Rank_Popup2").gameObject.SetActive(true);
	}

	public void Rank_Popup2_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Popup2").gameObject.SetActive(false);
	}

	public void Rank_Report_Open()
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(32);
        // Both inputs are cleared on each opening, so text from an earlier report does not carry
        // over.
        PrefabRank.transform.Find("Rank_Report").Find("input1").GetComponent<UIInput>().value = "";
		PrefabRank.transform.Find("Rank_Report").Find("input2").GetComponent<UIInput>().value = "";
		
		PrefabRank.transform.Find("Rank_Report").gameObject.SetActive(true);
	}
	
	public void Rank_Report_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Report").gameObject.SetActive(false);
	}
	
	public void Rank_Report_Confirm()
	{
		string tempNick = PrefabRank.transform.Find("Rank_Report").Find("input1").GetComponent<UIInput>().value;
		string tempContent = PrefabRank.transform.Find("Rank_Report").Find("input2").GetComponent<UIInput>().value;
		
		// Checks run in order and the first failure shows its message: empty nickname, then empty
		// content, then a nickname length outside 2 to 8 inclusive. For example, "A" or a
		// 9-character name is rejected, while a 2-character name with content is sent. Length
		// counts UTF-16 code units.
		if(tempNick == "")
        {
            GameMgr.instance.Popup1(true, false, false, false, "불법유저를 입력해주세요.");
        }
        else if(tempContent == "")
		{
            GameMgr.instance.Popup1(true, false, false, false, "신고내용을 입력해주세요.");
        }
        else if(tempNick.Length < 2 || tempNick.Length > 8)
        {
            GameMgr.instance.Popup1(true, false, false, false, "닉네임을 2~8자 사이로 입력해 주세요.");
        }
        else
        {
            GameHttpResult_Scr.instance.World_Report_Reg_Http(tempNick, tempContent);
        }
	}

	public void Rank_Question_Open()
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(33);
        PrefabRank.transform.Find("Rank_Question").Find("input").GetComponent<UIInput>().value = "";
		PrefabRank.transform.Find("Rank_Question").gameObject.SetActive(true);
	}
	
	public void Rank_Question_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Question").gameObject.SetActive(false);
	}

	public void Rank_Questiont_Confirm()
	{
		string tempContent = PrefabRank.transform.Find("Rank_Question").Find("input").GetComponent<UIInput>().value;
		
		// Only an empty string is rejected; any other text, whitespace included, is sent.
		if(tempContent == "")
        {
            GameMgr.instance.Popup1(true, false, false, false, "내용을 입력해주세요.");
        }
        else
        {
            GameHttpResult_Scr.instance.World_Question_Reg_Http(tempContent);
        }

	}

	public void Rank_Help_Open()
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(34);
        // Shows the help panel, clears the detail popup's labels, then requests the help content.
        // The detail popup itself opens separately through Rank_Help_Popup_Open.
        PrefabRank.transform.Find("Rank_Help").gameObject.SetActive(true);
		Rank_Help_Popup_Init();
		
		GameHttpResult_Scr.instance.World_Help_Http();
	}

	public void Rank_Help_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Help").gameObject.SetActive(false);
	}

	public void Rank_Help_Popup_Open(string temp_str0, string temp_str1)
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(35);
        PrefabRank.transform.Find("Rank_Help_Popup").Find("title_label").GetComponent<UILabel>().text = temp_str0;
		PrefabRank.transform.Find("Rank_Help_Popup").Find("content_label").GetComponent<UILabel>().text = temp_str1;
		PrefabRank.transform.Find("Rank_Help_Popup").gameObject.SetActive(true);
	}

	public void Rank_Help_Popup_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Help_Popup").gameObject.SetActive(false);
		// Labels are cleared after hiding, so the next opening starts blank until new text is
		// passed in.
		Rank_Help_Popup_Init();
	}

	public void Rank_Help_Popup_Init()
	{
		PrefabRank.transform.Find("Rank_Help_Popup").Find("title_label").GetComponent<UILabel>().text = "";
		PrefabRank.transform.Find("Rank_Help_Popup").Find("content_label").GetComponent<UILabel>().text = "";
	}
	
	public void Rank_Popup3_Open(bool temp_chk)
	{
        // gamesave_information runs first, then Hack_Star_Balloon_Chk is consulted. When that
        // check returns true, the popup is not shown and no back-key entry is inserted; instead
        // Hack_Star_Balloon_Init is called and a notice popup appears.
        GameMgr.instance.gamesave_information();
        if (!GameMgr.instance.Hack_Star_Balloon_Chk())
        {
            //뒤로가기팝 우선순위 삽입
            GameMgr.instance.System_Backkey_insert(36);

            // temp_chk changes only the title and button text: false uses the save wording, true
            // uses the take-out wording.
            if (temp_chk == false)
            {
                PrefabRank.transform.Find("Rank_Popup3").Find("title_label").GetComponent<UILabel>().text = "별풍선 저장하기";
                PrefabRank.transform.Find("Rank_Popup3").Find("btn1").Find("label").GetComponent<UILabel>().text = "저장";
            }
            else
            {
                PrefabRank.transform.Find("Rank_Popup3").Find("title_label").GetComponent<UILabel>().text = "별풍선 불러오기";
                PrefabRank.transform.Find("Rank_Popup3").Find("btn1").Find("label").GetComponent<UILabel>().text = "꺼내기";
            }

            // Shows the held count from GlobalVars and the server count world_my_star side by
            // side.
            PrefabRank.transform.Find("Rank_Popup3").Find("rank_label").GetComponent<UILabel>().text = "보유 : " + GlobalVars.Guser_star_balloon + "개   " + "서버 : " + GameHttpResult_Scr.instance.world_my_star + "개";
            PrefabRank.transform.Find("Rank_Popup3").Find("input").GetComponent<UIInput>().value = "";
            // Star_Save_Load_Confirm reads this label's text, not the input value. Because it
            // starts at "0", confirming without entering anything parses to 0 and shows the
            // enter-a-count message.
            PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("label").GetComponent<UILabel>().text = "0";
            PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("text").GetComponent<UILabel>().text = "";
            PrefabRank.transform.Find("Rank_Popup3").gameObject.SetActive(true);
        }
        else
        {
            GameMgr.instance.Hack_Star_Balloon_Init();
            GameMgr.instance.Popup2(true, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다.");
        }
	}

	public void Rank_Popup3_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();
        PrefabRank.transform.Find("Rank_Popup3").gameObject.SetActive(false);
	}

    public void Star_Save_Load_Change()
    {
        string tempValue = PrefabRank.transform.Find("Rank_Popup3").Find("input").GetComponent<UIInput>().value;
        int tempStarNum = 0;

        // The limit is the local held count when the flag is false and the parsed server count
        // when it is true.
        if (Star_Save_Load_Chk == false)
        {
            tempStarNum = GlobalVars.Guser_star_balloon;
        }
        else
        {
            // int.Parse on world_my_star throws when that string is null or not numeric.
            tempStarNum = int.Parse(GameHttpResult_Scr.instance.world_my_star);
        }

        // With no balloons available (a limit below 1), any typed input is erased.
        if (tempStarNum >= 1)
        {
            if (tempValue == "")
            {
                PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("text").GetComponent<UILabel>().text = tempValue;
            }
            else
            {
                // Clamps the typed value to the limit and normalizes it. With a limit of 30,
                // typing "45" becomes "30", "007" becomes "7", and "-5" stays under the limit but
                // is then cleared by the check below. With a larger limit, 1234 shows as "1,234"
                // in the text label. long.Parse throws on text that is not an integer.
                if (long.Parse(tempValue) >= tempStarNum)
                {
                    tempValue = tempStarNum.ToString();
                }

                PrefabRank.transform.Find("Rank_Popup3").Find("input").GetComponent<UIInput>().value = long.Parse(tempValue).ToString();
                PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("text").GetComponent<UILabel>().text = long.Parse(tempValue).ToString("#,##0");

                if (long.Parse(tempValue) <= 0)
                {
                    PrefabRank.transform.Find("Rank_Popup3").Find("input").GetComponent<UIInput>().value = "";
                    PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("text").GetComponent<UILabel>().text = "";
                }
            }
        }
        else
        {
            PrefabRank.transform.Find("Rank_Popup3").Find("input").GetComponent<UIInput>().value = "";
            PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("text").GetComponent<UILabel>().text = "";
        }
    }

    public void Star_Save_Load_Confirm()
    {
        // The amount comes from the input's label child rather than from UIInput.value.
        string tempValue = PrefabRank.transform.Find("Rank_Popup3").Find("input").Find("label").GetComponent<UILabel>().text;
        int tempStarNum = 0;
        int tempValue2 = 0;
        float tempValue3 = 0f, tempValue4 = 0f;

        GameMgr.instance.gamesave_information();
        if (!GameMgr.instance.Hack_Star_Balloon_Chk())
        {
            if (Star_Save_Load_Chk == false)
            {
                tempStarNum = GlobalVars.Guser_star_balloon;
            }
            else
            {
                tempStarNum = int.Parse(GameHttpResult_Scr.instance.world_my_star);
            }

            // Checks run in this order, each with its own message: available count above 0, amount
            // above 0, then amount no greater than the available count.
            if (tempStarNum > 0)
            {
                tempValue2 = int.Parse(tempValue);

                if (tempValue2 > 0)
                {
                    if (tempValue2 <= tempStarNum)
                    {
                        // The request sends the amount together with its half and quarter as
                        // floats converted with ToString. For example, 10 gives "10", "5" and
                        // "2.5", formatted using the current culture.
                        tempValue3 = tempValue2 / 2.0f;
                        tempValue4 = tempValue2 / 4.0f;

                        GameHttpResult_Scr.instance.World_Star_Save_Load_Http(tempValue2.ToString(), tempValue3.ToString(), tempValue4.ToString());
                    }
                    else
                    {
                        GameMgr.instance.Popup1(true, false, false, false, "별풍선 개수를 확인하세요.");
                    }
                }
                else
                {
                    GameMgr.instance.Popup1(true, false, false, false, "별풍선을 입력하세요.");
                }
            }
            else
            {
                GameMgr.instance.Popup1(true, false, false, false, "별풍선이 부족합니다.");
            }
        }
        else
        {
            GameMgr.instance.Hack_Star_Balloon_Init();
            GameMgr.instance.Popup2(true, false, false, false, "정리 완료", "이상한 별풍선을 발견하였습니다.");
        }
    }

    public void World_Commu_List_Btn_Open()
	{
        // The community list button only shows a toast; World_Commu_List_Btn_Close has an empty
        // body.
        GameMain_Scr.instance.ShowToast_Text("준비 중입니다...");
    }

	public void World_Commu_List_Btn_Close()
	{
    }

	public void World_Commu_List_Tab_Open()
	{
		// Selects the list tab: shows the list, hides the write view, disables this tab's collider
		// and enables the other. background and label1 appear only on the active tab.
		PrefabRank.transform.Find("Comu_All_List").Find("List_Scr_Mgr").gameObject.SetActive(true);
		PrefabRank.transform.Find("Comu_All_List").Find("Comu_Write").gameObject.SetActive(false);

		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").GetComponent<BoxCollider2D>().enabled = false;
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = true;

		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("background").gameObject.SetActive(true);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("label2").gameObject.SetActive(false);

		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("background").gameObject.SetActive(false);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("label2").gameObject.SetActive(true);
	}
	
	public void World_Commu_Wirte_Tab_Open()
	{
		// Mirror of World_Commu_List_Tab_Open for the write tab; the title and content inputs are
		// also cleared each time this tab is selected.
		PrefabRank.transform.Find("Comu_All_List").Find("List_Scr_Mgr").gameObject.SetActive(false);
		PrefabRank.transform.Find("Comu_All_List").Find("Comu_Write").gameObject.SetActive(true);
                
        PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").GetComponent<BoxCollider2D>().enabled = true;
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").GetComponent<BoxCollider2D>().enabled = false;
                
        PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("background").gameObject.SetActive(false);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("label1").gameObject.SetActive(false);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_List_Btn").Find("label2").gameObject.SetActive(true);
                
        PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("background").gameObject.SetActive(true);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("label1").gameObject.SetActive(true);
		PrefabRank.transform.Find("Comu_All_List").Find("Tap_My_Btn").Find("label2").gameObject.SetActive(false);
                
        PrefabRank.transform.Find("Comu_All_List").Find("Comu_Write").Find("TitleSub_Input").GetComponent<UIInput>().value = "";
		PrefabRank.transform.Find("Comu_All_List").Find("Comu_Write").Find("Content_Input").GetComponent<UIInput>().value = "";
	}
	
	public void World_Comu_Contents_Btn_Open()
	{
        //뒤로가기팝 우선순위 삽입
        GameMgr.instance.System_Backkey_insert(15);

        // Registered with back-key number 15; World_Comu_Contents_Btn_Close removes that entry and
        // hides the panel again.
        PrefabRank.transform.Find("Comu_Contents").gameObject.SetActive(true);
	}

	public void World_Comu_Contents_Btn_Close()
	{
        //뒤로가기팝 우선순위 삭제
        GameMgr.instance.System_Backkey_delete();

        PrefabRank.transform.Find("Comu_Contents").gameObject.SetActive(false);
	}
}
