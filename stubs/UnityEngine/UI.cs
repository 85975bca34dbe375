// Stand-in for Unity's UI components (UnityEngine.UI: Text, Image, Button, Slider): nothing is
// drawn; only the members that src/ and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }
        }

        /// <summary>
        /// The host's click: the listeners run only while the button is interactable and active.
        /// </summary>
        public void Click()
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
            {
                foreach (Action call in onClick.listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    /// <summary>
    /// The value is held between minValue and maxValue.
    /// </summary>
    public class Slider : Behaviour
    {
        float min, max = 1, current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, min, Math.Max(min, max)); }
        }
    }
}
