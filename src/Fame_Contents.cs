using UnityEngine;
using System.Reflection;

/// <summary>
/// Row for one month of the hall of fame: the month, its first player (purple with the bought
/// font) and score. A tap on a month's row opens its top five through Fame_Manager.Fame_On_Accept.
/// While the list is flagged empty the single row says so, and the trailing row that Fame_Manager
/// adds from 8 months shows only the My Fame button; a tap on either does nothing.
/// </summary>
public class Fame_Contents : GeneralContents {
	public GameObject Fame_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0)
		{
			Fame_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = string.Empty;
			Fame_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = string.Empty;
			Fame_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = string.Empty;
			Fame_Prefeb.transform.Find ("My_Fame_Btn").gameObject.SetActive(false);

			if (GameHttpResult_Scr.instance.http_fame_null_chk == true) {
				Fame_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = "데이터가 없습니다.";
			} else if((int)parms[0] >= GlobalVars.Gworld_fame_List.Count){
				Fame_Prefeb.transform.Find ("My_Fame_Btn").gameObject.SetActive(true);
			}else{
				world_fame_entry entry = GlobalVars.Gworld_fame_List[(int)parms[0]];

				if(entry.p_first_font != null && int.Parse(entry.p_first_font) > 0){
					Fame_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(152f/255f, 90f/255f, 227f/255f);
				}else{
					Fame_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(0f/255f, 0f/255f, 0f/255f);
				}

				Fame_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = entry.p_year + "년 " + entry.p_month + "월";
				Fame_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = entry.p_first_nick;
				Fame_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = entry.p_first_score;
			}
		}
	}

	public void MyRank_Fame_Btn_Open()
	{
		WorldRank_Scr.instance.MyRank_Fame_Sort_List();
	}

	public void PressButton_Accept()
	{
		if (m_GridIndex >= GlobalVars.Gworld_fame_List.Count)
		{ return; }

		// Fame_On_Accept is private, so it is found by name in any visibility.
		MethodInfo func = m_Listener.GetType().GetMethod("Fame_On_Accept", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (func == null)
		{ return; }

		func.Invoke(m_Listener, new object[] {m_GridIndex});
	}
}
