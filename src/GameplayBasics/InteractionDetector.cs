/*
 * Copies pointer press and release on this UI element into the Interacting flag of the linked
 * lighthouse interaction UI.
 */
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    public class InteractionDetector : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Header("Interaccion con UI")]
        public LighthouseInteractionUI interactionUI;

        public void OnPointerDown(PointerEventData eventData)
        {
            interactionUI.Interacting = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            interactionUI.Interacting = false;
        }

        /// <summary>
        /// Clears the flag without a pointer-up event.
        /// </summary>
        public void ReleaseDetectionObstruction()
        {
            StartCoroutine("_ReleaseDetectionObstruction");
        }

        IEnumerator _ReleaseDetectionObstruction()
        {
            // Waiting one frame means the flag is cleared on the next frame, not during the
            // current one.
            yield return null;
            interactionUI.Interacting = false;
        }
    }

}
