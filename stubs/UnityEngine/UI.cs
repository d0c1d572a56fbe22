// Stand-in for the Unity engine (UnityEngine.UI and UnityEngine): UI widgets, CanvasGroup and Canvas (stored values).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color col = Color.white;
        public virtual Color color { get { return col; } set { col = value; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string txt = "";
        public virtual string text { get { return txt; } set { txt = value; } }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Slider : Selectable
    {
        float val;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        /// <summary>
        /// Clamps as Unity does, but unlike Unity it raises no change event, and changing minValue
        /// or maxValue does not clamp the stored value again.
        /// </summary>
        public virtual float value { get { return val; } set { val = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Button : Selectable { }
}
