/*
 * Shows and hides the in-game HUD as one unit. Active switches on the player status panel, level
 * visuals, progress panel, card slot bar, booster bar and statistics. Remove plays closing
 * animations and disables input instead of deactivating objects. Whether the card bar and progress
 * panel appear depends on levelSettings: the level number and whether level 1 of the current
 * module is complete.
 */
using Flex;
using GameCards;
using CardHolder = GameCards.CardHolder;
using System.Collections.Generic;
using UnityEngine;

namespace GameplayBasics
{
    public class GameplayViewerControl : MonoBehaviour
    {
        [Header("Gameplay Viewer Control")]
        public PlayerStatusCtrl playerStatus;

        [Space]
        public GameObject levelsAspects;
        public SimpleFlexAnimation levelsAspectsAnim;

        [Space]
        public GameStatisticsUI gameStatistics;

        [Space]
        public CardHolder.CardControlBar slotsBarCtrl;

        [Space]
        public GameObject BoosterBarObj;
        public Animator BoosterBarAnim;
        public string HideBoosterBar;

        [Space]
        public LevelProgressPanelCtrl levelProgressPanel;

        [Header("Data")]
        public LevelEnvironmentSettings levelSettings;

        public void Active()
        {
            // Activating an inactive object runs PlayerStatusCtrl.OnEnable, which itself calls
            // Active, so the explicit call can run it twice on the first show.
            playerStatus.gameObject.SetActive(true);
            playerStatus.Active();

            if(levelsAspects.activeSelf == false)
            {
                levelsAspects.SetActive(true);
            }

            CheckProgressStatusModule();

            // On level 1 the card slot bar stays hidden until level 1 is complete, and ShowButtons
            // is not called on this path.
            if (levelSettings.levelNumber == 1)
            {
                if (levelSettings.CurrentModule.LevelIsComplete(1))
                {
                    slotsBarCtrl.gameObject.SetActive(true);
                }
                else
                {
                    slotsBarCtrl.gameObject.SetActive(false);
                }
            }
            else
            {
                // On every other level the bar is always shown and its buttons revealed.
                if (slotsBarCtrl.gameObject.activeSelf == false)
                {
                    slotsBarCtrl.gameObject.SetActive(true);
                }

                slotsBarCtrl.ShowButtons();
            }

            if(BoosterBarObj.activeSelf == false)
            {
                BoosterBarObj.SetActive(true);
            }

            // HideBoosterBar names an animator bool parameter; Active clears it and Remove sets it
            // true.
            BoosterBarAnim.SetBool(HideBoosterBar, false);

            gameStatistics.gameObject.SetActive(true);
        }

        public void Remove()
        {
            // Nothing is deactivated here; hiding is left to the called components and the
            // animator.
            slotsBarCtrl.HideButtons();

            playerStatus.Remove();
            levelsAspectsAnim.PlayClosingAnimation();

            BoosterBarAnim.SetBool(HideBoosterBar, true);
        }

        public void CheckProgressStatusModule()
        {
            // The progress panel only appears once level 1 of the current module is complete, and
            // its progress is only loaded in that case.
            if (levelSettings.CurrentModule.LevelIsComplete(1))
            {
                levelProgressPanel.gameObject.SetActive(true);

                levelProgressPanel.LoadProgress();
            }
            else
            {
                levelProgressPanel.gameObject.SetActive(false);
            }
        }
    }
}
