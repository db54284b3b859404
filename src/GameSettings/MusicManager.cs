/*
 * Drives the menu music and the ambient wind and rain sources from the saved Music flag. Awake
 * reads BasicSettings.Data1.Music, sets the toggle button, starts or stops the music, then puts
 * both FX sources at 0.7. Set applies a new flag, saves it and updates the button. When
 * DefaultMainMusic is off, starting and stopping are handed to the InsteadDoingPlay and
 * OnQuitMusic listeners instead of the Music source. Volume changes are coroutine fades of 0.1
 * every 0.04 real seconds, so they keep running while Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Flex;

namespace GameSettings
{
    public class MusicManager : MonoBehaviour
    {
        [Header("Datos del Modulo")]
        public GameSettingsCtrl gameSettings;

        [Header("Objects")]
        public AudioSource Music;
        [Range(0,1)]
        public float MaxMusicvolume;
        [Range(0, 1)]
        public float Maxvolume;
        public ButtonToggleOnEvent MusicBtn;
        public bool DefaultMainMusic;

        [Space]
        public AudioSource FxWind;
        public AudioSource FxRain;

        [Space]
        /// <summary>
        /// Se usa en el gameplay para cancelar la reproduccion de audios y delegarsela a otra clase.
        /// </summary>
        public UnityEvent InsteadDoingPlay;
        public UnityEvent OnQuitMusic;

        // Awake is called when the script instance is being loaded.
        void Awake()
        {
            if (MusicBtn != null)
            {
                // Reads whatever Data1 holds at this point, so the settings must already be loaded
                // for the button and music to match the saved flag.
                MusicBtn.SetAppearance(CheckMusicSettings());
            }
            SetMusic(CheckMusicSettings());

            checkAudio_Fx();
        }

        // Start is called before the first frame update
        void Start()
        {
            
        }

        public void PlayMusic()
        {
            Music.Play();
        }

        void checkAudio_Fx()
        {
            // Unity's object bool test skips sources that are not assigned.
            if (FxWind) FxWind.volume = 0.7f;
            if (FxRain) FxRain.volume = 0.7f;
        }

        /// <summary>
        /// Comrpueba el estado de la musica en BasicSettings accesado a traves de GameSettingsCtrl, le indica al boton la cual debe
        /// reflejar ese estado.
        /// </summary>
        public void CheckMusicStatus()
        {
            if (MusicBtn != null)
            {
                MusicBtn.SetAppearance(CheckMusicSettings());
            }
        }

        public bool CheckMusicSettings()
        {
            return gameSettings.basicSettings.Data1.Music;
        }

        void SetMusic(bool State)
        {
            if (State == true)
            {
                // Stopping by name works only because FadeOut starts _FadeOut by name; otherwise a
                // running fade would keep lowering the volume just set.
                StopCoroutine("_FadeOut");
                Music.volume = MaxMusicvolume;

                if (DefaultMainMusic)
                {
                    if (!Music.isPlaying)
                    {
                        Music.Play();
                    }
                }
                else
                {
                    InsteadDoingPlay.Invoke();
                }
            }
            else
            {
                // The fade ends with Music.Stop(), so turning music on again plays the track from
                // its beginning.
                if(DefaultMainMusic)
                    StartCoroutine("_FadeOut");
                else
                    OnQuitMusic.Invoke();
            }
        }
        /// <summary>
        /// Unlike SetMusic, this also persists the flag, rewriting the whole basic settings file,
        /// and updates the button.
        /// </summary>
        public void Set(bool Activity)
        {
            SetMusic(Activity);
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
        public void FadeOut()
        {
            StartCoroutine("_FadeOut");
        }
        IEnumerator _FadeOut()
        {
            // From 0.7 this takes seven steps, about 0.28 seconds of real time, before the source
            // is stopped.
            while (Music.volume > 0)
            {
                Music.volume -= 0.1f;
                yield return new WaitForSecondsRealtime(0.04f);
            }
            Music.Stop();
        }

        public void SetAudioVolume(AudioSource audio)
        {
            audio.volume = Maxvolume;
        }
        /// <summary>
        /// Sets both sources directly, so FxRain and FxWind must both be assigned here, unlike in
        /// checkAudio_Fx.
        /// </summary>
        public void SetNewVolumeFX(float Volume)
        {
            FxRain.volume = Volume;
            FxWind.volume = Volume;
        }
        public void RestoreVolumeFX()
        {
            // Two coroutines run side by side, one per source, each raising its own volume toward
            // Maxvolume.
            StartCoroutine("_RestoreVolumeFX", FxRain);
            StartCoroutine("_RestoreVolumeFX", FxWind);
        }
        IEnumerator _RestoreVolumeFX(AudioSource audio)
        {
            while (audio.volume < Maxvolume)
            {
                audio.volume += 0.1f;
                yield return new WaitForSecondsRealtime(0.04f);
            }
            
        }

        public void SetMusicVolume(float volume)
        {
            // Values above 1 are rejected with an error log; others are capped at MaxMusicvolume,
            // so 0.9 with a maximum of 0.6 fades to 0.6.
            if (volume <= 1)
            {
                if(volume > MaxMusicvolume)
                {
                    volume = MaxMusicvolume;
                }
                StartCoroutine("_SetMusicVolume_FadeOut", volume);
                return;
            }
            Debug.LogError("El volumen ingresado es mayor a 1 : GameSettings.MusicManager.SetMusicVolume(" + volume + ")");
        }
        IEnumerator _SetMusicVolume_FadeOut(float volume)
        {

            // The direction is chosen once, and the loop stops on the first 0.1 step that reaches
            // or passes the target: 0.6 toward 0.25 ends at 0.2.
            if (volume < Music.volume)
            {
                while (Music.volume > volume)
                {
                    Music.volume -= 0.1f;
                    yield return new WaitForSecondsRealtime(0.04f);
                }
            }
            else if (volume > Music.volume)
            {
                while (Music.volume < volume)
                {
                    Music.volume += 0.1f;
                    yield return new WaitForSecondsRealtime(0.04f);
                }
            }
                
        }

        public void FadeOut_OnAudio(AudioSource audio)
        {
            StartCoroutine("_FadeOut_OnAudio", audio);
        }
        /// <summary>
        /// Same stepping as _FadeOut but on any source; MusicClipManager uses it for the waiting
        /// track.
        /// </summary>
        IEnumerator _FadeOut_OnAudio(AudioSource audio)
        {
            while (audio.volume > 0)
            {
                audio.volume -= 0.1f;
                yield return new WaitForSecondsRealtime(0.04f);
            }
            audio.Stop();
        }
    }
}
