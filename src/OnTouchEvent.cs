/*
 * Copies each NGUI press and release on this object into GamePlay_Scr's TouchChk flag.
 */
using UnityEngine;

public class OnTouchEvent : MonoBehaviour {
    void OnPress(bool state)
    {
		GamePlay_Scr.instance.TouchChk = state;
    }
}
