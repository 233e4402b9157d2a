/*
 * Lets a button sit inside a scroll list without dragging it. Pressing stops and disables the
 * ScrollRect found on this object or its parents, and releasing enables it again. With no
 * ScrollRect, both handlers do nothing.
 */
using UnityEngine;
using ExitGames.UtilityScripts;

using UnityEngine.EventSystems;
using UnityEngine.UI;




namespace ExitGames.UtilityScripts
{
	public class ButtonInsideScrollList : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{

		private UnityEngine.UI.ScrollRect scrollRect;

		void Start()
		{
			this.scrollRect = this.GetComponentInParent<ScrollRect>();
		}

		void IPointerDownHandler.OnPointerDown (PointerEventData eventData)
		{
			if (this.scrollRect != null )
			{
				this.scrollRect.StopMovement();
				this.scrollRect.enabled = false;
			}
		}

		void IPointerUpHandler.OnPointerUp (PointerEventData eventData)
		{
			if (this.scrollRect != null && ! this.scrollRect.enabled)
			{
				this.scrollRect.enabled = true;
			}
		}
	}
}
