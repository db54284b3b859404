/*
 * Attached to each page of the book. At Awake it detects which closing component the page carries,
 * preferring ControlPanelEvents over SimpleFlexAnimation, and forwards Remove_Page and the closing
 * duration to it. Enabling the page registers it as the controller's currentPage, which
 * PagesEventController uses to close the page and time the next one. With neither component,
 * Remove_Page does nothing and ClosingTime returns 0.
 */
using TelneTec;
using Flex;
using GameSettings;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BookLevels.Pages
{
    public class ControlPageObject : MonoBehaviour
    {
        public enum TypeAnimObject {None, SimpleAnim, PanelEvents};
        [Header("Elements")]
        public PagesEventController pagesEventCtrl;
        [Range(0, 30), Tooltip("Duracion de la animaicion o el soundtrack de la pagina")]
        public float DurationPage;

        [Header("Audio")]
        public bool UseAudio;
        public GameSettingsCtrl GameSettings;

        private ControlPanelEvents local_ControlPanelEvents;
        private SimpleFlexAnimation local_SimpleFlexAnimation;
        /// <summary>
        /// Stays at its default, None, when no supported component is found.
        /// </summary>
        private TypeAnimObject typeAnim;

        void Awake()
        {
            if (GetComponent<ControlPanelEvents>())
            {
                local_ControlPanelEvents = GetComponent<ControlPanelEvents>();
                typeAnim = TypeAnimObject.PanelEvents;
            }
            else if (GetComponent<SimpleFlexAnimation>())
            {
                local_SimpleFlexAnimation = GetComponent<SimpleFlexAnimation>();
                typeAnim = TypeAnimObject.SimpleAnim;
            }
        }

        private void OnEnable()
        {
            pagesEventCtrl.currentPage = this;
        }

        public void Remove_Page()
        {
            if (typeAnim == TypeAnimObject.PanelEvents)
            {
                local_ControlPanelEvents.ClosePanel();
            }
            else if (typeAnim == TypeAnimObject.SimpleAnim)
            {
                local_SimpleFlexAnimation.PlayClosingAnimation();
            }
        }

        /// <summary>
        /// For example, a closing time of 0.5 s plus a DurationPage of 8 gives 8.5 s.
        /// </summary>
        public float ForcedLifeTime()
        {
            return ClosingTime() + DurationPage;
        }

        public float ClosingTime()
        {
            if (typeAnim == TypeAnimObject.PanelEvents)
            {
                return local_ControlPanelEvents.ClosingTime;
            }
            else if (typeAnim == TypeAnimObject.SimpleAnim)
            {
                return local_SimpleFlexAnimation.TimeRemove;
            }
            return 0f;
        }
    }
}
