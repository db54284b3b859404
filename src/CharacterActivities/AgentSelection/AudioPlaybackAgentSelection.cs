/*
 * Routes a sound request to one of several AudioSources on a character. The request's TypeSound
 * picks the source, and the method sets that source's clip and volume and plays it. A double-tread
 * request is different: it loads one clip into each tread source, then hands off to a coroutine
 * that plays them in turn with a pause between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CharacterActivities.AgentSelection {
	public class AudioPlaybackAgentSelection : MonoBehaviour {
        [Header("Character Audio Settings")]
        public AudioSource Voice;
		[Space]
		public AudioSource Movement;
		public AudioSource Hit;
		public AudioSource Shock;

        [Space]
		public AudioSource DragFootprint;
		/// <summary>
		/// The single-tread case always uses element 0. The double-tread case needs exactly one
		/// tread source per clip in the request.
		/// </summary>
		public AudioSource[] Treads = new AudioSource[0];
		/// <summary>
		/// Only element 0 of DoubleStepTime is read, as the wait in seconds between tread sounds.
		/// The Range attribute limits each entry to 0–1 in the Inspector.
		/// </summary>
		[Range (0f, 1f)]
		public float[] DoubleStepTime = new float[0];

		/// <summary>
		/// If TypeSound matches none of the branches below, nothing is changed or played.
		/// </summary>
		public void AudioPlayback (AudioPlaybackSettings AudioSettings) {
			if (AudioSettings.TypeSound == TypeSoundEmitted.Voice) {
				Voice.clip = AudioSettings.Clip;
				Voice.volume = AudioSettings.Volume;
				Voice.Play();
			} else if (AudioSettings.TypeSound == TypeSoundEmitted.Movement) {
				Movement.clip = AudioSettings.Clip;
				Movement.volume = AudioSettings.Volume;
				Movement.Play();
			} else if (AudioSettings.TypeSound == TypeSoundEmitted.Hit) {
				Hit.clip = AudioSettings.Clip;
				Hit.volume = AudioSettings.Volume;
				Hit.Play();
			} else if (AudioSettings.TypeSound == TypeSoundEmitted.Shock) {
				Shock.clip = AudioSettings.Clip;
				Shock.volume = AudioSettings.Volume;
				Shock.Play();
			}
			
			else if (AudioSettings.TypeSound == TypeSoundEmitted.DragFootprint) {
				DragFootprint.clip = AudioSettings.Clip;
				DragFootprint.volume = AudioSettings.Volume;
				DragFootprint.Play();

			}
			
			
			
			//Efecto De Pisada.
			else if (AudioSettings.TypeSound == TypeSoundEmitted.Tread) {
				Treads[0].clip = AudioSettings.Clip;
				Treads[0].volume = AudioSettings.Volume;

				Treads[0].Play();
			} else if (AudioSettings.TypeSound == TypeSoundEmitted.DoubleTread) {
				// Clip count must equal tread count. For example, 2 clips and 2 treads put clip i
				// on tread i and start playback, while 3 clips and 2 treads only log a warning and
				// play nothing.
				if (Treads.Length == AudioSettings.Clips.Length) {
					for (int i = 0; i < AudioSettings.Clips.Length; i ++) {
						Treads[i].clip = AudioSettings.Clips[i];
						Treads[i].volume = AudioSettings.Volume;
					}

					StartCoroutine ( PlayStep_DoubleTread_1_Corr (AudioSettings.Clips.Length) );

				} else {
					Debug.LogWarning ("(AudioSettings.Clips.Length) No coincide con (Treads.Length)");
				}
			}


		}
		
		/// <summary>
		/// Plays tread 0, waits DoubleStepTime[0] seconds, then plays tread 1, and so on. It also
		/// waits once after the last sound before the coroutine ends.
		/// </summary>
		private IEnumerator PlayStep_DoubleTread_1_Corr (int length) {
			for (int i = 0; i < length; i ++) {
				Treads[i].Play();

				yield return new WaitForSeconds ( DoubleStepTime[0] );
			}
		}
	}
}
