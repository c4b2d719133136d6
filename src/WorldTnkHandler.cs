/// <summary>
/// Answers of the ad prepared when the world ranking centre opens: a loaded ad is shown.
/// </summary>
public class WorldTnkHandler : TnkAd.EventHandler {

	public override void onLoad()
	{
		TnkAd.Plugin.Instance.showInterstitialAd("WorldTnkHandler");
	}
}
