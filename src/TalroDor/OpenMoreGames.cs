/*
 * Opens a fixed more-games web address when its button is clicked.
 */
using UnityEngine;

namespace TalroDor
{
	public class OpenMoreGames : MonoBehaviour {


		
		public void OnClicked()
		{
			Application.OpenURL("https://moregames.example/");
		}

	}
}
