using UnityEngine;

/// <summary>
/// Answers of the free-charge offer wall and point withdrawal. Each point withdrawn is one gold
/// medal.
/// </summary>
public class ItemTnkHandler : TnkAd.EventHandler {

	public override void onClose(int type)
	{
		GameMgr.instance.Background_Close();
	}

	public override void onWithdrawPoints(int point)
	{
		// Stops the 5 second timeout started by Info_Free_Btn2.
		GameMain_Scr.instance.Progress_Bar_Cancel();

		if (point > 0)
		{
			GameMain_Scr.instance.User_Gold_Medal_Reward(point);
			GameMain_Scr.instance.Nmart_Sound_On_n(7);
			GameMain_Scr.instance.Game_Info_Label_Load1();
			GameMain_Scr.instance.ShowToast_Text("금메달 " + point + "개을 얻었습니다.");
		}
		else
		{
			GameMgr.instance.Popup1(false, false, false, false, "충전할 포인트가 없습니다.");
		}
	}
}
