/*
 * Shows and hides a horizontal row of card groups and sizes its content to fit. OpenGroups
 * activates the container, then every group, and after layout has run sets the content width to
 * the layout's preferred width. RemoveGroups closes every group panel and hides the container once
 * the closing has had time to play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameCards{

    public class CardGroupManager : MonoBehaviour
    {
        [Header("Cards Groups")]
        public CardsGroups[] cardsGroups = new CardsGroups[0];
        public GameObject Content;
        public RectTransform ContentRect;
        public UnityEngine.UI.HorizontalLayoutGroup ContentLayout;

        [Range(0,1)] public float WaitTime;

        public void OpenGroups(){
            StartCoroutine("_OpenGroups");
        }
        IEnumerator _OpenGroups(){
            yield return new WaitForSeconds(WaitTime);
            Content.SetActive(true);

            yield return new WaitForEndOfFrame();

            for (int i = 0; i < cardsGroups.Length; i++)
            {
                cardsGroups[i].GroupObject.SetActive(true);
            }

            // Waiting for end of frame lets the layout group compute its preferred width with the
            // newly active groups.
            yield return new WaitForEndOfFrame();

            ContentRect.sizeDelta = new Vector2(preferredWidth(), ContentRect.sizeDelta.y);
        }

        public void RemoveGroups(){
            StartCoroutine("_RemoveGroups");
        }
        IEnumerator _RemoveGroups(){

            float time = 0;

            for (int i = 0; i < cardsGroups.Length; i++)
            {
                cardsGroups[i].GroupPanelEvent.ClosePanel();
                // Only the last group's closing time is used as the wait; an empty array waits 0
                // seconds.
                if(i == cardsGroups.Length - 1){
                    time = cardsGroups[i].GroupPanelEvent.ClosingTime;
                }
            }

            yield return new WaitForSeconds(time);

            yield return new WaitForEndOfFrame();

            Content.SetActive(false);
        }

        float preferredWidth(){
            return ContentLayout.preferredWidth;
        }
    }

    [System.Serializable]
    public class CardsGroups{
        [Header("Cards Groups")]
        public TelneTec.ControlPanelEvents GroupPanelEvent;
        public GameObject GroupObject;
    }
}
