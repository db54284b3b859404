/*
 * Fires OnPress when the pointer goes down, not when it is released, and only while the button is
 * interactable. Start replaces the inspector reference with this object's own Button when it has
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ImmediateButtonActuator : MonoBehaviour, IPointerDownHandler, IPointerUpHandler{
    [Header("Button")]
    public UnityEngine.UI.Button button;
    public UnityEvent OnPress;

    void Start(){
        if(GetComponent<UnityEngine.UI.Button>()){
            button = GetComponent<UnityEngine.UI.Button>();
        }
    }

    public void OnPointerDown(PointerEventData eventData){
        if(button.interactable == true){
            OnPress.Invoke();
        }
    }

    public void OnPointerUp(PointerEventData eventData){

    }
}
