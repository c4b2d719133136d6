/*
 * Builds the rows of a scrolling fame list and, when a row is accepted, formats up to five
 * placings from one month's fame record into color-tagged label strings for a popup. Initialize
 * fills m_ListContentsData with boxed row indices and hands the row count and SetupContents to
 * Fame_UIDraggable. SetupContents passes each row's boxed index to that row's GeneralContents,
 * with this manager as listener. Fame_On_Accept fills the shared temp_str fields and opens the
 * WorldRank_Scr popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fame_Manager : MonoBehaviour {
	public Fame_UIDraggable Fame_UIDraggable;
	public int m_List_Btn_Start_Cnt;

	/// <summary>
	/// Each entry is a one-element object[] holding a boxed int row index; readers unbox it with
	/// (int), so it must stay an int.
	/// </summary>
	private List<object[]> m_ListContentsData = new List<object[]>();

	/// <summary>
	/// Cleared in OnApplicationQuit so the getter won't hand back a destroyed component.
	/// </summary>
	static Fame_Manager s_Instance = null;

	protected string temp_str1 = string.Empty;
	protected string temp_str2 = string.Empty;
	protected string temp_str3 = string.Empty;
	protected string temp_str4 = string.Empty;
	protected string temp_str5 = string.Empty;

	/// <summary>
	/// Uses the Fame_Manager already in the scene if there is one, otherwise adds a new one on a
	/// fresh GameObject; Initialize needs Fame_UIDraggable assigned, which a manager created this
	/// way does not have.
	/// </summary>
	public static Fame_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Fame_Manager ) ) as Fame_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Fame_Manager" );
					s_Instance = obj.AddComponent( typeof( Fame_Manager ) ) as Fame_Manager;
				}
			}

			return s_Instance;
		}
	}

	private void OnApplicationQuit() {
		s_Instance = null;
	}

	public void Initialize()
	{
		// Threshold at and above which one extra row is appended after the data entries.
		m_List_Btn_Start_Cnt = 8;

		m_ListContentsData.Clear ();

		// When the fame flag is set, exactly one row (index 0) is listed whatever the list holds.
		if (GameHttpResult_Scr.instance.http_fame_null_chk == true) {
			for (int i = 0; i < 1; i++) {
				m_ListContentsData.Add (new object[]{ i });
			}
		} else {
			// With 8 or more entries the list gets Count+1 rows, e.g. 10 entries give indices
			// 0..10; with fewer, e.g. 5, it gets exactly 5 rows.
			if (GlobalVars.Gworld_fame_List.Count >= m_List_Btn_Start_Cnt) {
				for (int i = 0; i < GlobalVars.Gworld_fame_List.Count + 1; i++) {
					m_ListContentsData.Add (new object[]{ i });
				}
			} else {
				for (int i = 0; i < GlobalVars.Gworld_fame_List.Count; i++) {
					m_ListContentsData.Add (new object[]{ i });
				}
			}
		}

		// SetupContents is the callback the draggable is given for filling a row by index.
		this.Fame_UIDraggable.Initialize(m_ListContentsData.Count, new Fame_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Fame_UIDraggable.GridContents contents, int index) {
		// Out-of-range indices leave the row untouched.
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}

	/// <summary>
	/// Not called directly in this class; the other managers' matching *_On_Accept methods are
	/// found by name through reflection, so keep this name and its single int parameter.
	/// </summary>
	void Fame_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		// Popup text is built only when the fame flag is clear; otherwise accepting a row does
		// nothing.
		if (GameHttpResult_Scr.instance.http_fame_null_chk == false) {

			// All five placings follow the same three cases: a null font, or one that parses to 0
			// or less, gives an all-black line, while a positive value closes the black tag and
			// wraps the nickname in [985ae3] (RGB 152,90,227, the purple the other lists use).
			// Font "1" yields [000000]1위 [-][985ae3]nick[-][000000]님 score점[-]. A non-numeric font
			// string makes int.Parse throw FormatException.
			if(GlobalVars.Gworld_fame_List[index].p_first_font == null){
				temp_str1 = "[000000]"+"1위 " + GlobalVars.Gworld_fame_List [index].p_first_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_first_score + "점" + "[-]";
			}else if(int.Parse(GlobalVars.Gworld_fame_List[index].p_first_font) > 0){
				temp_str1 = "[000000]"+"1위 [-][985ae3]" + GlobalVars.Gworld_fame_List [index].p_first_nick + "[-][000000]님 " + GlobalVars.Gworld_fame_List [index].p_first_score + "점" + "[-]";
			}else{
				temp_str1 = "[000000]"+"1위 " + GlobalVars.Gworld_fame_List [index].p_first_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_first_score + "점" + "[-]";
			}

			if(GlobalVars.Gworld_fame_List[index].p_second_font == null){
				temp_str2 = "[000000]"+"2위 " + GlobalVars.Gworld_fame_List [index].p_second_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_second_score + "점" + "[-]";
			}else if(int.Parse(GlobalVars.Gworld_fame_List[index].p_second_font) > 0){
				temp_str2 = "[000000]"+"2위 [-][985ae3]" + GlobalVars.Gworld_fame_List [index].p_second_nick + "[-][000000]님 " + GlobalVars.Gworld_fame_List [index].p_second_score + "점" + "[-]";
			}else{
				temp_str2 = "[000000]"+"2위 " + GlobalVars.Gworld_fame_List [index].p_second_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_second_score + "점" + "[-]";
			}

			if(GlobalVars.Gworld_fame_List[index].p_third_font == null){
				temp_str3 = "[000000]"+"3위 " + GlobalVars.Gworld_fame_List [index].p_third_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_third_score + "점" + "[-]";
			}else if(int.Parse(GlobalVars.Gworld_fame_List[index].p_third_font) > 0){
				temp_str3 = "[000000]"+"3위 [-][985ae3]" + GlobalVars.Gworld_fame_List [index].p_third_nick + "[-][000000]님 " + GlobalVars.Gworld_fame_List [index].p_third_score + "점" + "[-]";
			}else{
				temp_str3 = "[000000]"+"3위 " + GlobalVars.Gworld_fame_List [index].p_third_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_third_score + "점" + "[-]";
			}

			if(GlobalVars.Gworld_fame_List[index].p_fourth_font == null){
				temp_str4 = "[000000]"+"4위 " + GlobalVars.Gworld_fame_List [index].p_fourth_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_fourth_score + "점" + "[-]";
			}else if(int.Parse(GlobalVars.Gworld_fame_List[index].p_fourth_font) > 0){
				temp_str4 = "[000000]"+"4위 [-][985ae3]" + GlobalVars.Gworld_fame_List [index].p_fourth_nick + "[-][000000]님 " + GlobalVars.Gworld_fame_List [index].p_fourth_score + "점" + "[-]";
			}else{
				temp_str4 = "[000000]"+"4위 " + GlobalVars.Gworld_fame_List [index].p_fourth_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_fourth_score + "점" + "[-]";
			}

			if(GlobalVars.Gworld_fame_List[index].p_fifth_font == null){
				temp_str5 = "[000000]"+"5위 " + GlobalVars.Gworld_fame_List [index].p_fifth_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_fifth_score + "점" + "[-]";
			}else if(int.Parse(GlobalVars.Gworld_fame_List[index].p_fifth_font) > 0){
				temp_str5 = "[000000]"+"5위 [-][985ae3]" + GlobalVars.Gworld_fame_List [index].p_fifth_nick + "[-][000000]님 " + GlobalVars.Gworld_fame_List [index].p_fifth_score + "점" + "[-]";
			}else{
				temp_str5 = "[000000]"+"5위 " + GlobalVars.Gworld_fame_List [index].p_fifth_nick + "님 " + GlobalVars.Gworld_fame_List [index].p_fifth_score + "점" + "[-]";
			}

			// The heading joins the record's p_year and p_month. The five strings go in place
			// order 1 to 5 and stay in the fields until the next accept overwrites them.
			WorldRank_Scr.instance.Rank_Popup1_Open (false, GlobalVars.Gworld_fame_List [index].p_year + "년 " + GlobalVars.Gworld_fame_List [index].p_month + "월 Top5", temp_str1, temp_str2, temp_str3, temp_str4, temp_str5);
		}
	}
}
