/*
 * Shows a picture in a popup and closes it. Popup_LoadImage puts the texture into the UITexture at
 * Contents_View/UIGrid/Picture_Texture and sizes it to the texture's pixels; a null texture leaves
 * the popup unchanged. Close_OnClick removes the back-key entry and destroys popup_prefeb. The
 * static instance is found in the scene or created on first access.
 */
using UnityEngine;

public class Popup_Pic_Load_Scr : MonoBehaviour {

    private static Popup_Pic_Load_Scr s_Instance = null;

    public static Popup_Pic_Load_Scr instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Popup_Pic_Load_Scr)) as Popup_Pic_Load_Scr;
            }
            if (s_Instance == null)
            {
                GameObject obj = new GameObject("Popup_Pic_Load_Scr");
                s_Instance = obj.AddComponent(typeof(Popup_Pic_Load_Scr)) as Popup_Pic_Load_Scr;
            }
            return s_Instance;
        }
    }

    void OnApplicationQuit()
    {
        s_Instance = null;
    }

    public GameObject popup_prefeb;

    public void Popup_LoadImage(Texture2D texture)
    {
        if (texture != null)
        {
            popup_prefeb.transform.Find("Contents_View").Find("UIGrid").Find("Picture_Texture").GetComponent<UITexture>().mainTexture = texture;
            popup_prefeb.transform.Find("Contents_View").Find("UIGrid").Find("Picture_Texture").GetComponent<UITexture>().MakePixelPerfect();
        }
    }

    public void Close_OnClick()
    {
        GameMgr.instance.System_Backkey_delete();
        Destroy(popup_prefeb);
    }
}
