/*
 * Describes one pop-up message: its title, how long it shows (0 to 15), an icon, Spanish and
 * English text, and a separate box size for each language.
 */
using System;
using UnityEngine;

namespace TelneTec.PopUps
{
    [Serializable]
    public struct PopUpMessageData
    {
        [Header("Presentation of the Message")]
        public string Title;

        [Range(0, 15)]
        public int TimeToShow;

        public Sprite Icon;

        [Header("Content of the Message")]
        [TextArea(1, 5)]
        public string MessageES;

        [TextArea(1, 5)]
        public string MessageEN;

        /// <summary>
        /// For example, a box sized for one line needs its vertical size raised by 90 to fit three
        /// lines.
        /// </summary>
        [Header("Dimensions of the Pop-Up Box")]
        [Space(10.0f)]
        [Tooltip("Aumenta 45f en vertical, cada nueva linea de texto.")]
        public Vector2 SizeForSpanish;

        [Tooltip("Aumenta 45f en vertical, cada nueva linea de texto.")]
        public Vector2 SizeForEnglish;
    }
}
