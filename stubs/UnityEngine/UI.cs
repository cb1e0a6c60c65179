// Stand-in for the Unity engine: the UI components and events that the game's scripts call. The
// start wires their events and sets their values as the player's input.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in listeners.ToArray()) {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> call in listeners.ToArray()) {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new UnityEvent();
        public bool interactable = true;

        /// <summary>
        /// The Image on the button's own object.
        /// </summary>
        public Image image {
            get {
                return GetComponent<Image>();
            }
        }
    }

    /// <summary>
    /// A value from 0 to 1; a change calls the onValueChanged listeners.
    /// </summary>
    public class Slider : Component
    {
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float current;

        public float value {
            get {
                return current;
            }
            set {
                float v = Mathf.Clamp01(value);
                if (v != current) {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }

    /// <summary>
    /// The typed text also shows in its text component.
    /// </summary>
    public class InputField : Component
    {
        public Text textComponent;
        public bool interactable = true;
        public bool isFocused;
        string current = string.Empty;

        public string text {
            get {
                return current;
            }
            set {
                current = value ?? string.Empty;
                if (textComponent != null) {
                    textComponent.text = current;
                }
            }
        }

        public void Select()
        {
            isFocused = true;
        }

        public void ActivateInputField()
        {
            isFocused = true;
        }
    }

    /// <summary>
    /// Once it has options, a change of value calls the onValueChanged listeners.
    /// </summary>
    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public readonly List<OptionData> options = new List<OptionData>();
        public readonly UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int current;

        public int value {
            get {
                return current;
            }
            set {
                if (value != current) {
                    current = value;
                    if (options.Count > 0) {
                        onValueChanged.Invoke(value);
                    }
                }
            }
        }

        public void ClearOptions()
        {
            options.Clear();
        }
    }
}
