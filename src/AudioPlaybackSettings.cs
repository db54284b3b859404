/*
 * Holds one sound setup as an asset that can be created from the editor menu: a sound type, a
 * single clip with a 0 to 1 volume, and an array for using multiple clips.
 */
using CharacterActivities.AgentSelection;
using UnityEngine;

[CreateAssetMenu(fileName = "Character - [Type of Sound][Descriptive Name][Volume]", menuName = "Character Data/Audio Playback")]
public class AudioPlaybackSettings : ScriptableObject
{
    [Header("Animation Event Data")]
    public TypeSoundEmitted TypeSound;
    public AudioClip Clip;
    [Range(0,1)]
    public float Volume;
    [Header("Use Multiple Clips")]
    [Tooltip("Arreglo de Clips Multiples")]
    public AudioClip[] Clips;

}
