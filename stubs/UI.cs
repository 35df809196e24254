// Stand-in for Unity's UI, events, EventSystems and Video parts, and for TextMesh Pro (TMPro). It
// renders and plays nothing; the host clicks buttons and sends pointer events through UnityStub.Engine.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityStub;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => new List<UnityAction>(calls).ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) => new List<UnityAction<T0>>(calls).ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>A click does nothing on a button that is hidden or not interactable.</summary>
        internal void Press()
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
                onClick.Invoke();
        }
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>Kept in 0..1; a new value calls onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                value = Mathf.Clamp01(value);
                if (value == current)
                    return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isLooping { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        /// <summary>-1 while a dropdown with a placeholder has nothing picked.</summary>
        public int value { get; set; }
    }
}
