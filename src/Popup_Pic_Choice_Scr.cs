/*
 * Drives a profile-picture popup with three action buttons and a close button. Each handler
 * records a command in MoveEnd_Cmd, slides the "Contents" child to vMovePos over 0.15 s, disables
 * the "BackGround" button and fades it out. The first three handlers refuse with a toast when
 * p_device_id is empty. MoveEnd, hooked to the slide's onFinished, removes the back-key entry,
 * destroys PopupPrefeb and runs the chosen GameMain_Scr action.
 */
using UnityEngine;

public class Popup_Pic_Choice_Scr : MonoBehaviour {

    private static Popup_Pic_Choice_Scr s_Instance = null;

    /// <summary>
    /// Returns the scene's existing component if one is found, otherwise creates a new GameObject
    /// carrying it; a created one has no PopupPrefeb assigned.
    /// </summary>
    public static Popup_Pic_Choice_Scr instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType(typeof(Popup_Pic_Choice_Scr)) as Popup_Pic_Choice_Scr;
            }
            if (s_Instance == null)
            {
                GameObject obj = new GameObject("Popup_Pic_Choice_Scr");
                s_Instance = obj.AddComponent(typeof(Popup_Pic_Choice_Scr)) as Popup_Pic_Choice_Scr;
            }
            return s_Instance;
        }
    }

    void OnApplicationQuit()
    {
        s_Instance = null;
    }

    public GameObject PopupPrefeb;

	public Vector3 vOriginPos = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Target position of the Contents slide-out, 700 units straight down.
	/// </summary>
	public Vector3 vMovePos = new Vector3(0.0f, -700.0f, 0.0f);
    /// <summary>
    /// Which action MoveEnd runs: 1 choose, 2 delete, 3 show, 4 close only; 0 runs nothing and
    /// leaves the popup open.
    /// </summary>
    private int MoveEnd_Cmd;

    public void OnClick1()
    {
        // 게스트 아이디 일경우
        if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty) == true)
        {
            GameMgr.instance.Toast1(true, false, false, false, "로그인 되지 않았습니다.");
            return;
        }

        MoveEnd_Cmd = 1;
        // EventDelegate.Set replaces any earlier onFinished handler, so repeated clicks still
        // trigger MoveEnd once, using whichever command was stored last.
        EventDelegate.Set(TweenPosition.Begin(PopupPrefeb.transform.Find("Contents").gameObject, 0.15f, vMovePos).onFinished, new EventDelegate(this, "MoveEnd"));
        // The backdrop stops responding to clicks while the popup slides away.
        PopupPrefeb.transform.Find("BackGround").GetComponent<UIButton>().enabled = false;
        // Only the alpha matters here: fading it to 0 hides the backdrop over the same 0.15 s as
        // the slide.
        TweenColor.Begin(PopupPrefeb.transform.Find("BackGround").gameObject, 0.15f, new Color(255f, 255f, 255f, 0f));
	}

	public void OnClick2()
    {
        // 게스트 아이디 일경우
        if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty) == true)
        {
            GameMgr.instance.Toast1(true, false, false, false, "로그인 되지 않았습니다.");
            return;
        }

		MoveEnd_Cmd = 2;
		EventDelegate.Set(TweenPosition.Begin(PopupPrefeb.transform.Find("Contents").gameObject, 0.15f, vMovePos).onFinished, new EventDelegate(this, "MoveEnd"));
        PopupPrefeb.transform.Find("BackGround").GetComponent<UIButton>().enabled = false;
        TweenColor.Begin(PopupPrefeb.transform.Find("BackGround").gameObject, 0.15f, new Color(255f, 255f, 255f, 0f));
	}

	public void OnClick3()
    {
        // 게스트 아이디 일경우
        if (GameHttpResult_Scr.instance.p_device_id.Equals(string.Empty) == true)
        {
            GameMgr.instance.Toast1(true, false, false, false, "로그인 되지 않았습니다.");
            return;
        }

        MoveEnd_Cmd = 3;
		EventDelegate.Set(TweenPosition.Begin(PopupPrefeb.transform.Find("Contents").gameObject, 0.15f, vMovePos).onFinished, new EventDelegate(this, "MoveEnd"));
        PopupPrefeb.transform.Find("BackGround").GetComponent<UIButton>().enabled = false;
        TweenColor.Begin(PopupPrefeb.transform.Find("BackGround").gameObject, 0.15f, new Color(255f, 255f, 255f, 0f));
	}

    public void Close_OnClick()
    {
		MoveEnd_Cmd = 4;
		EventDelegate.Set(TweenPosition.Begin(PopupPrefeb.transform.Find("Contents").gameObject, 0.15f, vMovePos).onFinished, new EventDelegate(this, "MoveEnd"));
        PopupPrefeb.transform.Find("BackGround").GetComponent<UIButton>().enabled = false;
        TweenColor.Begin(PopupPrefeb.transform.Find("BackGround").gameObject, 0.15f, new Color(255f, 255f, 255f, 0f));
    }

	public void MoveEnd() {
		switch (MoveEnd_Cmd) {
		case 0:
			break;
		case 1:
			GameMgr.instance.System_Backkey_delete();
			// Destroy takes effect at the end of the frame, so the GameMain_Scr call below still
			// runs.
			Destroy(PopupPrefeb);
			GameMain_Scr.instance.Profile_Picture_Choice();
			break;
		case 2:
            GameMgr.instance.System_Backkey_delete();
            Destroy(PopupPrefeb);
			GameMain_Scr.instance.Profile_Picture_Del();
			break;
        case 3:
            GameMgr.instance.System_Backkey_delete();
            Destroy(PopupPrefeb);
			GameMain_Scr.instance.Profile_Picture_Show();
			break;
		case 4:
            GameMgr.instance.System_Backkey_delete();
            Destroy(PopupPrefeb);
			break;
        // 그 외에는 종료
        default:
            GameMgr.instance.System_Backkey_delete();
            Destroy(PopupPrefeb);
            break;
		}
	}
}
