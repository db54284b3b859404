/*
 * Each time the menu is enabled, sets its title text to the English or Spanish translation chosen
 * by the stored language preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardConfigurationMenu : MonoBehaviour
{
    [Header("UI & Objects")]
    public GameObject CardConfigMenuObj;
    public GameObject UIContentPanelObj;
    public GameObject CardSelectionBarObj;
    [Space(10)]
    public Text TitleMenu;
    public ListTranslations TextTitle1;

    [Header("Animation")]
    public Animator CardConfigMenuAnim;
    public string CardConfigQuit;

    private void OnEnable()
    {
        SetMenuTitle1();
    }

    public void InitialSequenceCardConfig()
    {

    }

    public void SetMenuTitle1()
    {
        // Reads the SelectedLanguage int from PlayerPrefs; any value other than the EN or ES codes
        // leaves the title text unchanged.
        if (PlayerPrefs.GetInt("SelectedLanguage") == (int)Language.Codes.EN)
        {
            TitleMenu.text = TextTitle1.EnglishText;
        }
        else if (PlayerPrefs.GetInt("SelectedLanguage") == (int)Language.Codes.ES)
        {
            TitleMenu.text = TextTitle1.SpanishText;
        }
    }
}//end CLass
