/*
 * Switches between two background shadow layers, a full background and side shadows, so that at
 * most one stays on. Set turns the requested layer on at once (stopping its own fade-out if one is
 * under way) and fades the other out. The fade
 * coroutine fires the layer's quit trigger, waits its TimeRemove, then deactivates it. None fades
 * out both layers.
 */
using System.Collections;
using UnityEngine;

namespace Flex
{
    public class ShadowsBackgroundFlex : MonoBehaviour
    {
        [Header("Control de Sombras de Fondo")]
        public ShadowElement Background;
        public ShadowElement OnSides;

        //Custom Functions
        public void SetBackground(){
            Set(TypeShadow.Background);
        }

        public void SetOnSides(){
            Set(TypeShadow.OnSides);
        }

        public void Set(TypeShadow Type){

            switch (Type)
            {
                case TypeShadow.Background:

                //Set Background
                StopCoroutine("_Background");
                if(!Background.Obj.activeSelf){
                    Background.Obj.SetActive(true);
                }

                //Off Side Shadow
                if(OnSides.Obj.activeSelf){
                    // The side layer stays active during its quit animation and is deactivated
                    // TimeRemove seconds later; for example, with TimeRemove 0.3 it disappears 0.3
                    // seconds after the trigger.
                    StartCoroutine("_OnSide");
                }

                break;

                case TypeShadow.OnSides:
                StopCoroutine("_OnSide");
                if(!OnSides.Obj.activeSelf){
                    OnSides.Obj.SetActive(true);                    
                }

                if(Background.Obj.activeSelf){
                    StartCoroutine("_Background");
                }

                break;

                case TypeShadow.None:
                if(Background.Obj.activeSelf){
                    StartCoroutine("_Background");
                }

                if(OnSides.Obj.activeSelf){
                    StartCoroutine("_OnSide");
                }

                break;

                default:
                return;                
            }
        }

        //Coroutines
        IEnumerator _OnSide(){
            OnSides.Anim.SetTrigger(OnSides.QuitParam);
            yield return new WaitForSeconds(OnSides.TimeRemove);
            OnSides.Obj.SetActive(false);
        }

        IEnumerator _Background(){
            Background.Anim.SetTrigger(Background.QuitParam);
            yield return new WaitForSeconds(Background.TimeRemove);
            Background.Obj.SetActive(false);
        }
    }

    [System.Serializable]
    public class ShadowElement{
        public GameObject Obj;
        public Animator Anim;
        /// <summary>
        /// The name of the Animator trigger that starts this layer's exit animation.
        /// </summary>
        public string QuitParam;
        /// <summary>
        /// The number of seconds, up to 1, to wait after the trigger before deactivating.
        /// </summary>
        [Range(0f, 1f)]
        public float TimeRemove;
    }
}
