// Stand-in for UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and
// UnityEngine.SceneManagement: widgets keep their values, Button.onClick and EventTrigger entries
// call their listeners, and the host's click and drag commands dispatch to them. The engine is not here.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Empty in this stub; Unity's SceneManager loads and queries scenes.
    /// </summary>
    public static class SceneManager { }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public GameObject pointerEnter { get; set; }
        public GameObject pointerDrag { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public enum EventTriggerType { PointerClick = 4, Drag = 5, BeginDrag = 13, EndDrag = 14 }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        List<Entry> entries = new List<Entry>();
        public List<Entry> triggers { get { return entries; } set { entries = value; } }
        /// <summary>
        /// A clone starts with an empty entry list here, while Unity's Instantiate copies the
        /// serialized entries and their persistent calls, dropping only listeners added at run
        /// time.
        /// </summary>
        internal override void OnCloned() { base.OnCloned(); entries = new List<Entry>(); }

        internal void Raise(EventTriggerType type, BaseEventData data)
        {
            foreach (var e in entries.ToArray()) if (e.eventID == type) e.callback.Invoke(data);
        }
    }

    /// <summary>Pointer dispatch the engine's EventSystem would do; the host's click and drag commands call it.</summary>
    public static class EventSystem
    {
        public static bool Click(GameObject target)
        {
            bool handled = false;
            var button = target.GetComponent<UI.Button>();
            // Unity also requires the object to be active in the hierarchy and searches parents
            // for a click handler; here only the target is tried, and a disabled EventTrigger
            // still fires.
            if (button != null && button.interactable && button.enabled) { button.onClick.Invoke(); handled = true; }
            var trigger = target.GetComponent<EventTrigger>();
            if (trigger != null) { trigger.Raise(EventTriggerType.PointerClick, new PointerEventData()); handled = true; }
            return handled;
        }

        static T Handler<T>(GameObject go) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components) if (c is T h && c is Behaviour b && b.enabled) return h;
            return null;
        }

        /// <summary>Drags one object onto another: begin, drag, enter, drop, end, as a finger would.</summary>
        public static void Drag(GameObject from, GameObject to)
        {
            var data = new PointerEventData { pointerDrag = from, pointerEnter = from, position = to.transform.position };
            Handler<IBeginDragHandler>(from)?.OnBeginDrag(data);
            Handler<IDragHandler>(from)?.OnDrag(data);
            data.pointerEnter = to;
            Handler<IPointerEnterHandler>(to)?.OnPointerEnter(data);
            Handler<IDropHandler>(to)?.OnDrop(data);
            Handler<IEndDragHandler>(from)?.OnEndDrag(data);
            Handler<IPointerExitHandler>(to)?.OnPointerExit(data);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = new Color(1, 1, 1, 1);
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public virtual Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public float fillAmount { get; set; } = 1;
        /// <summary>
        /// Does nothing here; Unity resizes the rect to the sprite's native size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }
        /// <summary>
        /// A clone's onClick also starts empty here, where Unity keeps the persistent listeners.
        /// </summary>
        internal override void OnCloned() { base.OnCloned(); clicked = new ButtonClickedEvent(); }
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// A plain property here; Unity's Slider clamps value to its range and raises
        /// onValueChanged.
        /// </summary>
        public float value { get; set; }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; }
        public Vector2 spacing { get; set; }
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }
}
