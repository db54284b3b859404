/*
 * A serializable text box that fills its Text from a translation list and grows its height to fit.
 * SetData chooses English or Spanish text, and SetSize turns the character count into a line count
 * at 27 characters per line. Each extra line adds 40 units over a 136-unit base.
 */
using UnityEngine;
using UnityEngine.UI;

using TelneTec;


namespace CharacterActivities.AgentSelectionUI
{
    [System.Serializable]
    public class TextBoxButton
    {
        [Header("Text Box Button Elements")]
        public GameObject Object;
        public AnimationProperties ObjectAnim;

        public Text Content;
        public RectTransform BoxRect;

        private float MinimumHeightBoxes = 136f; //Medidas mínimas de altura de los botones de información
        private float HeightNewLine = 40f;       //Altura que cada nueva línea debe aportar a los botones de información
        private int ChLength = 27;               //Longitud de caracteres que caben por línea


        /// <summary>
        /// Any code other than EN falls back to Spanish text. The height is set from the same
        /// string that was written.
        /// </summary>
        public void SetData(ListTranslations TextList, LanguageCodes Code)
        {
            if (Code == LanguageCodes.EN)
            {
                Content.text = TextList.EnglishText;
                SetSize(TextList.EnglishText.Length);
            }
            else
            {
                Content.text = TextList.SpanishText;
                SetSize(TextList.SpanishText.Length);
            }
        }

        /// <summary>
        /// The height is base + 40 × (lines − 1), where lines rounds length / 27 up. A 60-character
        /// text is over 54 and at most 81, so it gets 3 lines and 136 + 80 = 216. Empty text gets
        /// the base 136. Texts over 243 characters match no branch and keep the current height. The
        /// width is never changed.
        /// </summary>
        private void SetSize(int length)
        {
            //Desde este punto, la extensión del texto está establecida entre las 9 líneas

            if (length <= ChLength) //1 línea
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes);
            }
            else if (length > ChLength && length <= ChLength * 2) //2 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 1));
            }
            else if (length > ChLength * 2 && length <= ChLength * 3) //3 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 2));
            }
            else if (length > ChLength * 3 && length <= ChLength * 4) //4 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 3));
            }
            else if (length > ChLength * 4 && length <= ChLength * 5) //5 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 4));
            }
            else if (length > ChLength * 5 && length <= ChLength * 6) //6 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 5));
            }
            else if (length > ChLength * 6 && length <= ChLength * 7) //7 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 6));
            }
            else if (length > ChLength * 7 && length <= ChLength * 8) //8 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 7));
            }
            else if (length > ChLength * 8 && length <= ChLength * 9) //9 líneas
            {
                BoxRect.sizeDelta = new Vector2(BoxRect.sizeDelta.x, MinimumHeightBoxes + (HeightNewLine * 8));
            }
        }
    }
}
