/*
 * Returns a card's base description in the requested language, taken from the Seedbed when one is
 * assigned and from the ListTranslations otherwise.
 */
using UnityEngine;
using Language;

namespace CardSystem
{
    [System.Serializable]
    public class Descriptions
    {
        [SerializeField] private Seedbed baseSeedBed;
        [SerializeField] private ListTranslations baseListT;
        public string Base(Codes code)
        {
            if (baseSeedBed != null) { return baseSeedBed.GetText(code); }
            return baseListT.GetText(code);
        }
    }
}
