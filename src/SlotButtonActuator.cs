/*
 * Pointer handler for a UI slot: pressing sets IntUI's RunTimeState to true and fires
 * InvokerAction, and releasing sets it back to false. IntUI is optional.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SlotButtonActuator : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public InteractionWithTheUI IntUI;
    public UnityEvent InvokerAction;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (IntUI != null) { IntUI.RunTimeState = true; }
        InvokerAction.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (IntUI != null) { IntUI.RunTimeState = false; }
    }
}//end class
