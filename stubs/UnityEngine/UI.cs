// Stand-in for Unity's UI components (UnityEngine.UI): not Unity's code, and nothing is drawn. A Text
// holds its words and an Image its colour; Button and ScrollRect only mark their objects.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Button : Behaviour
    {
    }

    public class ScrollRect : Behaviour
    {
    }
}
