/*
 * Fills one star-ranking row with rank number, a nickname colored by font type, the star count and
 * a badge sprite picked from the count's range. There is no extra button row, so every index must
 * fall inside Gworld_star_List. Accepting the row calls back into the listener's Star_On_Accept by
 * reflection.
 */
using UnityEngine;
using System.Reflection;

public class Star_Contents : GeneralContents {
	public GameObject Star_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0)
		{
			// Resets the labels and badge so nothing from an earlier fill remains; rank_star1 also
			// serves as the fallback badge.
			Star_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = string.Empty;
			Star_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = string.Empty;
			Star_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = string.Empty;
			Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star1";

			Star_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = ((int)parms[0]+1).ToString();

			// A null font type is stored back as "0" in the global entry before it is parsed.
			if(GlobalVars.Gworld_star_List[(int)parms[0]].p_font_type == null){
				GlobalVars.Gworld_star_List[(int)parms[0]].p_font_type = "0";
			}

			// Positive values give the purple nickname (152,90,227), otherwise black.
			if(int.Parse(GlobalVars.Gworld_star_List[(int)parms[0]].p_font_type) > 0){
				Star_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(152f/255f, 90f/255f, 227f/255f);
			}else{
				Star_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(0f/255f, 0f/255f, 0f/255f);
			}

			Star_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = GlobalVars.Gworld_star_List[(int)parms[0]].p_nick;
			// p_star is shown as text and then parsed for the badge; it must be integer text, or
			// int.Parse throws after the label is already set.
			Star_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = GlobalVars.Gworld_star_List[(int)parms[0]].p_star;

			// Badge by star count: 1–29 rank_star1, 30–49 rank_star2, 50–99 rank_star3, 100–299
			// rank_star4, 300–499 rank_star5, 500 and up rank_star6. For example, 120 falls in
			// 100–299 and gets rank_star4. A count of 0 or below matches no branch and keeps the
			// rank_star1 set above.
			if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) > 0 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 10) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star1";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 10 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 30) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star1";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 30 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 50) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star2";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 50 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 100) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star3";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 100 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 300) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star4";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 300 && int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) < 500) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star5";
			} else if (int.Parse (GlobalVars.Gworld_star_List [(int)parms [0]].p_star) >= 500) {
				Star_Prefeb.transform.Find ("Image_Sprite").GetComponent<UISprite>().spriteName = "rank_star6";
			}
		}
	}

	public void PressButton_Accept()
	{
		System.Type t = m_Listener.GetType();
		MethodInfo func = t.GetMethod("Star_On_Accept", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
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
