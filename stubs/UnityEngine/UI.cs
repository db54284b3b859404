// Stand-in for the Unity engine (not Unity's code): the UI components and pointer events the game's
// scripts use. They hold state; nothing is drawn. Layout groups report preferred sizes from their
// active children.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
    }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    [Serializable]
    public class AnimationTriggers
    {
        public string normalTrigger = "Normal";
        public string highlightedTrigger = "Highlighted";
        public string pressedTrigger = "Pressed";
        public string selectedTrigger = "Selected";
        public string disabledTrigger = "Disabled";
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
        public AnimationTriggers animationTriggers = new AnimationTriggers();
    }

    public class Button : Selectable, EventSystems.IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>
        /// The event data is ignored here. Unity's Button also requires the left pointer button and
        /// checks whether any CanvasGroup above it blocks interaction.
        /// </summary>
        public void OnPointerClick(EventSystems.PointerEventData eventData) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
        /// <summary>Stand-in only: a player's tap on the button.</summary>
        public void Click() => OnPointerClick(new EventSystems.PointerEventData());
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(on); } }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float current;
        public float minValue = 0f;
        public float maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get => current;
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        float current;
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float value { get => current; set { float v = Mathf.Clamp01(value); if (v == current) return; current = v; onValueChanged.Invoke(v); } }
    }

    public class ScrollRect : EventSystems.UIBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
    }

    public class InputField : Selectable
    {
        public Text textComponent;
        public string text = "";
    }

    public class RectMask2D : EventSystems.UIBehaviour { }

    public abstract class HorizontalOrVerticalLayoutGroup : EventSystems.UIBehaviour
    {
        public float spacing;
        /// <summary>
        /// Unlike Unity, which sums the children's preferred sizes and adds padding, this sums the
        /// sizeDelta of the active RectTransform children. For example, children of 100, 50 and 50
        /// with spacing 10 give 200 + 2 × 10 = 220.
        /// </summary>
        protected float Sum(Func<RectTransform, float> size)
        {
            var kids = transform.children.Where(c => c.gameObject.activeSelf).OfType<RectTransform>().ToList();
            return kids.Sum(size) + Math.Max(0, kids.Count - 1) * spacing;
        }
    }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { public float preferredHeight => Sum(r => r.sizeDelta.y); }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { public float preferredWidth => Sum(r => r.sizeDelta.x); }
}
