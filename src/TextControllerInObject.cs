/*
 * Fills TextUI with the English or Spanish string from TextsList, following the game's current
 * language, on every enable; ExecuteInEditMode makes this happen in the editor too.
 * SetLanguageIfTest lets a chosen test language override it.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSettings;

[ExecuteInEditMode]
public class TextControllerInObject : MonoBehaviour {

    public enum TestLanguage {
        English,
        Espanol
    }

    [Header("UI Object")]
    public Text TextUI;

    [Header("Data Objects")]
    public GameSettingsCtrl GameSetting;
    public ListTranslations TextsList;

    [Header("Test")]
    public bool TestLanguageActive;
    public TestLanguage IdiomaDePrueba;

    string testActiveText = "Las Pruebas de Texto Estan Activas";
    string testInActiveText = "El Texto Mostrado fue Actualizado";

    public string TestActiveText { get => testActiveText; }
    public string TestInActiveText { get => testInActiveText; }

    /// <summary>
    /// Clears the test flag before applying the real language, so a test preview that was left on
    /// is dropped when the component wakes.
    /// </summary>
    void Awake() {

        if (TestLanguageActive) {

            TestLanguageActive = false;
            SetLanguage();
        }
    }

    public void OnEnable() {

        SetLanguage();
    }

    public void SetLanguage() {

        // Any language other than EN or ES leaves the text as it was.
        switch (GameSetting.languageObject.Current) {

            case Language.Codes.EN:
                TextUI.text = TextsList.EnglishText;
                break;

            case Language.Codes.ES:
                TextUI.text = TextsList.SpanishText;
                break;
        }
    }

    public void SetLanguageIfTest() {

        if (TestLanguageActive) {

            if (IdiomaDePrueba == TestLanguage.English) {

                TextUI.text = TextsList.EnglishText;

            } else if (IdiomaDePrueba == TestLanguage.Espanol) {

                TextUI.text = TextsList.SpanishText;

            }

        } else
            SetLanguage();
    }
}
