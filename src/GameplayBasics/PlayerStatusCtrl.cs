/*
 * Drives the player HUD panel: pause button state, agent name and portrait, and a life bar. A life
 * drop is shown in two layers. One RedBarObj overlay flashes for RedBarVisibleTime, with its
 * paired LifeRedBar image fixed at the old life. Meanwhile LifeBar either jumps to the new value
 * or drains toward it over time. LifeValue holds the last life fraction, and each drop path reads
 * it before overwriting it.
 */
using Flex;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GameplayBasics
{
    public class PlayerStatusCtrl : MonoBehaviour
    {
        [Header("UI Elements")]
        public Button PauseBtn;
        [Space]
        public Image AgentProfile;
        public Text AgentName;
        [Space]
        public SimpleFlexAnimation Panel;

        [Header("Life")]
        public Image LifeBar;

        /// <summary>
        /// RedBarObj and LifeRedBar are indexed together, so LifeRedBar needs at least as many
        /// entries as RedBarObj.
        /// </summary>
        [Space] public GameObject[] RedBarObj = new GameObject[0];
        public Image[] LifeRedBar = new Image[0];

        [Range(0, 1)]
        public float RedBarVisibleTime;

        private float LifeValue;

        private int cycleCounter;

        private void OnEnable()
        {
            Active();
        }

        public void Active()
        {
            PauseBtn.interactable = true;
            // Hides every red overlay so that CheckActive sees them all as free.
            for(int i = 0; i < RedBarObj.Length;i++) { RedBarObj[i].SetActive(false); }
        }

        public void Remove()
        {
            PauseBtn.interactable = false;
            Panel.PlayClosingAnimation();
        }

        public void SetAgentData(string name, Sprite profile)
        {
            AgentName.text = name;
            AgentProfile.sprite = profile;
        }

        public void Set_InitialLife(float val)
        {
        }

        /// <summary>
        /// Instant variant: the old LifeValue goes into a free red bar before being replaced, so
        /// the red strip marks the lost amount while LifeBar jumps straight to val.
        /// </summary>
        public void Update_FulminateLife(float val)
        {
            int index = CheckActive();

            // A coroutine can only start on an active object. When inactive, the red bar's fill
            // still updates, but the bar is not flashed.
            if (gameObject.activeSelf)
                StartCoroutine("_ShowRedBar", index );

            // This must come before LifeValue is overwritten, because the red bar has to show the
            // life before the hit.
            LifeRedBar[index].fillAmount = LifeValue;

            LifeValue = val;

            LifeBar.fillAmount = LifeValue;
        }

        public void UpdateStatusLife(float val, bool reduce)
        {
            if (reduce)
            {
                int index = CheckActive();

                if (gameObject.activeSelf )
                    StartCoroutine("_ShowRedBar", index );

                LifeRedBar[index].fillAmount = LifeValue;

                LifeValue = val;

                if (gameObject.activeSelf)
                    StartCoroutine("_LifeReduction");
            }
            else
            {
                // An increase or reset shows no red flash and sets the bar directly.
                LifeValue = val;
                LifeBar.fillAmount = val;
            }
        }

        IEnumerator _LifeReduction()
        {
            // The drain step is fixed from the gap at the start: each step removes
            // remove*deltaTime*8. For example, a 0.3 gap at 60 fps removes 0.04 per step, with a
            // 0.02 s real-time pause between steps.
            float remove = LifeBar.fillAmount - LifeValue;

            // A bar already at or below 0.01 snaps to the target instead of draining.
            if (LifeBar.fillAmount > 0.01)
            {
                while (LifeBar.fillAmount > LifeValue)
                {
                    LifeBar.fillAmount -= remove * Time.deltaTime * 8;

                    yield return new WaitForSecondsRealtime(0.02f);
                }

                // The last step can drop below LifeValue and is not pulled back, but while any
                // life remains the fill is kept at 0.02 or more.
                if (LifeValue > 0 && LifeBar.fillAmount < 0.02f) { LifeBar.fillAmount = 0.02f; }
            }
            else { LifeBar.fillAmount = LifeValue; }

        }

        IEnumerator _ShowRedBar(int ind)
        {
            RedBarObj[ind].SetActive(true);
            yield return new WaitForSecondsRealtime(RedBarVisibleTime);
            RedBarObj[ind].SetActive(false);
        }

        /// <summary>
        /// Returns the first overlay not active in the hierarchy. If all are showing, index 0 is
        /// reused, and the earlier coroutine on it still hides it at its own time.
        /// </summary>
        int CheckActive()
        {
            for (int a = 0; a < RedBarObj.Length; a++)
            {
                if (RedBarObj[a].activeInHierarchy == false)
                {
                    return a;
                }
            }

            return 0;
        }
    }
}
