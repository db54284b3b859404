using UnityEngine;


namespace Chapters
{
    [CreateAssetMenu(menuName = "Narrative Chapters/Chapter Profile")]
    public class NarrativeChapterProfile : ScriptableObject
    {
        [Header("Identificador")]
        [Tooltip("Nombre del capitulo (Identificador)")]
        [SerializeField] private string chapterID;
        [Header("Nombre del Capitulo para Mostrar")]
        [Tooltip("Nombre del capitulo para mostrar en pantalla (English).")]
        [SerializeField] private string chapterNameEN;
        [Tooltip("Nombre del capitulo para mostrar en pantalla (Español).")]
        [SerializeField] private string chapterNameES;
        [Space (10)]
        [Tooltip("Número del capitulo, emula una secuencia de impresion.")]
        [SerializeField] private int chapterNumber;

        /// <summary>
        /// Get Nombre del Capítulo (English).
        /// </summary>
        public string ChapterNameEN { 
            get { return chapterNameEN; } 
        }
        /// <summary>
        /// Get: Nombre del Capítulo (Español).
        /// </summary>
        public string ChapterNameES { 
            get { return chapterNameES; } 
        }
        /// <summary>
        /// Get: Identificador del Capítulo (Nombre de Sistema).
        /// </summary>
        /// <remarks>
        /// Nombre del capitulo (Identificador).
        /// </remarks>
        public string ChapterID { 
            get { return chapterID; } 
        }
        /// <summary>
        /// Get: Número del Capítulo emula una secuencia de impresion.
        /// </summary>
        public int ChapterNumber { 
            get { return chapterNumber; } 
        }
        
    }

}
