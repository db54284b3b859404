/*
 * Plays a click sound on pointer down. It picks the clip from the shared AudioBoxButtons asset by
 * AudioType and plays it through OnPressAudio at the set volume. If the object also has a Button,
 * the sound plays only while that button is interactable; without one, it always plays.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Flex
{
    public class InteractionWithButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [Header("Audio")]
        [Tooltip("Audio Segun el Tipo de Boton")]
        public ButtonAudioType AudioType;
        [Range(0,1)]
        public float volume = 0.7f;
        public AudioSource OnPressAudio;
        public AudioBoxButtons AudioBox;

        // Scripting Control
        Button mainButton;

        //Rutinas Motrices
        
        private void Start() {
            // The Button is optional; mainButton stays null when there is none.
            if(GetComponent<Button>())
            {
                mainButton = GetComponent<Button>();
            }

            Debug.Log("Add : mainButton");
        }

        //Eventos
        public void OnPointerDown(PointerEventData eventData) {
            // The sound fires on press down rather than on click, so it plays even if the pointer
            // is released off the button.
            SetAudioButton();
        }

        public void OnPointerUp(PointerEventData eventData) {}

        //Funciones Especializadas
        private void SetAudioButton(){
            // A type with no case here returns without touching the audio source.
            switch (AudioType)
            {                
                case ButtonAudioType.Cover:
                PlayAudio(AudioBox.Cover);
                break;

                case ButtonAudioType.Card:
                PlayAudio(AudioBox.Card);
                break;
                
                case ButtonAudioType.Bar:
                PlayAudio(AudioBox.Bar);
                break;

                case ButtonAudioType.OpenLevel:
                PlayAudio(AudioBox.OpenLevel);
                break;
                
                case ButtonAudioType.Navigation:
                PlayAudio(AudioBox.Navigation);
                break;

                case ButtonAudioType.Backspace:
                PlayAudio(AudioBox.Backspace);
                break;
                
                default:
                return;
            }
        }

        private void PlayAudio(AudioClip Audio){
            // Volume and clip are assigned before the interactable check, so the source keeps this
            // clip even when nothing plays.
            OnPressAudio.volume = volume;
            OnPressAudio.clip = Audio;
            
            if(mainButton != null)
            {
                if(mainButton.interactable)
                {
                    OnPressAudio.Play();
                }
                else
                    return;
            }else{
            OnPressAudio.Play();
            }
        }
    }
}
