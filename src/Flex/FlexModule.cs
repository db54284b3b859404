/*
 * One menu screen in the Flex system. When enabled, it registers with the FlexBox as the current
 * module, applies its shadow, blur and title bar settings, fires OnActive and, after OpeningOffset
 * seconds, fires OpeningWithOffset. Leaving runs OnRemove, waits OnRemoveOffset seconds, then
 * activates the next or previous menu and deactivates itself. Back navigation is blocked for that
 * whole wait.
 */
using System.Collections;
using UnityEngine;

namespace Flex
{
    public class FlexModule : MonoBehaviour
    {
        //Public Variables
        [Header("Modulo de Flex")]
        [Tooltip("'FlexBox' Script que controla las variables del entorno general del UI")]
        public FlexBox flexBox;

        [Space]
        public GameObject PreviousMenu;

        [Header("Variables de Entorno del UI")]
        public TypeShadow Shadow;
        public bool Blur;
        [Space]
        public TypeTopBar TopBar;
        public ListTranslations TitleText;

        [Header("Eventos del Modulo")]
        public ObjectEvents ObjEvents;
        
        //Events Motors
        void OnEnable() {
            // Turns back navigation on again, since the previous module's exit left it off.
            flexBox.ActiveBackTo = true;
            flexBox.CurrentModule = this;
            
            //Environment Variables Assignation
            flexBox.Shadow.Set(Shadow);
            flexBox.SetBlur(Blur);
            flexBox.SetTitleBar(TopBar,TitleText);
            
            //Events
            ObjEvents.OnActive.Invoke();
            StartCoroutine("_OpeningOffset");          
        }

        //Coroutines
        IEnumerator _OpeningOffset(){
                yield return new WaitForSeconds(ObjEvents.OpeningOffset);
                ObjEvents.OpeningWithOffset.Invoke();
        }


        //Custom Functions
        public void OnRemoveAndOpen(GameObject NextMenu){
            StartCoroutine("_OnRemoveAndOpen",NextMenu);
        }

        IEnumerator _OnRemoveAndOpen(GameObject NextMenu){
            // Blocked before the delay so BackTo cannot start a second removal while this one is
            // waiting.
            flexBox.ActiveBackTo = false;
            ObjEvents.OnRemove.Invoke();
            yield return new WaitForSeconds(ObjEvents.OnRemoveOffset);
            NextMenu.SetActive(true);
            // Deactivating also stops this object's coroutines, including a pending _OpeningOffset
            // if the module leaves before OpeningOffset has elapsed.
            gameObject.SetActive(false);
        }

        public void OnRemove(){
            StartCoroutine("_OnRemove");
        }

        IEnumerator _OnRemove(){
            flexBox.ActiveBackTo = false;
            ObjEvents.OnRemove.Invoke();
            yield return new WaitForSeconds(ObjEvents.OnRemoveOffset);

            // With no PreviousMenu set, the module just closes and no menu opens in its place.
            if(PreviousMenu){
                PreviousMenu.SetActive(true);
            }

            gameObject.SetActive(false);
        }
    }
    
    [System.Serializable]
    public class ObjectEvents{
        [Header("Al Habilitar")]
        public UnityEngine.Events.UnityEvent OnActive;
        
        [Header("Evento Inicial con Retraso")]
        [Range(0f,1f)]
        [Tooltip("Tiempo de espera antes de ejecutar el metodo una vez activado el modulo.")]
        public float OpeningOffset;
        public UnityEngine.Events.UnityEvent OpeningWithOffset;

        /// <summary>
        /// OnRemoveOffset is how long OnRemove's effects run before the object is deactivated, from
        /// 0 to 1 second.
        /// </summary>
        [Header("Al Remover")]
        [Range(0f,1f)]
        [Tooltip("Tiempo para deshabilitar el objeto despues de ejecutar el metodo.")]
        public float OnRemoveOffset;
        public UnityEngine.Events.UnityEvent OnRemove;
    }
}
