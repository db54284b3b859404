/*
 * Shows a Seedbed's basic text in a UI Text in the language held by the LanguageObject, and
 * assigning a new Seedbed refreshes the label at once. On enable it also fills variant 0 with
 * sample numbers and logs the result.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Language
{
    public class TextSeedbed : MonoBehaviour
    {
        [Header("Text Control Seedbed")]
        [SerializeField] private LanguageObject languageObject;
        [SerializeField] private Seedbed Seedbed;
        [Header("Seedbed Data")]
        public int[] vals;
        [Header("UI")]
        public Text textObject;
        private string MainText;

        public void SetNewSeedBed(Seedbed seedbed)
        {
            this.Seedbed = seedbed;
            UpdateTexts();
        }

        public void UpdateTexts()
        {
            // The current language is read on every call, so calling this after a language change
            // shows the new language.
            MainText = this.Seedbed.GetText(languageObject.Current);
            textObject.text = MainText;
        }

        public void ShowErrorWhenCountZero(int[] Values, int FocusValue)
        {
            int Value = Values[FocusValue];
        }

        void OnEnable()
        {
            //The array of integers must be the same as text variations, if the text requires to introduce three numbers the array must have three parameters.
            int[] numbers = new int[] { 100, 60, 300000 ,0 , 1 , 4};
            // The array is sized by the count of '@' slots in variant 0's English text, so that
            // variant may hold at most six slots, the length of numbers; for 'Buy @ for @' the
            // values taken are 100 and 60.
            int[] valuesApplicable = new int[Seedbed.GetLength_NumVal_VariantText(0)];
            for (int i = 0; i < valuesApplicable.Length; i++)
            {
                valuesApplicable[i] = numbers[i];
            }
            Debug.Log(Seedbed.GetVariantText(languageObject.Current ,valuesApplicable));
        }
    }
}
