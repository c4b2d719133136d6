/*
 * Handles the buttons of a toast popup keyed by GlobalVars.Gpopup_toast_num. Yes with code 1 or 2
 * reopens the nickname entry popup with Gpopup_num 10 or 12, sending the user back through
 * Popup_Scr's length check. No only closes. Both reset the code to 0, remove the back-key entry
 * and destroy PopupPrefeb.
 */
using UnityEngine;

public class Popup_Toast_Scr : MonoBehaviour
{
    public GameObject PopupPrefeb;

    public UILabel nickname;

    public void Yes_OnClick()
    {
        switch (GlobalVars.Gpopup_toast_num)
        {
            case 0:
                break;

            // 닉네임 입력 : 중앙
            case 1:
                GlobalVars.Gpopup_num = 10;
                GameMgr.instance.Popup3(true, true, true, true, false, "닉네임 입력", string.Empty);
                break;

            // 닉네임 갱신 : 우측
            case 2:
                GlobalVars.Gpopup_num = 12;
                GameMgr.instance.Popup3(false, true, true, true, false, "닉네임 입력", string.Empty);
                break;

            default:
                break;
        }

        GameMgr.instance.System_Backkey_delete();
        GlobalVars.Gpopup_toast_num = 0;
        Destroy(PopupPrefeb);
    }

    public void No_OnClick()
    {
        GameMgr.instance.System_Backkey_delete();
        GlobalVars.Gpopup_toast_num = 0;
        Destroy(PopupPrefeb);
    }
}
