/*
 * Plays the player's dodge sounds through one AudioSource. Each method swaps in its clip and plays
 * it, but only while IsPlayerSoundActive is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameplayBasics;

public class PlayPlayerSound : MonoBehaviour
{
    [Header("Elementos")]
    [Tooltip("Sonidos mas generales del jugador aplicables a cualquier personaje seleccionado")]
    public bool IsPlayerSoundActive;
    /// <summary>
    /// All four sounds share this source, so starting one replaces and stops whatever clip was
    /// playing.
    /// </summary>
    public AudioSource AudioPlayer;
    [Header("Audio Clips")]
    public AudioClip DodgeSlipA1;
    public AudioClip DodgeSlipA2;
    public AudioClip DodgeUpSlipA1;
    public AudioClip DodgeDownSlip;

    public void PlayDodgeSlip()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = DodgeSlipA1;
            AudioPlayer.Play();
        }
    }
    public void PlayDodgeSlip2()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = DodgeSlipA2;
            AudioPlayer.Play();
        }
    }
    public void PlayDodgeUpSlip()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = DodgeUpSlipA1;
            AudioPlayer.Play();
        }

    }
    public void PlayDodgeDownSlip()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = DodgeDownSlip;
            AudioPlayer.Play();
        }

    }

}//end Class
