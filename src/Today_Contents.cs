/*
 * Fills one row of today's ranking as a single color-tagged label, or shows the own-rank button
 * for the extra row past the data. Accepting the row calls back into the listener's
 * Today_On_Accept by reflection.
 */
using UnityEngine;
using System.Reflection;

public class Today_Contents : GeneralContents {
	public GameObject Today_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0)
		{
			Today_Prefeb.transform.Find ("Label").GetComponent<UILabel>().text = string.Empty;
			Today_Prefeb.transform.Find ("My_Today_Btn").gameObject.SetActive(false);

			// An index at or past the list length is the extra row Today_Manager adds when there
			// are 100 or more entries.
			if((int)parms[0] >= GlobalVars.Gworld_today_List.Count){
				Today_Prefeb.transform.Find ("My_Today_Btn").gameObject.SetActive(true);
			}else{
				// A null font type is written back as "0" into the global entry.
				if(GlobalVars.Gworld_today_List[(int)parms[0]].p_font_type == null){
					GlobalVars.Gworld_today_List[(int)parms[0]].p_font_type = "0";
				}

				if(int.Parse(GlobalVars.Gworld_today_List[(int)parms[0]].p_font_type) > 0){
					// One label holds rank, score and nickname; a positive font type wraps just
					// the nickname in [985ae3] inside the black text. For row 0 with score 50 that
					// reads [000000]1위   50   [ [-][985ae3]nick[-][000000] ][-].
					Today_Prefeb.transform.Find ("Label").GetComponent<UILabel>().text = "[000000]"+((int)parms[0]+1).ToString() + "위   " + GlobalVars.Gworld_today_List[(int)parms[0]].p_score + "   [ [-][985ae3]" + GlobalVars.Gworld_today_List[(int)parms[0]].p_nick + "[-][000000] ]" + "[-]";
				}else{
					Today_Prefeb.transform.Find ("Label").GetComponent<UILabel>().text = "[000000]"+((int)parms[0]+1).ToString() + "위   " + GlobalVars.Gworld_today_List[(int)parms[0]].p_score + "   [ " + GlobalVars.Gworld_today_List[(int)parms[0]].p_nick + " ]" + "[-]";
				}				
			}
		}
	}

	public void MyRank_Today_Btn_Open()
	{
		// Own-rank request with 1, where Rank_Contents uses 0.
		GameHttpResult_Scr.instance.World_My_Rank_Http (1);
	}

	public void PressButton_Accept()
	{
		System.Type t = m_Listener.GetType();
		MethodInfo func = t.GetMethod("Today_On_Accept", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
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
