// Stand-in for Unity UI (UnityEngine.UI) and the EventSystem: components that keep what the scripts set, so the
// host's `show` can list the texts on screen and its `tap` can press a button. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action a) => listeners.Add(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        /// <summary>Whether the named method of the target is a listener (the host finds the button wired to a handler).</summary>
        public bool Calls(object target, string method) => listeners.Exists(l => l.Target == target && l.Method.Name == method);
    }
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> a) => listeners.Add(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T v) { foreach (var l in listeners.ToArray()) l(v); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        public float fillAmount = 1f;
        public bool preserveAspect;
        /// <summary>
        /// Does nothing in this stub; Unity resizes the RectTransform to the sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// A plain field here, so setting it fires no onValueChanged, unlike Unity.
        /// </summary>
        public bool isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1f;
        public bool wholeNumbers;
        /// <summary>
        /// Not clamped to minValue and maxValue or rounded for wholeNumbers here, unlike Unity.
        /// </summary>
        public float value;
    }

    public class InputField : Selectable
    {
        string current = "";
        public int characterLimit;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public string text { get => current; set { current = value ?? ""; onValueChanged.Invoke(current); } }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public Sprite image;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public int value;
        public void AddOptions(List<OptionData> o) => options.AddRange(o);
        public void ClearOptions() => options.Clear();
        /// <summary>
        /// Does nothing here; Unity writes the chosen option's text into captionText.
        /// </summary>
        public void RefreshShownValue() { }
    }

    public class ScrollRect : Behaviour
    {
        public Vector2 normalizedPosition;
        public RectTransform content;
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor = 1f;
        public Vector2 referenceResolution = new Vector2(1080, 1920);
    }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
        public RenderMode renderMode;
        /// <summary>
        /// Always this canvas in the stub; Unity gives the topmost canvas above it.
        /// </summary>
        public Canvas rootCanvas => this;
        public int sortingOrder;
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current => Object.FindObjectOfType<EventSystem>();
        public int pixelDragThreshold = 10;
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject go) => currentSelectedGameObject = go;
        /// <summary>
        /// True whenever something is selected in this stub; Unity tests the pointer against
        /// raycast targets.
        /// </summary>
        public bool IsPointerOverGameObject() => currentSelectedGameObject != null;
        public bool IsPointerOverGameObject(int pointerId) => IsPointerOverGameObject();
    }
}
