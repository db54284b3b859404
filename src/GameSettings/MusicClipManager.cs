/*
 * Switches from the waiting track to the main music: when WaitingMusic is playing, MusicManager
 * fades it out and, after DistanceTime scaled seconds, starts its own Music source. If
 * WaitingMusic is not playing, nothing happens.
 */
using System.Collections;
using UnityEngine;

namespace GameSettings
{
    public class MusicClipManager : MonoBehaviour
    {
        [Header("Game Settings Music")]
        public MusicManager musicManager;

        [Space]
        public AudioSource MainMusic;
        public AudioSource WaitingMusic;

        [Space]
        [Range(0,1)]
        public float DistanceTime;
       

        public void SetsMainMusic()
        {
            StartCoroutine("_SetsMainMusic");
        }
        IEnumerator _SetsMainMusic()
        {
            if (WaitingMusic.isPlaying)
            {
                musicManager.FadeOut_OnAudio(WaitingMusic);
                // The fade runs in MusicManager's coroutine, so this wait overlaps it rather than
                // following it.
                yield return new WaitForSeconds(DistanceTime);
                musicManager.PlayMusic();
                yield return new WaitForSeconds(0.2f);
            }
        }

        public void PlayWaitingMusic()
        {
            WaitingMusic.Play();
        }

        public void SetWaitingMusicVolume(float Volume)
        {
            WaitingMusic.volume = Volume;
        }
    }
}
