/*
 * Holds the starting downsample, blur size and blur iteration count for a blur effect as a data
 * asset.
 */
using UnityEngine;

namespace TelneTec.ImageEffectsSettings
{
    [CreateAssetMenu(menuName = "Flex UI/Data Configuration/BlurSettings")]
    public class BlurSettings : ScriptableObject
    {
        [Header("Datos Iniciales")]
        public int DownSample;
        public int BlurSize;
        public int BlurIterations;


    }
}
