// Stand-in for TextMesh Pro's UI text: it holds the text it would show.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
