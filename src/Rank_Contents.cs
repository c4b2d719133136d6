/*
 * Fills one world-rank row with rank number, a nickname colored by font type, the score and a
 * thumbnail fetched from the upload URL. The extra row past the data shows only a my-rank button
 * instead. The thumbnail arrives later through LoadImage, which drops textures meant for a
 * different row index. Accepting the row calls back into the listener's Rank_On_Accept by
 * reflection.
 */
using UnityEngine;
using System.Reflection;

public class Rank_Contents : GeneralContents {
	public GameObject Rank_Prefeb;

	private MonoBehaviour m_Listener;
	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		m_Listener = listener;
		m_GridIndex = gridIndex;

		if (parms.Length > 0)
		{
			// Every label, the image and the button are reset first so nothing from an earlier
			// fill of this row object remains.
			Rank_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = string.Empty;
			Rank_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = string.Empty;
			Rank_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = string.Empty;
			Rank_Prefeb.transform.Find ("Image_Texture").gameObject.SetActive(false);
			Rank_Prefeb.transform.Find ("My_Rank_Btn").gameObject.SetActive(false);

			// An index at or past the list length is the extra row Rank_Manager adds at 100 or
			// more entries; with 100 entries, row 100 shows only My_Rank_Btn.
			if((int)parms[0] >= GlobalVars.Gworld_rank_List.Count){
				Rank_Prefeb.transform.Find ("My_Rank_Btn").gameObject.SetActive(true);
			}else{
				Rank_Prefeb.transform.Find ("Image_Texture").gameObject.SetActive(true);
				// The displayed rank is one-based: row 0 shows 1.
				Rank_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = ((int)parms[0]+1).ToString();

				// A null font type is written back as "0" into the shared global entry, so later
				// fills can parse it.
				if(GlobalVars.Gworld_rank_List[(int)parms[0]].p_font_type == null){
					GlobalVars.Gworld_rank_List[(int)parms[0]].p_font_type = "0";
				}

				// A positive font type colors the nickname purple (152,90,227); 0 or less uses
				// black.
				if(int.Parse(GlobalVars.Gworld_rank_List[(int)parms[0]].p_font_type) > 0){
					Rank_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(152f/255f, 90f/255f, 227f/255f);
				}else{
					Rank_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(0f/255f, 0f/255f, 0f/255f);
				}

				Rank_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = GlobalVars.Gworld_rank_List[(int)parms[0]].p_nick;
				Rank_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = GlobalVars.Gworld_rank_List[(int)parms[0]].p_score;

				string url = GlobalVars.Gworld_rank_List[(int)parms[0]].p_image_small;
				// Cleared before loading so the old thumbnail isn't shown while the new one
				// downloads.
				Rank_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = null;

				if(!string.IsNullOrEmpty (url) && url != null)
				{
					// The relative p_image_small path is appended to Gweburl_upload_url. The row
					// index travels with the request so LoadImage can match it. An empty path uses
					// the bundled Noimage/world_pic1 texture instead.
					StartCoroutine (GameMgr.instance.Load_GetTexture (GlobalVars.Gweburl_upload_url + url, m_GridIndex, LoadImage));
				}else{
					Rank_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_pic1", typeof(Texture2D)) as Texture;
				}
			}
		}
	}

	public void LoadImage(Texture2D texture, int index_num)
	{
		// A texture tagged with another index means this row object has since been filled for a
		// different row, so it is ignored; a null texture leaves the image blank.
		if(texture != null && index_num == m_GridIndex)
		{
			Rank_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = texture;
		}
	}

	public void MyRank_Rank_Btn_Open()
	{
		// Requests the player's own rank with 0; Today_Contents sends 1 for its list.
		GameHttpResult_Scr.instance.World_My_Rank_Http (0);
	}

	public void PressButton_Accept()
	{
		System.Type t = m_Listener.GetType();
		MethodInfo func = t.GetMethod("Rank_On_Accept", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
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
