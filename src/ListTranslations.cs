/*
 * Asset storing one text in Spanish and in English and returning the one that matches a language
 * code.
 */
using UnityEngine;

[CreateAssetMenu( menuName = "Modules/List Translations", order = 1)]
public class ListTranslations : ScriptableObject{
    [Header("Translations")]
    [TextArea(1,5)] public string SpanishText;
    [TextArea(1,5)] public string EnglishText;

    public string GetText( Language.Codes Code ){
        // Both overloads start empty and only EN or ES replace that value, so any other code
        // returns an empty string.
        string Text = "";
        switch( Code ){
            case Language.Codes.EN : { Text = EnglishText; }break;
            case Language.Codes.ES : { Text = SpanishText; }break;
        }
        return Text;
    }

    public string GetText( LanguageCodes Code ){
        string Text = "";
        switch( Code ){
            case LanguageCodes.EN : { Text = EnglishText; }break;
            case LanguageCodes.ES : { Text = SpanishText; }break;
        }
        return Text;
    }
}
