/*
 * Plays an object's closing animation through an Animator trigger and deactivates the object after
 * timeRemove seconds.
 */
using UnityEngine;
using System.Collections;

namespace Flex
{
    public class SimpleFlexAnimation : MonoBehaviour
    {

        [Header("Propiedades del Objeto")]
        [SerializeField]
        [Tooltip("Tiempo antes de deshabilitar el objeto.")]
        [Range(0f,3.5f)]
        private float timeRemove;
        public float TimeRemove {
            get {
                return timeRemove;
            }
        }

        [Tooltip("Componente Animator.")]
        public Animator Anim;

        [SerializeField]
        [Tooltip("Nombre del parametro que ejecuta la animacion de cierre.")]
        private string ParameterQuit;


        //Funciones Especializadas
        public void PlayClosingAnimation()
        {
            // Unity cannot start coroutines on an inactive object, so an object that is already
            // hidden is skipped.
            if(gameObject.activeSelf)
            {
                Anim.SetTrigger(ParameterQuit);
                StartCoroutine("ClosingCounter");
            }            
        }

        IEnumerator ClosingCounter(){
            // This wait uses real time, so the countdown still finishes when Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(TimeRemove);
            // Checked again because the object may have been hidden during the wait.
            if(gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
