// Stands in for the engine's UnityEngine.UI components: state only, nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        private float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    // Setting isOn to a new value calls onValueChanged, as the engine's setter does.
    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Slider : Selectable
    {
        private float min = 0f;
        private float max = 1f;
        private float current = 0f;

        public float minValue
        {
            get { return min; }
            set { min = value; current = Clamp(current); }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; current = Clamp(current); }
        }

        public float value
        {
            get { return current; }
            set { current = Clamp(value); }
        }

        private float Clamp(float v)
        {
            return v < min ? min : v > max ? max : v;
        }
    }
}

namespace UnityEngine.EventSystems
{
    // A hold button's pointer down and up (the engine's EventTrigger entries), for the host to press.
    public class EventTrigger : MonoBehaviour
    {
        public Events.UnityEvent pointerDown = new Events.UnityEvent(), pointerUp = new Events.UnityEvent();
    }
}
