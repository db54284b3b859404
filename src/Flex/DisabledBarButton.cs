/*
 * Swaps a base button with a disabled bar, with delayDuring seconds between the two changes.
 * ChangeStatus runs the swap in either direction; RemoveButton closes the bar and hides the button
 * entirely.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Flex
{
    public class DisabledBarButton : MonoBehaviour
    {
        [Header("Elements")]
        public GameObject disabledBarObj;
        public SimpleFlexAnimation disabledBarAnim;
        
        /// <summary>
        /// baseButtonObj and the base button's own object are separate references: ChangeStatus
        /// toggles the button's object, and RemoveButton toggles baseButtonObj.
        /// </summary>
        public GameObject baseButtonObj;
        public Button baseButton;

        [Space]
        [Tooltip("Tiempo de retardo entre elementos durante el cambio")]
        [Range(0f,0.5f)]
        public float delayDuring;

        //Custom Functions
        public void ChangeStatus(bool status){            
            StartCoroutine("_changeStatus",status);
        }

        IEnumerator _changeStatus(bool status){
            if(status){
                if(disabledBarObj.activeSelf){
                    disabledBarAnim.PlayClosingAnimation();
                }
                yield return new WaitForSeconds(delayDuring);
                baseButton.gameObject.SetActive(true);
                baseButton.interactable = true;
            }else{
                // Interaction is cut at once, before the delay, so the button cannot be pressed
                // while it is about to disappear.
                if(baseButton.gameObject.activeSelf){
                    baseButton.interactable = false;
                }

                yield return new WaitForSeconds(delayDuring);
                baseButton.gameObject.SetActive(false);
                disabledBarObj.SetActive(true);
            }
        }


        IEnumerator Remove_Button(){
            baseButton.interactable = false;
            // This is a fixed 1.5-second wait that does not depend on delayDuring.
            yield return new  WaitForSeconds(1.5f);
            baseButtonObj.SetActive(false);
        }


        public void RemoveButton(){
            if(disabledBarObj.activeSelf){
                disabledBarAnim.PlayClosingAnimation();
            }

            if(baseButtonObj.activeSelf)
            {
                StartCoroutine("Remove_Button");
            }
        }
    }
}
