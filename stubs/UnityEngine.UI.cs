// Stand-in for Unity's UI components (UnityEngine.UI), part of the engine, which is not rebuilt:
// the fields the scripts set and nothing drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
    }
}
