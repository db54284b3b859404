/*
 * Keeps at most one of two UI shadows shown at a time: a background shadow or side shadows.
 * Enabling one activates it if hidden and starts removal of the other if visible; disabling either
 * removes both. Removal sets the shadow's animator bool, waits TimeToRemove, then deactivates its
 * object, so a shadow stays visible while its exit animation plays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace TelneTec
{
    public class ShadowsControl : MonoBehaviour
    {
        [Header("Type of Shadows")]
        public ShadowsOnUI BackgroundShadow;
        public ShadowsOnUI SideShadows;


        #region Background Shadow Controller
        public void SetActiveBackgroundShadow(bool State)
        {
            if (State)
            {
                // If this shadow is already visible, nothing changes and the other shadow is not
                // removed either.
                if (!BackgroundShadow.GameObj.activeSelf)
                {
                    BackgroundShadow.GameObj.SetActive(true);

                    if (SideShadows.GameObj.activeSelf)
                    {
                        StartCoroutine("RemoveSidShadow");
                    }
                }
            }
            else
            {
                if (BackgroundShadow.GameObj.activeSelf)
                {
                    StartCoroutine("RemoveBGShadow");
                }
                if (SideShadows.GameObj.activeSelf)
                {
                    StartCoroutine("RemoveSidShadow");
                }
            }
        }

        IEnumerator RemoveBGShadow()
        {
            BackgroundShadow.Anim.SetBool(BackgroundShadow.RemoveAnim, true);
            yield return new WaitForSeconds(BackgroundShadow.TimeToRemove);
            BackgroundShadow.GameObj.SetActive(false);
        }
        #endregion






        #region Side Shadows Controller

        public void SetActiveSideShadows(bool State)
        {
            if (State)
            {
                if (!SideShadows.GameObj.activeSelf)
                {
                    SideShadows.GameObj.SetActive(true);

                    if (BackgroundShadow.GameObj.activeSelf)
                    {
                        StartCoroutine("RemoveBGShadow");
                    }
                }
            }
            else
            {
                // Turning side shadows off also removes the background shadow, the same as
                // SetActiveBackgroundShadow(false).
                if (BackgroundShadow.GameObj.activeSelf)
                {
                    StartCoroutine("RemoveBGShadow");
                }
                if (SideShadows.GameObj.activeSelf)
                {
                    StartCoroutine("RemoveSidShadow");
                }
            }
        }

        IEnumerator RemoveSidShadow()
        {
            SideShadows.Anim.SetBool(SideShadows.RemoveAnim, true);
            yield return new WaitForSeconds(SideShadows.TimeToRemove);
            SideShadows.GameObj.SetActive(false);
        }

        #endregion





    }
}
