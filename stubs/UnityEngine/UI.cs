// Stand-in for Unity's UI and events (not Unity itself): the widgets keep the values the scripts
// read and write; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class Slider : MonoBehaviour { public float value; }
    public class Toggle : MonoBehaviour { public bool isOn; }
    public class Text : MonoBehaviour { public string text; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}
