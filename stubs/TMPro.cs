// Stand-in for TextMeshPro (TMPro): a text on a letter tile, with no rendering.
using UnityEngine;

namespace TMPro {
    public class TextMeshPro : Component {
        public string text;
    }
}
