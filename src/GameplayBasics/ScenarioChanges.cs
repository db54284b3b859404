/*
 * When ChangeScenery is called, switches at random between the main stage and a variant stage,
 * with odds that depend on the level number. When the tests flag is set, every call switches the
 * stage.
 */
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Maneja el cambio de los escenarios secundarios en cada nivel.
    /// </summary>
    public class ScenarioChanges : MonoBehaviour
    {
        [Header("Data")]
        public LevelEnvironmentSettings levelSettings;

        public bool tests;

        [Header("Objects")]
        public GameObject Stage_Main;
        public GameObject Stage_Variant_1;

        public void ChangeScenery()
        {
            if (!tests)
            {
                // Level 1 never changes its scenery.
                if (levelSettings.levelNumber != 1)
                {
                    if (levelSettings.levelNumber <= 3)
                        DecideChange(CalculateOdds(4));
                    else if (levelSettings.levelNumber > 3)
                        DecideChange(CalculateOdds(8));
                }
            }
            else
            {
                DecideChange(true);
            }
        }

        void DecideChange(bool change)
        {
            if (change)
            {
                // If the main stage is inactive, the main stage is restored and the variant is
                // hidden, whatever state the variant was in.
                if (Stage_Main.activeSelf)
                {
                    Stage_Variant_1.SetActive(true);
                    Stage_Main.SetActive(false);
                }
                else
                {
                    Stage_Variant_1.SetActive(false);
                    Stage_Main.SetActive(true);
                }
            }
        }

        bool CalculateOdds(int Max)
        {
            // The integer form of Random.Range excludes Max, so the values 0 and 1 mean no change.
            // Levels up to 3 change with a chance of 2 in 4, and levels above 3 with a chance of 6
            // in 8.
            int randomSelect = Random.Range(0, Max);
            Debug.Log("CalculateOdds() : " + randomSelect);
            if (randomSelect < 2)
                return false;
            return true;
        }
    }

}
