/*
 * Button handler that asks RateUsManager to send an email.
 */
using UnityEngine;

namespace TalroDor.VSRATE
{
	public class ButtonSendEmail : MonoBehaviour {

		public void OnClikedSendEmail()
		{
			RateUsManager.SendEmail();
		}

	}
}
