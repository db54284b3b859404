/*
 * Holds the player's life as a value from 0 to 1 and applies damage by tier. It forwards each
 * change to PlayerStatusCtrl and turns on one more low-life screen overlay per hit. Damage amounts
 * are injected through write-once setters.
 */
using UnityEngine;
using System;

namespace GameplayBasics
{
    public class CharacterDataControl : MonoBehaviour
    {
        [Header("Character Data")]
        [SerializeField] [Range(0, 1f)] private float life;
        public PlayerStatusCtrl playerStatus;
        public EventsSpecialObjects eventsSpecialOb;
        public GameObject[] screenLowerLife = new GameObject[] { };

        private float softLifeDamage;
        private float mediumLifeDamage;
        private float strongLifeDamage;


        public float Life
        {
            get
            {
                return life;
            }
        }

        /// <summary>
        /// Returns the soft damage amount, the smallest tier as named.
        /// </summary>
        public float MinimalLife
        {
            get
            {
                return softLifeDamage;
            }
        }

        public float SoftLifeDamage
        {
            get
            {
                return this.softLifeDamage;
            }

            // A value is stored only while the current one is 0, so the first non-zero assignment
            // sticks and later ones are ignored.
            set
            {
                if (softLifeDamage == 0)
                {
                    softLifeDamage = value;
                }
            }
        }

        public float MediumLifeDamage
        {
            get
            {
                return this.mediumLifeDamage;
            }

            set
            {
                if (mediumLifeDamage == 0)
                {
                    mediumLifeDamage = value;
                }
            }
        }

        public float StrongLifeDamage
        {
            get
            {
                return this.strongLifeDamage;
            }

            set
            {
                if (strongLifeDamage == 0)
                {
                    strongLifeDamage = value;
                }
            }
        }


        void Start()
        {
            life = 1;
            playerStatus.UpdateStatusLife(life, false);
        }


        /// <summary>
        /// Damage applies only while life is above 0, but it is not clamped. For example, life 0.1
        /// minus a medium hit of 0.3 leaves -0.2.
        /// </summary>
        public void ReducesLife(LifeDamage type)
        {
            if (type == LifeDamage.Soft)
            {
                if(Life > 0)
                {
                    life -= SoftLifeDamage;
                }
            }

            if (type == LifeDamage.Medium)
            {
                if(Life > 0)
                {
                    life -= MediumLifeDamage;
                }
            }

            if (type == LifeDamage.Strong)
            {
                if(Life > 0)
                {
                    life -= StrongLifeDamage;
                }
            }

            // Runs even when no damage was subtracted, so the status display refreshes on every
            // call.
            playerStatus.UpdateStatusLife(life, true);

            // Each call activates the next overlay that is still inactive. Once all are active,
            // nothing more is shown.
            GameObject lowerLife = Get_ScreenLowerLife();

            if(lowerLife != null)
            {
                lowerLife.SetActive(true);
            }
        }

        public void FulminateLife()
        {
            life = 0;
            playerStatus.Update_FulminateLife(life);

            GameObject lowerLife = Get_ScreenLowerLife();

            if (lowerLife != null)
            {
                lowerLife.SetActive(true);
            }
        }

        public void RestoresLife()
        {
            life = .5f;
            playerStatus.UpdateStatusLife(life, false);
        }

        private GameObject Get_ScreenLowerLife()
        {
            for (int i = 0; i < screenLowerLife.Length; i++)
            {
                // activeInHierarchy is also false when a parent is inactive, so such an overlay
                // counts as available.
                if (!screenLowerLife[i].activeInHierarchy)
                {
                    return screenLowerLife[i];
                }
            }

            return null;
        }
    }

    [Serializable]
    public class EventsSpecialObjects
    {
        public UnityEngine.Events.UnityEvent OnCoin;
        public UnityEngine.Events.UnityEvent OnScoreBoost;
        public UnityEngine.Events.UnityEvent OnX2Coins;
        public UnityEngine.Events.UnityEvent OnGoAheadPrelude;
    }
}
