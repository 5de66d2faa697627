// Stand-in for the engine's UI controls (UnityEngine.UI) and pointer events (UnityEngine.EventSystems):
// controls that hold their values. Written from the calls the game scripts make.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>Fades the alpha; this stand-in draws nothing, so the value is set at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
        public float preferredWidth { get { return (text ?? string.Empty).Length * fontSize; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
    public class InputField : Selectable { public string text = string.Empty; }
    public class Toggle : Selectable { public bool isOn; }
    public class Slider : Selectable { public float value; }
    public class Dropdown : Selectable { public int value; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
