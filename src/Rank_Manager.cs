/*
 * Builds the world-rank rows from Gworld_rank_List and binds each row's GeneralContents to this
 * manager. Initialize must run after the rank list is filled, because the row count passed to
 * Rank_UIDraggable is fixed at that point, with SetupContents as the fill callback. Rank_Contents
 * calls Rank_On_Accept back by reflection.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rank_Manager : MonoBehaviour {
	public Rank_UIDraggable Rank_UIDraggable;

	/// <summary>
	/// Public, unlike the other managers' row lists; its entries are boxed int indices.
	/// </summary>
	public List<object[]> m_ListContentsData = new List<object[]>();

	static Rank_Manager s_Instance = null;

	public static Rank_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Rank_Manager ) ) as Rank_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Rank_Manager" );
					s_Instance = obj.AddComponent( typeof( Rank_Manager ) ) as Rank_Manager;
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

		// At 100 or more entries one extra row is added for the own-rank button: 100 entries give
		// rows 0..100, while 99 give rows 0..98.
		if (GlobalVars.Gworld_rank_List.Count >= 100) {
			for (int i = 0; i < GlobalVars.Gworld_rank_List.Count + 1; i++) {
				m_ListContentsData.Add (new object[]{ i });
			}
		} else {
			for (int i = 0; i < GlobalVars.Gworld_rank_List.Count; i++) {
				m_ListContentsData.Add (new object[]{ i });
			}
		}

		this.Rank_UIDraggable.Initialize(m_ListContentsData.Count, new Rank_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Rank_UIDraggable.GridContents contents, int index) {
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}

	/// <summary>
	/// Reached by name through reflection from Rank_Contents; it only checks the index range.
	/// </summary>
	void Rank_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }
	}
}
