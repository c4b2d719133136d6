/*
 * Turns Gworld_star_List into one scrolling row per entry and binds each row's GeneralContents to
 * this manager through SetupContents. Initialize should run after the star list is filled, because
 * the count passed to Star_UIDraggable is fixed at that point. Star_On_Accept is the name
 * Star_Contents looks up by reflection.
 */
using UnityEngine;
using System.Collections.Generic;

public class Star_Manager : MonoBehaviour {
	public Star_UIDraggable Star_UIDraggable;

	private List<object[]> m_ListContentsData = new List<object[]>();

	static Star_Manager s_Instance = null;

	public static Star_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Star_Manager ) ) as Star_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Star_Manager" );
					s_Instance = obj.AddComponent( typeof( Star_Manager ) ) as Star_Manager;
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

		// No extra row is added, whatever the list size, so Star_Contents can index the list
		// directly.
		for (int i = 0; i < GlobalVars.Gworld_star_List.Count; i++)
		{
			m_ListContentsData.Add(new object[] {i});
		}

		this.Star_UIDraggable.Initialize(m_ListContentsData.Count, new Star_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Star_UIDraggable.GridContents contents, int index) {
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}

	/// <summary>
	/// Private and reached only by reflection from Star_Contents, so keep its name and int
	/// parameter; it only checks the index range.
	/// </summary>
	void Star_On_Accept(int index)
	{
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }
	}
}
