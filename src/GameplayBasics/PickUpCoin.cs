/*
 * Prepares a fixed pool of coin destruction effects in Awake: each effect gets the configured
 * duration and the character's position, and starts inactive. ShowEffect enables the first
 * inactive effect and does nothing when every effect is already playing.
 */
using UnityEngine;

namespace GameplayBasics
{
    public class PickUpCoin : MonoBehaviour
    {
        [Header("List of Effects")]
        public EffectDestructionCoins[] effectCoin = new EffectDestructionCoins[] { };

        [Header("Data")]
        public RunnerCharacterControl RunnerCtrl;
        [Range(0, 1)]
        public float effectDuration;

        private void Awake()
        {
            for (int i=0; i<effectCoin.Length; i++)
            {
                effectCoin[i].SetDuration(effectDuration);
                effectCoin[i].gameObject.SetActive(false);
                // This reads RunnerCtrl's character during Awake, so that reference must already
                // exist at that point.
                effectCoin[i].playerPos = RunnerCtrl.character.ObjectPos;
            }
        }
        
        public void ShowEffect()
        {
            GameObject effect = GetObjectEffect();
            if (effect == null) return;
            effect.SetActive(true);
        }

        GameObject GetObjectEffect()
        {
            for (int i=0; i<effectCoin.Length; i++)
            {
                if (!effectCoin[i].gameObject.activeInHierarchy)
                {
                    return effectCoin[i].gameObject;
                }
            }
            return null;
        }

    }

}
