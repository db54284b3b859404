/*
 * Keeps a boolean state shown by an indicator object. SetState flips the state and fires WhenTrue
 * or WhenFalse, while SetAppearance sets it without firing anything.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Flex
{
    public class ButtonToggleOnEvent : MonoBehaviour
    {
        [Header("UI")]
        public GameObject Indicator;
        public bool State;
        
        [Header("Toggle Event")]
        public UnityEvent WhenTrue;
        public UnityEvent WhenFalse;

        //Custom Functions
        public void SetAppearance(bool State_){
            // No event fires here, so this restores a state without triggering its side effects.
            State = State_;
            if(State){
                Indicator.SetActive(true);
            }else{
                Indicator.SetActive(false);
            }
        }

        public void SetState(){
            if(State)
            {
                State = false;
            }else{
                State = true;
            }

            if(State){
                Indicator.SetActive(true);
                WhenTrue.Invoke();
            }else{
                Indicator.SetActive(false);
                WhenFalse.Invoke();
            }
        }
    }
}
