/*
 * Plays a footstep clip on the character's AudioSource, the left foot from Tread[0] and the right
 * from Tread[1], only once the director has enabled IsPlayerSoundActive.
 */
using UnityEngine;

public class PlayCharacterSound : MonoBehaviour
{
    [Header("Elementos")]
    [Tooltip("Sonidos asociados directamente al personaje seleccionado,directamente incrustados en el prefab")]
    public bool IsPlayerSoundActive;
    public AudioSource AudioPlayer;
    [Header("Audio Clips")]
    public AudioClip[] Tread = new AudioClip[0];
    public void PlayerTreadLeft()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = Tread[0];
            AudioPlayer.Play();
        }
    }
    public void PlayerTreadRight()
    {
        if (IsPlayerSoundActive)
        {
            AudioPlayer.clip = Tread[1];
            AudioPlayer.Play();
        }
    }
}
