/*
 * Fills one row of the best-player list. Best_Manager.SetupContents passes the entry index as
 * parms[0], and Initialize first clears every label and hides the picture and button, so nothing
 * from the row's previous index remains. The picture download is keyed by the grid index, and
 * LoadImage uses the texture only if the row still has that index when the texture arrives.
 */
using UnityEngine;

/// <summary>
/// Row for one best player: rank, nickname (purple with the bought font), best score and small
/// picture. The trailing row that Best_Manager adds from 100 entries shows only the My Best button.
/// </summary>
public class Best_Contents : GeneralContents {
	/// <summary>
	/// Set by Scene.Prefab to the row object itself; every lookup here is of one of its children.
	/// </summary>
	public GameObject Best_Prefeb;

	private int m_GridIndex;

	public override void Initialize(MonoBehaviour listener, int gridIndex, object[] parms)
	{
		// LoadImage compares against this to discard pictures for an index the row no longer
		// shows.
		m_GridIndex = gridIndex;

		// An empty parms leaves the row as it was.
		if (parms.Length > 0)
		{
			Best_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = string.Empty;
			Best_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = string.Empty;
			Best_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = string.Empty;
			Best_Prefeb.transform.Find ("Image_Texture").gameObject.SetActive(false);
			Best_Prefeb.transform.Find ("My_Best_Btn").gameObject.SetActive(false);

			// With 100 entries, index 100 is the extra row and shows only the button.
			if((int)parms[0] >= GlobalVars.Gworld_best_List.Count){
				Best_Prefeb.transform.Find ("My_Best_Btn").gameObject.SetActive(true);
			}else{
				world_best_entry entry = GlobalVars.Gworld_best_List[(int)parms[0]];

				Best_Prefeb.transform.Find ("Image_Texture").gameObject.SetActive(true);
				Best_Prefeb.transform.Find ("Label1").GetComponent<UILabel>().text = ((int)parms[0]+1).ToString();

				// The font type must parse as an int. Any value above 0 selects purple (152, 90,
				// 227 out of 255); otherwise the colour is black.
				if(entry.p_font_type != null && int.Parse(entry.p_font_type) > 0){
					Best_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(152f/255f, 90f/255f, 227f/255f);
				}else{
					Best_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().color = new Color(0f/255f, 0f/255f, 0f/255f);
				}

				Best_Prefeb.transform.Find ("Label2").GetComponent<UILabel>().text = entry.p_nick;
				Best_Prefeb.transform.Find ("Label3").GetComponent<UILabel>().text = entry.p_score;

				// Cleared before loading so that the row never shows another entry's picture while
				// it waits.
				Best_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = null;

				if(!string.IsNullOrEmpty (entry.p_image_small))
				{
					StartCoroutine (GameMgr.instance.Load_GetTexture (GlobalVars.Gweburl_upload_url + entry.p_image_small, m_GridIndex, LoadImage));
				}else{
					Best_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Noimage/world_pic1", typeof(Texture2D)) as Texture;
				}
			}
		}
	}

	public void LoadImage(Texture2D texture, int index_num)
	{
		if(texture != null && index_num == m_GridIndex)
		{
			Best_Prefeb.transform.Find ("Image_Texture").GetComponent<UITexture>().mainTexture = texture;
		}
	}

	public void MyRank_Best_Btn_Open()
	{
		// Argument 3 requests the best-player rank.
		GameHttpResult_Scr.instance.World_My_Rank_Http (3);
	}
}
