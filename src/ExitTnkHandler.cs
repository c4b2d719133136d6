using UnityEngine;

/// <summary>
/// Answers of the exit ad that Tnk_Exit_Prepare asks for. Without an ad the exit question opens as
/// it does with ads off.
/// </summary>
public class ExitTnkHandler : TnkAd.EventHandler {

	public override void onLoad()
	{
		GameMgr.instance.Progress_Bar_Close();
		GameMain_Scr.instance.tnkad_exit_prepare_chk = true;
		TnkAd.Plugin.Instance.showInterstitialAd("ExitTnkHandler");
	}

	public override void onClose(int type)
	{
		// The exit ad's own exit button ends the game.
		if (type == CLOSE_EXIT)
		{
			Application.Quit();
		}
	}

	public override void onFailure(int errCode)
	{
		GameMgr.instance.Progress_Bar_Close();

		GlobalVars.Gpopup_num = 1;
		GameMgr.instance.Popup1(false, false, true, true, "게임을 종료하시겠습니까?");
	}
}
