// Stand-in for the Prime31 Android plug-ins: AdMob banners print; toasts, alerts and progress
// dialogs print to the console; the album picker "picks" the file named by the environment variable
// ALBUM_IMAGE (none: the picker is cancelled), and texturefile_make writes that picture as
// profile_image.png in the data folder, then says so through EtceteraAndroidManager.
using System;
using System.IO;
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { phone320x50 }
	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("[banner] shown " + adUnitId); }
		public static void destroyBanner() { Console.WriteLine("[banner] destroyed"); }
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> albumChooserSucceededEvent;
		/// <summary>Raised with the path of profile_image.png once texturefile_make has written it.</summary>
		public static event Action<string> texturefileMadeEvent;

		internal static void AlbumChooserSucceeded(string path) { albumChooserSucceededEvent?.Invoke(path); }
		internal static void TexturefileMade(string path) { texturefileMadeEvent?.Invoke(path); }
	}

	public static class EtceteraAndroid
	{
		public static void setAlertDialogTheme(int theme) { }
		public static void showAlert(string title, string message, string positiveButton) { Console.WriteLine("[alert] " + title + " / " + message + " [" + positiveButton + "]"); }
		public static void showProgressDialog(string title, string message) { Console.WriteLine("[progress] " + message); }
		public static void hideProgressDialog() { Console.WriteLine("[progress] hidden"); }
		public static void showToast(string text, bool useShortDuration) { Console.WriteLine("[toast] " + text); }

		public static void promptForPictureFromAlbum(string name)
		{
			string path = Environment.GetEnvironmentVariable("ALBUM_IMAGE");
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) { Console.WriteLine("[album] cancelled"); return; }
			Console.WriteLine("[album] picked " + path);
			EtceteraAndroidManager.AlbumChooserSucceeded(path);
		}

		public static void texturefile_make(string path)
		{
			string target = Path.Combine(Application.persistentDataPath, "profile_image.png");
			File.Copy(path, target, true);
			EtceteraAndroidManager.TexturefileMade(target);
		}
	}
}
