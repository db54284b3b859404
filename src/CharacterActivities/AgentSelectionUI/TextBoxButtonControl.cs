/*
 * A text box component that sets its text from a translation list using the current language
 * setting, and plays a quit animation when removed.
 */
using UnityEngine;
using UnityEngine.UI;

using GameSettings;

using TelneTec;


namespace CharacterActivities.AgentSelectionUI
{
    public class TextBoxButtonControl : MonoBehaviour
    {
        [Header("UI Objects")]
        public RectTransform rect;
        public Text text;

        [Header("Content")]
        public AnimationProperties ObjectAnim;
        public GameObject Object;
        public ListTranslations ContentText;

        [Space]
        public GameSettingsCtrl GameSettings;


        /// <summary>
        /// Only English and Spanish are handled. With any other language the text keeps what it
        /// had.
        /// </summary>
        public void SetTextContent()
        {
            if (GameSettings.languageSettings.Current == LanguageCodes.EN)
            {
                text.text = ContentText.EnglishText;
            }
            else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
            {
                text.text = ContentText.SpanishText;
            }
        }

        public void RemoveTextBox()
        {
            StartCoroutine("_RemoveTextBox");
        }

        /// <summary>
        /// Sets the quit animation flag, then waits TimeToQuit seconds. Nothing runs after the
        /// wait.
        /// </summary>
        private System.Collections.IEnumerator _RemoveTextBox()
        {
            ObjectAnim.Anim.SetBool(ObjectAnim.QuitAnim, true);

            yield return new WaitForSeconds(ObjectAnim.TimeToQuit);
        }
    }
}
