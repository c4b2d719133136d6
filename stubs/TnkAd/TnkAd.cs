// Stand-in for the TnkAd offer-wall and exit-ad plug-in. It answers through the TnkAd.EventHandler
// component of the GameObject whose name the call gives. It has no ads: a prepared ad answers
// onFailure, the offer wall prints and answers onClose, and a withdrawal answers onWithdrawPoints
// with Plugin.points (0 unless a test sets it).
using System;
using UnityEngine;

namespace TnkAd
{
	public class EventHandler : MonoBehaviour
	{
		public const int CLOSE_SIMPLE = 0;
		public const int CLOSE_EXIT = 2;

		public virtual void onLoad() { }
		public virtual void onClose(int type) { }
		public virtual void onFailure(int errCode) { }
		public virtual void onWithdrawPoints(int point) { }
	}

	public class Plugin
	{
		public static readonly Plugin Instance = new Plugin();
		public static int points;

		static EventHandler Handler(string handlerName)
		{
			var go = GameObject.Find(handlerName);
			return go == null ? null : go.GetComponent<EventHandler>();
		}

		public void setUserName(string userName) { Console.WriteLine("[tnk] user " + userName); }

		public void prepareInterstitialAd(string logicName, string handlerName)
		{
			Console.WriteLine("[tnk] no ad for " + logicName);
			Handler(handlerName)?.onFailure(-1);
		}

		public void showInterstitialAd(string handlerName) { Console.WriteLine("[tnk] ad shown"); }

		public void popupAdList(string title, string handlerName)
		{
			Console.WriteLine("[tnk] offer wall: " + title + " (no offers)");
			Handler(handlerName)?.onClose(EventHandler.CLOSE_SIMPLE);
		}

		public void withdrawPoints(string description, string handlerName)
		{
			int withdrawn = points;
			points = 0;
			Handler(handlerName)?.onWithdrawPoints(withdrawn);
		}
	}
}
