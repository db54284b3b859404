/*
 * Shows a level's progress as five cumulative milestone markers and a plate that is either in
 * progress or complete. LoadProgress reads the fraction for levelSettings.levelNumber from the
 * current module and hands it to SetPointProgress. That method switches each marker against its
 * own threshold and then sets the plate. FloatingAdvance works on its own: it caps a value at 1
 * and mirrors it into an Image fill, and LoadProgress never touches it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace GameplayBasics
{
    public class LevelProgressPanelCtrl : MonoBehaviour
    {
        [Header("Level Progress Data")]
        public LevelEnvironmentSettings levelSettings;

        [Header("UI Objects")]
        public GameObject pointA;
        public GameObject pointB;
        public GameObject pointC;
        public GameObject pointD;
        public GameObject pointE;

        [Space]
        public GameObject PlateInProgress;
        public GameObject PlateComplete;

        [Header("UI Elements")]
        public Image FloatingAdvanceImg;
        /// <summary>
        /// Backing field for FloatingAdvance; a value set in the inspector skips both the cap and
        /// the image update.
        /// </summary>
        [SerializeField] float floatingAdvance;

        /// <summary>
        /// Last value read by LoadProgress; it is only used to drive the markers and the log line.
        /// </summary>
        float currentProgress;

        public float FloatingAdvance
        {
            get
            {
                return floatingAdvance;
            }

            set
            {
                // Values above 1 are capped, so 1.3 fills the image fully. Values below 0 pass
                // through unchanged.
                if(value <= 1.0f)
                {
                    floatingAdvance = value;
                }
                else if(value > 1.0f)
                {
                    floatingAdvance = 1;
                }

                FloatingAdvanceImg.fillAmount = floatingAdvance;
            }
        }

        public void LoadProgress()
        {
            // Treated as a completion fraction, matching the 0.2 to 1.0 thresholds below.
            currentProgress = levelSettings.CurrentModule.GetLevelProgress(levelSettings.levelNumber);
            
            SetPointProgress(currentProgress);
            Debug.Log("LoadProgress() : " + currentProgress.ToString());
        }

        void SetPointProgress(float progress)
        {
            SetPointA(progress);
            SetPointB(progress);
            SetPointC(progress);
            SetPointD(progress);
            SetPointE(progress);

            SetPlate(progress);
        }

        public void SetPlate(float value)
        {
            // This is an exact float comparison: only exactly 1.0 shows PlateComplete, and 0.999
            // still shows in progress. A value above 1 lights pointE (>= 1) but keeps the
            // in-progress plate.
            if(value != 1.0f)
            {
                PlateInProgress.SetActive(true);
                PlateComplete.SetActive(false);
            }
            else
            {
                PlateInProgress.SetActive(false);
                PlateComplete.SetActive(true);
            }
        }

        void SetPointA(float value)
        {
            // Markers are cumulative. Progress 0.5 shows A and B (0.2 and 0.4) and hides C, D and
            // E.
            if (value >= 0.2)
            {
                pointA.SetActive(true);
            }
            else
            {
                pointA.SetActive(false);
            }
        }

        void SetPointB(float value)
        {
            if (value >= 0.4)
            {
                pointB.SetActive(true);
            }
            else
            {
                pointB.SetActive(false);
            }
        }
        void SetPointC(float value)
        {
            if (value >= 0.6)
            {
                pointC.SetActive(true);
            }
            else
            {
                pointC.SetActive(false);
            }
        }
        void SetPointD(float value)
        {
            if (value >= 0.8)
            {
                pointD.SetActive(true);
            }
            else
            {
                pointD.SetActive(false);
            }
        }
        void SetPointE(float value)
        {
            if (value >= 1.0f)
            {
                pointE.SetActive(true);
            }
            else
            {
                pointE.SetActive(false);
            }
        }
    }
}
