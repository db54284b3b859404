/*
 * An asset holding the clips that InteractionWithButton plays on pointer down, one per button
 * audio type; it is created from the asset menu.
 */
using UnityEngine;

namespace Flex
{
    [CreateAssetMenu(menuName ="Modules/Flex/Audio Box/Buttons")]
    public class AudioBoxButtons : ScriptableObject
    {
        [Header("Audio Box - Buttons")]
        public AudioClip Cover;
        public AudioClip Card;
        public AudioClip Bar;
        public AudioClip Navigation;
        public AudioClip Backspace;
        
        [Space]
        public AudioClip OpenLevel;
    }
}
