using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the best players of all time, one row per entry of Gworld_best_List.
/// </summary>
public class Best_Manager : MonoBehaviour {
	public Best_UIDraggable Best_UIDraggable;

	private List<object[]> m_ListContentsData = new List<object[]>();

	static Best_Manager s_Instance = null;

	public static Best_Manager instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType( typeof( Best_Manager ) ) as Best_Manager;

				if (s_Instance == null)
				{
					GameObject obj = new GameObject( "Best_Manager" );
					s_Instance = obj.AddComponent( typeof( Best_Manager ) ) as Best_Manager;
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

		// At 100 or more entries one extra row is added for the My Best button.
		int count = GlobalVars.Gworld_best_List.Count >= 100 ? GlobalVars.Gworld_best_List.Count + 1 : GlobalVars.Gworld_best_List.Count;
		for (int i = 0; i < count; i++) {
			m_ListContentsData.Add (new object[]{ i });
		}

		this.Best_UIDraggable.Initialize(m_ListContentsData.Count, new Best_UIDraggable.delegateSetContents(this.SetupContents), 0);
	}

	private void SetupContents(Best_UIDraggable.GridContents contents, int index) {
		if (index < 0 || m_ListContentsData.Count <= index)
		{ return; }

		contents.index = index;
		contents.obj.GetComponent<GeneralContents>().Initialize(this, index, m_ListContentsData[index]);
	}
}
