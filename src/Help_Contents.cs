/*
 * Fills one help-list row with the title of a Gworld_adv_List entry. When the row's button is
 * accepted, it calls the listener's Help_On_Accept by reflection with the stored row index. The
 * drag and press handlers toggle the row's UIButton so that scrolling doesn't also trigger it.
 */
using UnityEngine;
using System.Reflection;

public class Help_Contents : GeneralContents {
	public GameObject Help_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		// parms[0] is the boxed int row index from Help_Manager and is used directly as the list
		// index.
		if (parms.Length > 0)
		{
			Help_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = string.Empty;
			Help_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = GlobalVars.Gworld_adv_List[(int)parms [0]].p_title;
		}
	}

	/// <summary>
	/// Handle the drag event here
	/// </summary>
	void OnDrag (Vector2 delta)
	{
		// Disabling the button while dragging keeps the drag from counting as a press; OnPress
		// turns it back on when the touch is released.
		Help_Prefeb.GetComponent<UIButton>().enabled = false;

		return;
	}

	/// <summary>
	/// Handle the press event here
	/// </summary>
	void OnPress (bool isDown)
	{
		if (isDown == false)
		{
			Help_Prefeb.GetComponent<UIButton>().enabled = true;
		}

		return;
	}

	public void PressButton_Accept()
	{
		// Looks up Help_On_Accept by name on the listener, private methods included, and ignores
		// the press if it is missing. Exceptions thrown inside the invoked method arrive wrapped
		// in TargetInvocationException, which these handlers don't catch.
		System.Type t = m_Listener.GetType();
		MethodInfo func = t.GetMethod("Help_On_Accept", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (func == null)
		{ return; }

		try
		{
			func.Invoke(m_Listener, new object[] {m_GridIndex});
		}
		catch (System.Reflection.TargetException)
		{
			Debug.Log("TargetException");
		}
		catch (System.ArgumentException)
		{
			Debug.Log("ArgumentException");
		}
		catch (System.Reflection.TargetParameterCountException)
		{
			Debug.Log("TargetParameterCountException");
		}
	}
}
