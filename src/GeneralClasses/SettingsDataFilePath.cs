/*
 * Describes where a settings file lives: a folder path, a file name and a fixed '.AM' extension,
 * joined by plain concatenation. LanguageObject and Wallet prefix it with the persistent data path
 * to create, read and write their files.
 */
using UnityEngine;

namespace GeneralClasses
{
    [System.Serializable]
    public class SettingsDataFilePath
    {
        [Header("Settings Data File Path")]
        [Tooltip("El caracter '/' se agrega de forma predeterminada al inicio del texto al obtenerlo.")]
        [SerializeField] private string path;
        [Tooltip("El caracter '/' se agrega de forma predeterminada al inicio del texto al obtenerlo.")]
        [SerializeField] private string fileName;
        private const string fileExtension = ".AM";

        public string Path { get => path; }
        public string FileName { get => fileName; }
        public string FileExtension { get => fileExtension; }

        /// <summary>
        /// Both values are set only when both are still empty, so a configured location is never
        /// replaced.
        /// </summary>
        public void SetNewDataFile(string NewPath , string NewFile)
        {
            if (path == "" && fileName == "")
            {
                path = NewPath;
                fileName = NewFile;
            }
        }

        public string GetFullPath()
        {
            // No separators are inserted: path '/Data' and name '/lang' give '/Data/lang.AM'.
            return Path + FileName + FileExtension;
        }

        public string GetFileNameWithFileExtension()
        {
            return FileName + FileExtension;
        }
    }
}
