/*
 * Makes its graphic transparent to UI clicks: every raycast test is rejected after the point is
 * logged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TalroDor.VSRATE
{
	public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter {
		
		public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
		{
			print ("screenPoint = " + screenPoint);
			return false;
		}
	}
}
