using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A scrolling list: one row per entry, instantiated from the row prefab under this object.
/// Rank_, Today_, Fame_, Best_, Star_ and Help_UIDraggable are its named lists.
/// </summary>
public class General_UIDraggable : MonoBehaviour {
	public GameObject Contents_Prefeb;

	public class GridContents {
		public int index;
		public GameObject obj;
	}

	public delegate void delegateSetContents(GridContents contents, int index);

	private List<GridContents> m_GridContents = new List<GridContents>();

	/// <summary>
	/// Replaces the old rows with one row for each index from firstIndex up to count, handing each
	/// new row to setContents.
	/// </summary>
	public void Initialize(int count, delegateSetContents setContents, int firstIndex)
	{
		for (int i = 0; i < m_GridContents.Count; i++)
		{
			Destroy(m_GridContents[i].obj);
		}
		m_GridContents.Clear();

		for (int i = firstIndex; i < count; i++)
		{
			GridContents contents = new GridContents();
			contents.obj = Instantiate(Contents_Prefeb) as GameObject;
			contents.obj.transform.parent = transform;
			m_GridContents.Add(contents);

			setContents(contents, i);
		}
	}
}
