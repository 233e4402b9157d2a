// Stand-in for TextMeshPro (TMPro): text labels, input field and dropdown that hold their values and call their listeners. Not the real TextMeshPro.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public bool isRightToLeftText;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text = "";
    }

    // Works as UnityEngine.UI.Dropdown, whose OptionData it shares.
    public class TMP_Dropdown : Dropdown
    {
    }
}
