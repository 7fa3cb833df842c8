// Stand-in for TMPro.TextMeshProUGUI (plain: keeps its text; colour and CrossFadeAlpha come from the UI Graphic stand-in).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        [SerializeField] string m_text = string.Empty;
        public string text { get { return m_text; } set { m_text = value; } }
    }
}
