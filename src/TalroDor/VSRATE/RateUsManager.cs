/*
 * Keeps the rate-us window and the player's last star rating, which StarsManager's event updates
 * once Awake has subscribed; every static method goes through the one instance, so Awake must have
 * run and rateUsWindows must be set before any of them is called.
 */
using UnityEngine;

namespace TalroDor.VSRATE
{
	public class RateUsManager : MonoBehaviour {

		public static RateUsManager instance;
		public GameObject rateUsWindows;
		public string supportEmail;
		int rating = 0;

		void Awake()
		{
			instance = this;
			StarsManager.onNewratingEvent += OnNewrating;
		}

		/// <summary>
		/// index is the zero-based star clicked, so the rating is index + 1 stars.
		/// </summary>
		void OnNewrating(int index)
		{
			rating = index + 1;
		}

		public static void ShowRateUs(bool show)
		{
			instance.rateUsWindows.SetActive(show);
		}

		public static bool RateUsIsVisible()
		{
			return instance.rateUsWindows.activeSelf;
		}

		public static void HideRateUsWindows()
		{
			ShowRateUs(false);
		}

		public static void OpenRateUsURL()
		{
			Application.OpenURL(PromotionGameConfig.gameStore + Application.identifier);
		}

		public static void SendEmail()
		{
			string subject = System.Uri.EscapeDataString("Rating of " + Application.identifier);
			// rating is 0 until a star is clicked; escaping keeps the spaces and colons valid
			// inside the mailto link.
			string body = System.Uri.EscapeDataString("My rating: " + instance.rating + " stars");
			Application.OpenURL("mailto:" + instance.supportEmail + "?subject=" + subject + "&body=" + body);
		}

	}
}
