/*
 * Builds the rows of today's ranking from Gworld_today_List with the same layout as Rank_Manager:
 * one boxed index per entry, plus an own-rank row at 100 or more entries. SetupContents hands each
 * row to its GeneralContents with this manager as listener. Today_Contents calls Today_On_Accept
 * back by reflection.
 */
using UnityEngine;
using System.Collections.Generic;

public class Today_Manager : MonoBehaviour {
	public Today_UIDraggable Today_UIDraggable;

	private List<object[]> m_ListContentsData = new List<object[]>();

	static Today_Manager s_Instance = null;

	public static Today_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Today_Manager ) ) as Today_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Today_Manager" );
					s_Instance = obj.AddComponent( typeof( Today_Manager ) ) as Today_Manager;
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
		m_ListContentsData.Clear ();

		// 100 entries yield 101 rows (0..100), the last being the own-rank button; 40 entries
		// yield 40 rows.
		if (GlobalVars.Gworld_today_List.Count >= 100) {
			for (int i = 0; i < GlobalVars.Gworld_today_List.Count + 1; i++) {
				m_ListContentsData.Add (new object[]{ i });
			}
		} else {
			for (int i = 0; i < GlobalVars.Gworld_today_List.Count; i++) {
				m_ListContentsData.Add (new object[]{ i });
			}
		}

		this.Today_UIDraggable.Initialize(m_ListContentsData.Count, new Today_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Today_UIDraggable.GridContents contents, int index) {
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}

	/// <summary>
	/// Reached by name from Today_Contents; it keeps only the range check.
	/// </summary>
	void Today_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }
	}
}
