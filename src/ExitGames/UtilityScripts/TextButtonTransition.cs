/*
 * Swaps a required Text component between two inspector-set colors as the pointer enters and
 * leaves. Awake caches the Text, so the handlers assume Awake has run. NormalColor is applied only
 * on exit, so the text keeps its own starting color until the pointer has left once.
 */
using UnityEngine;
using ExitGames.UtilityScripts;


using UnityEngine.EventSystems;


using UnityEngine.UI;



namespace ExitGames.UtilityScripts
{
    /// <summary>
    /// Very basic script to change the color if the object does get hovered (mouse-over).
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextButtonTransition : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private Text _text;

        public Color NormalColor = Color.white;

        public Color HoverColor = Color.black;


        public void Awake()
        {
            this._text = GetComponent<Text>();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            this._text.color = this.HoverColor;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            this._text.color = this.NormalColor;
        }
    }
}
