/*
 * Holds one message in English and Spanish in three forms: a fixed text, indexed variants and
 * indexed error messages, each returned for a language code. Variants can embed numbers: every '@'
 * in the text is a slot, and the caller passes an int array with one value per slot, in order.
 * Values are filled in only when the slot count equals the array length; otherwise an error
 * describing the mismatch is logged and an empty string is returned. Codes other than EN and ES
 * give an empty string.
 */
using UnityEngine;

namespace Language
{
    [CreateAssetMenu(fileName = "Text Seedbed", menuName = "Modules/Language/Text Seedbed")]
    public class Seedbed : ScriptableObject
    {
        [Header("Texto Basico")]
        [SerializeField]
        [Tooltip("Texto basico o estatico, usado para mensajes que no tendran variacion alguna.")]
        private FormatTexts Basic;

        [Header("Variants or Numerical Integration")]
        [SerializeField]
        [Tooltip("Texto con soporte para versiones variantes o la integracion de numeros en su escritura.\n\n" +
                 "Las versiones variantes se almacenan en un array y se accede a ellas con un 'int' indicando el elemento que se requiere.\n\n" +
                 "La integracion de numeros en el texto se aplica ingresando un array 'int[0]' con los numeros que se agregaran al texto, " +
                 "el array debe coincidir con el orden y cantidad de numeros señalados en el texto para obtener el resultado esperado.\n\n" +
                 "Las variaciones pueden tener una estructura gramatical distinta, en el caso de integracion numerica; " +
                 "la estructura requerida del array 'int[0]' puede variar segun el texto.")]
        private FormatTexts[] Variant;

        [SerializeField]
        [Tooltip("Texto de Error, espacio enfocado en almacenar mensajes de error sin requerir un objeto 'Seedbed' adicional, usa un indice 'int[]' para contener variantes del mensaje.")]
        private FormatTexts[] ErrorMessage;

        public string Spanish { get => Basic.Spanish; }
        public string English { get => Basic.English; }

        public string GetText(Codes Code)
        {
            string CurrentText = "";
            switch (Code)
            {
                case Codes.EN:
                    CurrentText = English;
                    break;
                case Codes.ES:
                    CurrentText = Spanish;
                    break;
            }
            return CurrentText;
        }

        /// <summary>
        /// Returns null, not an empty string, when there are no variants; an index outside the
        /// array still throws IndexOutOfRangeException.
        /// </summary>
        public string GetVariantText(Codes Code, int VariantText)
        {
            if (Variant.Length > 0)
            {
                string CurrentVariantText = "";
                switch (Code)
                {
                    case Codes.EN:
                        CurrentVariantText = Variant[VariantText].English;
                        break;
                    case Codes.ES:
                        CurrentVariantText = Variant[VariantText].Spanish;
                        break;
                }
                return CurrentVariantText;
            }
            else
            {
                Debug.LogErrorFormat("TextSeedbed no contiene textos variables para mostrar; El arreglo contiene 0 elementos.");
                return null; //Si no hay "Versiones Variantes en el texto, retorna null.
            }
        }

        /// <summary>
        /// Always fills variant 0.
        /// </summary>
        public string GetVariantText(Codes Code, int[] Values)
        {
            return GetVariantText(Code, Values, 0);
        }

        /// <summary>
        /// Unlike the index-only overload, an empty variant array gives an empty string here, and
        /// so does a slot-count mismatch after its error is logged.
        /// </summary>
        public string GetVariantText(Codes Code, int[] Values, int VariantText)
        {
            if (Variant.Length > 0)
            {
                string VariantText_Evaluated = "";
                switch (Code)
                {
                    case Codes.EN:
                        // The array length is checked against the text of the chosen language, so
                        // each language's form must hold as many slots as values are passed.
                        if (MatchDynChar(ValChar, Values, Variant[VariantText].English) == true)
                        {
                            VariantText_Evaluated = SynthesizeDynText(ValChar, Values, Variant[VariantText].English);
                        }
                        break;
                    case Codes.ES:
                        if (MatchDynChar(ValChar, Values, Variant[VariantText].Spanish) == true)
                        {
                            VariantText_Evaluated = SynthesizeDynText(ValChar, Values, Variant[VariantText].Spanish);
                        }
                        break;
                }
                return VariantText_Evaluated;
            }
            else { return ""; }
        }

        /// <summary>
        /// Counts '@' slots in the English text only, so callers can size the values array; 'Pay @
        /// coins for @ days' gives 2, and the Spanish form is not inspected. No variants gives 0.
        /// </summary>
        public int GetLength_NumVal_VariantText(int variant)
        {
            int slotCount = 0;
            if (Variant.Length == 0)
            {
                return slotCount;
            }
            foreach (char ch in Variant[variant].English.ToCharArray())
            {
                if (ch == ValChar)
                {
                    slotCount += 1;
                }
            }
            return slotCount;
        }

        //SISTEMA DE ERRORES [Seedbed]

        public string GetErrorText(Codes Code, int VariantText)
        {
            if (ErrorMessage.Length > 0)
            {
                string VariantText_Error = "";
                switch (Code)
                {
                    case Codes.EN:
                        VariantText_Error = ErrorMessage[VariantText].English;
                        break;
                    case Codes.ES:
                        VariantText_Error = ErrorMessage[VariantText].Spanish;
                        break;
                }
                return VariantText_Error;
            }
            else
            {
                Debug.LogErrorFormat("Seedbed no contiene 'Error Messages' para mostrar; El arreglo contiene 0 elementos.");
                return null;
            }
        }

        //SISTEMA DE SYNTHETIZING (Calcular valores dinamicos)
        char ValChar = '@';
        /// <summary>
        /// Splits on the marker and puts the values between the parts: 'Pay @ for @ days' splits
        /// into 'Pay ', ' for ' and ' days', and with {100, 60} becomes 'Pay 100 for 60 days'. A
        /// text with n markers always gives n+1 parts, so a value follows every part except the
        /// last.
        /// </summary>
        private string SynthesizeDynText(char VCh, int[] Values, string BaseText)
        {
            string CalculatedText = "";

            string[] TextParts = BaseText.Split(VCh);
            int CharCount = 0;
            foreach (char ch in BaseText.ToCharArray())
            {
                if (ch == VCh)
                {
                    CharCount += 1;
                }
            }

            for (int part_string = 0; part_string < TextParts.Length; part_string++)
            {
                CalculatedText += TextParts[part_string];
                // Indexing Values by part number relies on MatchDynChar having confirmed that
                // Values holds exactly CharCount entries.
                if (part_string < CharCount)
                {
                    CalculatedText += Values[part_string];
                }
            }
            return CalculatedText;
        }

        /// <summary>
        /// True only when the marker count equals Values.Length exactly; a text without markers
        /// passes with an empty array and logs an error for any other.
        /// </summary>
        private bool MatchDynChar(char VCh, int[] Values, string ValuedText)
        {
            int CharCount = 0;
            foreach (char ch in ValuedText.ToCharArray())
            {
                if (ch == VCh)
                {
                    CharCount += 1;
                }
            }

            if (CharCount == Values.Length)
            {
                return true;
            }
            Debug.LogError(MatchDynamicCharacterFailed(Values, ValuedText));
            return false;
        }

        /// <summary>
        /// Lists the values separated by commas and ending with a period, so {100, 60} gives '100,
        /// 60.' and an empty array leaves the list blank.
        /// </summary>
        private string MatchDynamicCharacterFailed(int[] Values, string ValuedText)
        {
            string NumVals = "";
            for (int i = 0; i < Values.Length; i++)
            {
                if (i <= Values.Length - 2)
                {
                    NumVals = NumVals + Values[i].ToString() + ", ";
                }
                if (i == Values.Length - 1)
                {
                    NumVals = NumVals + Values[i].ToString() + ".";
                }
            }
            return "La longitud de valores dinamicos no coincide con los valores en el texto\n\n" +
            "El texto en cuestion es: " + ValuedText + "\n\n" +
            "Los valores que se quieren introducir son " + Values.Length + ": " + NumVals + "\n";
        }

        /// <summary>
        /// A text pair edited in the Inspector; each setter takes effect only while its field is
        /// empty, so text that has been filled in cannot be replaced from code.
        /// </summary>
        [System.Serializable]
        public class FormatTexts
        {
            [TextArea(2, 5)] [SerializeField]
            private string spanish;
            [TextArea(1, 5)] [SerializeField]
            private string english;

            public string Spanish
            {
                get => spanish;
                set
                {
                    if (spanish == "")
                    {
                        spanish = value;
                    }
                }
            }
            public string English
            {
                get => english;
                set
                {
                    if (english == "")
                    {
                        english = value;
                    }
                }
            }
        }
    }
}
