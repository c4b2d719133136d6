/*
 * Lists every Gworld_adv_List entry as one scrolling row and opens the help popup for an accepted
 * row. Initialize builds one boxed index per entry and hands the count and SetupContents to
 * Help_UIDraggable. SetupContents binds each row's GeneralContents to this manager, and
 * Help_Contents later calls Help_On_Accept back by reflection.
 */
using UnityEngine;
using System.Collections.Generic;

public class Help_Manager : MonoBehaviour {
	public Help_UIDraggable Help_UIDraggable;

	private List<object[]> m_ListContentsData = new List<object[]>();

	static Help_Manager s_Instance = null;

	/// <summary>
	/// Uses the scene's Help_Manager if one exists, otherwise adds a new one on a fresh GameObject.
	/// </summary>
	public static Help_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Help_Manager ) ) as Help_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Help_Manager" );
					s_Instance = obj.AddComponent( typeof( Help_Manager ) ) as Help_Manager;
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

		// No extra row here: 12 entries give indices 0..11.
		for (int i = 0; i < GlobalVars.Gworld_adv_List.Count; i++) {
			m_ListContentsData.Add (new object[]{i});
		}

		this.Help_UIDraggable.Initialize(m_ListContentsData.Count, new Help_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Help_UIDraggable.GridContents contents, int index) {
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}

	/// <summary>
	/// Private, but Help_Contents reaches it through a name lookup, so keep the name and int
	/// parameter. It shows the entry's title and body in the popup.
	/// </summary>
	void Help_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		WorldRank_Scr.instance.Rank_Help_Popup_Open (GlobalVars.Gworld_adv_List [index].p_title, GlobalVars.Gworld_adv_List [index].p_contents);
	}
}
