/*
 * Button handler that hides the rate-us window through RateUsManager.
 */
using UnityEngine;

namespace TalroDor.VSRATE
{
	public class ButtonClose : MonoBehaviour {

		public void OnClickedClose()
		{
			RateUsManager.HideRateUsWindows();
		}

	}
}
