/*
 * Star rating row: clicking star num fills stars 0 through num, empties the rest, and raises
 * onNewratingEvent with num.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.VSRATE
{
	public class StarsManager : MonoBehaviour {

		public GameObject[] stars;
		public delegate void OnNewratingEventHandler(int index);
		public static event OnNewratingEventHandler onNewratingEvent;

		/// <summary>
		/// All stars start empty.
		/// </summary>
		void Awake()
		{
			for(int i = 0; i < stars.Length; i++)
			{
				SetColorAlpha(stars[i], 0);
			}
		}

		public void OnClicked(int num)
		{
			// Example: num 2 in a five-star row makes stars 0 to 2 opaque and 3 to 4 transparent,
			// because num is a zero-based index.
			for(int i = 0; i <= num; i++)
			{
				SetColorAlpha(stars[i], 1.0f);
			}

			for(int i = num+1; i < stars.Length; i++)
			{
				SetColorAlpha(stars[i], 0f);
			}
			if(onNewratingEvent != null)
			{
				onNewratingEvent(num);
			}
		}

		void SetColorAlpha(GameObject obj, float alpha)
		{
			Color a = obj.GetComponent<Image>().color;
			a.a = alpha;
			obj.GetComponent<Image>().color = a;
		}
	}
}
