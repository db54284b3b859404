/*
 * Bundles the sprites that give one character its look across the selection menu, gameplay and the
 * agent list. Because the struct is serializable, the three sprites are filled in together as one
 * block in the Unity inspector.
 */
using UnityEngine;

namespace CharacterActivities
{
    [System.Serializable]
    public struct VisualElements
    {
        [Tooltip("Imagen credencial del personaje, usado para complementar visualmente su uso en el menu de seleccion y Gameplay.")]
        public Sprite CharacterProfile;

        [Tooltip("Imagen complementaria de nombre del personaje, apoyo visual que ayuda a crear una persepcion de personalidad.")]
        public Sprite CharacterName;

        [Tooltip("Imagen usada en el menu 'Agent List', tarjeta usada para representar al personaje en un conjunto amplio.")]
        public Sprite CharacterProfileCard;
    }
}
