/*
 * Describes one credits screen as a data asset: either a text block with a localized header and a
 * list of names, or a logo shown for a set time. CycleTime gives how long the screen stays up, and
 * GetCredit and GetNames return the texts for English or Spanish.
 */
using UnityEngine;
using GameSettings;

namespace Credits
{
    [CreateAssetMenu(menuName = "Modules/Credits/CreditFormat")]
    public class CreditFormat : ScriptableObject
    {
        [Header("Formato de Pantalla de Creditos")]
        [Tooltip("La opcion de Logo no requiere '' en los campos de 'Credit' y 'Names'.")]
        public TypeCreditBox Type;
        [Tooltip("Nombre de los creditos.")]
        public ListTranslations Credit;
        [Tooltip("Nombres de los acreditados.")]
        public ListTranslations[] Names;
        [Header("Ciclo")]
        [Tooltip("")]
        [Range(3, 9)]
        public float TimeUsedForLogo;

        public float CycleTime()
        {
            float Time = 0;
            // Text screens last 3 s with up to two names and 4 s with more, e.g. three names give
            // 4; logos use TimeUsedForLogo; any other type leaves 0.
            switch (Type)
            {
                case TypeCreditBox.Text:
                    if(Names.Length >= 0 && Names.Length <= 2)
                    {
                        Time = 3f;
                    }

                    else if(Names.Length > 2)
                    {
                        Time = 4f;
                    }
                    break;

                case TypeCreditBox.Logo:
                    Time = TimeUsedForLogo;
                    break;
            }
            return Time;
        }



        public string GetCredit(Language.Codes Code)
        {
            if (Code == Language.Codes.EN)
            {
                return Credit.EnglishText;
            }
            else if (Code == Language.Codes.ES)
            {
                return Credit.SpanishText;
            }
            else
            {
                // Codes other than EN and ES yield null.
                return null;
            }
        }


        public string[] GetNames(Language.Codes Code)
        {
            // The array length always matches Names, and its entries stay null for any code other
            // than EN or ES.
            string[] Retorno = new string[Names.Length];

            for (int x = 0; x < Names.Length; x++)
            {
                if (Code == Language.Codes.EN)
                {
                    Retorno[x] = Names[x].EnglishText;
                }
                else if (Code == Language.Codes.ES)
                {
                    Retorno[x] = Names[x].SpanishText;
                }
            }
            return Retorno;
        }
    }
}
