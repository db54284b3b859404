/*
 * Handles gameplay music: one Music source switches between a lobby clip and a standard clip, and
 * the wind and rain FX are faded between maximum and pause volumes. The saved Music flag decides
 * at Start and on a clip change whether music plays, and PlayMusic and FadeOutMusic write the flag
 * back through Set. IsPause remembers whether the pause volume applies so that PlayMusic picks the
 * right level. Fades step 0.1 every 0.04 real seconds, so they run during a timeScale 0 pause.
 */
using Flex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameSettings
{
    public class MusicManagerGamePlay : MonoBehaviour
    {
        [Header("Datos del Modulo")]
        public GameSettingsCtrl gameSettings;
        public ButtonToggleOnEvent MusicBtn;

        [Header("Audio Sources")]
        public AudioSource Music;
        public AudioSource FxWind;
        public AudioSource FxRain;

        [Header("Audio Clips")]
        public AudioClip StandardMusic;
        public AudioClip LobbyMusic;

        [Header("Audio Volumes")]
        [Range(0, 1)]
        public float MusicMaxVolume;
        [Range(0, 1)]
        public float MusicPauseVolume;

        [Range(0, 1)]
        public float fxMaxVolume;
        [Range(0, 1)]
        public float fxPauseVolume;

        /// <summary>
        /// Set by the pause and restore methods after their fade starts; only PlayMusic reads it.
        /// </summary>
        bool IsPause;
        /// <summary>
        /// Handle of the last music fade-out, kept so PlayMusic can cancel it before raising the
        /// volume.
        /// </summary>
        Coroutine musicFadeOut;
        /// <summary>
        /// Holds at most one running fade per source; FadeIn replaces the entry on each call.
        /// </summary>
        readonly Dictionary<AudioSource, Coroutine> fadesIn = new Dictionary<AudioSource, Coroutine>();

        // Awake is called when the script instance is being loaded.
        void Awake()
        {
            // The lobby clip plays first; SetStandardMusic switches to the other clip later.
            Music.clip = LobbyMusic;
            if (MusicBtn != null)
            {
                MusicBtn.SetAppearance(CheckMusicSettings());
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            if (CheckMusicSettings())
            {
                PlayMusic();
            }
        }

        public void SetStandardMusic()
        {
            Music.clip = StandardMusic;

            if (CheckMusicSettings())
            {
                PlayMusic();
            }
        }

        public void PlayMusic()
        {
            // Without this, an earlier fade-out would keep lowering the volume and then stop the
            // source.
            if (musicFadeOut != null) StopCoroutine(musicFadeOut);

            if (!IsPause) Music.volume = MusicMaxVolume;
            else Music.volume = MusicPauseVolume;

            if (!Music.isPlaying)
            {
                Music.Play();
            }

            // Saving here means a manual play also turns the stored music setting on.
            Set(true);
        }

        public void SetPauseMusicVolume()
        {
            FadeIn(Music, MusicPauseVolume);
            IsPause = true;
        }

        public void RestoreMusicVolume()
        {
            FadeIn(Music, MusicMaxVolume);
            IsPause = false;
        }

        public void SetPauseFXVolume(AudioSource Fx)
        {
            FadeIn(Fx, fxPauseVolume);
        }

        public void RestoreFXVolume(AudioSource Fx)
        {
            FadeIn(Fx, fxMaxVolume);
        }

        // A new fade of a source stops the one still running on it, or both would run forever.
        void FadeIn(AudioSource audio, float to)
        {
            if (fadesIn.TryGetValue(audio, out Coroutine running) && running != null) StopCoroutine(running);
            fadesIn[audio] = StartCoroutine(_FadeInAudio(audio, to));
        }

        IEnumerator _FadeInAudio(AudioSource audio, float to)
        {
            // The direction is chosen once, and the loop stops on the first step that reaches or
            // passes the target: from 1.0 toward a pause volume of 0.35 it ends at 0.3.
            if(audio.volume > to)
            {
                while (audio.volume > to)
                {
                    audio.volume -= 0.1f;
                    yield return new WaitForSecondsRealtime(0.04f);
                }
            }
            else if(to > audio.volume)
            {
                while (audio.volume < to)
                {
                    audio.volume += 0.1f;
                    yield return new WaitForSecondsRealtime(0.04f);
                }
            }
        }

        /// <summary>
        /// Fades and stops the music without touching the saved flag, unlike FadeOutMusic.
        /// </summary>
        public void FadeOut()
        {
            musicFadeOut = StartCoroutine("_FadeOutAudio", Music);
        }

        public void FadeOutMusic()
        {
            musicFadeOut = StartCoroutine("_FadeOutAudio", Music);
            Set(false);
        }

        public void FadeOutFx()
        {
            // These fades are not stored, so neither PlayMusic nor FadeIn cancels them.
            StartCoroutine("_FadeOutAudio", FxRain);
            StartCoroutine("_FadeOutAudio", FxWind);
        }

        IEnumerator _FadeOutAudio(AudioSource audio)
        {
            while (audio.volume > 0)
            {
                audio.volume -= 0.1f;
                yield return new WaitForSecondsRealtime(0.04f);
            }
            audio.Stop();
        }

        public bool CheckMusicSettings()
        {
            return gameSettings.basicSettings.Data1.Music;
        }

        public void SetFXDefault()
        {
            FxRain.volume = fxMaxVolume;
            FxWind.volume = fxMaxVolume;
        }

        /// <summary>
        /// Only persists the flag and updates the button; starting or stopping audio is left to the
        /// caller.
        /// </summary>
        public void Set(bool Activity)
        {
            if (Activity == true)
            {
                gameSettings.basicSettings.Data1.Music = true;
                gameSettings.basicSettings.Save();
                if (MusicBtn != null)
                {
                    MusicBtn.SetAppearance(true);
                }
            }
            else
            {
                gameSettings.basicSettings.Data1.Music = false;
                gameSettings.basicSettings.Save();
                if (MusicBtn != null)
                {
                    MusicBtn.SetAppearance(false);
                }

            }
        }
    }
}
