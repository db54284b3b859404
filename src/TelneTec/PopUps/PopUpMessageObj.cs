/*
 * Holds a pop-up message as a data asset, with a test mode that picks a language.
 * TestingLanguageEN keeps the enum default, English, and TestingLanguageES starts as Espanol.
 */
using UnityEngine;

namespace TelneTec.PopUps
{
    [CreateAssetMenu(menuName = "Flex UI/Pop-Up Message")]
    public class PopUpMessageObj : ScriptableObject
    {
        [Header("Datos del Mensaje")]
        public PopUpMessageData MessageData;

        [Header("Objeto Activado en Modo Prueba.")]
        public bool TestLanguage;
        public testLanguage SetTestingLanguage;
        [HideInInspector]
        public testLanguage TestingLanguageEN;
        [HideInInspector]
        public testLanguage TestingLanguageES = testLanguage.Espanol;

        public enum testLanguage { English, Espanol}
    }
}
