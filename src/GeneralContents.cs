using UnityEngine;

/// <summary>
/// A list row. Every manager hands each row its listener, its grid index and its object[] of
/// parameters (parms[0] is the index into the manager's list).
/// </summary>
public abstract class GeneralContents : MonoBehaviour {
	public abstract void Initialize(MonoBehaviour listener, int gridIndex, object[] parms);
}
