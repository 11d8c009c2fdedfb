// Stand-in for Unity's UI components (Text, Image, Toggle, InputField): they hold their values;
// nothing is drawn. Own code, not Unity's.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
        public float fillAmount { get; set; }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }
}
