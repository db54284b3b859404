/*
 * Connects UI buttons to a LanguageObject asset: they load the saved language, change it, or
 * record the player's first choice, and every change raises OnSelectLanguage so listeners can
 * refresh their text.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Language
{
    public class LanguageControl : MonoBehaviour
    {
        [Header("Language Control")]
        public LanguageObject languageObject;
        public UnityEvent OnSelectLanguage;

        public void LoadData()
        {
            languageObject.OpenFile();
        }

        public void SetEnglish()
        {
            languageObject.SetNew(Codes.EN);
            OnSelectLanguage.Invoke();
        }

        public void SetSpanish()
        {
            languageObject.SetNew(Codes.ES);
            OnSelectLanguage.Invoke();
        }

        public void InitialSelectionEN()
        {
            // Only the first choice is saved and announced; once the flag is set these calls do
            // nothing, so later changes must go through SetEnglish or SetSpanish.
            if (!languageObject.InitialSelection)
            {
                languageObject.SaveInitialSelection(Codes.EN);
                OnSelectLanguage.Invoke();
            }
        }

        public void InitialSelectionES()
        {
            if (!languageObject.InitialSelection)
            {
                languageObject.SaveInitialSelection(Codes.ES);
                OnSelectLanguage.Invoke();
            }
        }
    }
}
