/*
 * Drives an agent detail panel that shows four entries for whichever character AgentsCtrl
 * currently has on display, in the current language. Awake caches the character profile index and
 * hides the entries; each enable waits briefly, plays the open sound, fills the entries through
 * SetCharactersData, shows them, and then resizes the scroll content to the layout group's
 * preferred height. RemovePanel runs the reverse: close sound, quit animations on each entry, then
 * it hides the entries and finally MainObject. Both coroutines share the four entry references and
 * the cached profile index, so Awake has to run before either of them.
 */
using CharacterActivities;
using CharacterData = CharacterActivities.CharacterData;
using CharacterActivities.AgentSelectionUI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AgentInfoPanelControl : MonoBehaviour
{
    [Header("Data")]
    public GameObject MainObject;
    public AgentSelectionControl AgentsCtrl;
    public GameSettings.GameSettingsCtrl GameSettings;
    /// <summary>
    /// Profile index taken from AgentsCtrl in Awake; SetCharactersData reads every character's data
    /// from this cached reference rather than looking it up again.
    /// </summary>
    CharacterData.CharacterProfileIndex Characters;

    [Header("Contained objects")]
    public ListTranslations TitlePanelCont;

    [Space]
    public CharacterProfileHeadline CharacterHeader;
    public TextBoxButton Service;
    public TextBoxButton ClassDescription;
    public TextBoxButton BasicDescriptionCharacter;

    public UnityEngine.Events.UnityEvent SoundPlayOpen;
    public UnityEngine.Events.UnityEvent SoundPlayClose;

    [Header("Content Object")]
    public RectTransform ContentRect;
    public UnityEngine.UI.VerticalLayoutGroup GroupRect;
    /// <summary>
    /// Awake runs before the first OnEnable, so the entries start hidden and ResetPanelSize can
    /// show them only after they are filled.
    /// </summary>
    private void Awake()
    {
        Characters = AgentsCtrl.CharactersData.Characters;
        CharacterHeader.Object.SetActive(false);
        Service.Object.SetActive(false);
        ClassDescription.Object.SetActive(false);
        BasicDescriptionCharacter.Object.SetActive(false);
    }

    /// <summary>
    /// Each time the component is enabled, the panel is refilled and resized, so a change of
    /// visualized character or language since the last opening is picked up.
    /// </summary>
    private void OnEnable()
    {          
        StartCoroutine("ResetPanelSize");
            
    }

    IEnumerator ResetPanelSize()
    {
        yield return new WaitForSeconds(0.02f);
        SoundPlayOpen.Invoke();
        // Data is written before the entries are activated, so they appear with the new
        // character's content rather than whatever they held before.
        SetCharactersData();
        // The activeSelf checks call SetActive only on entries that are still hidden.
        if (!CharacterHeader.Object.activeSelf)
            CharacterHeader.Object.SetActive(true);
        if (!Service.Object.activeSelf)
            Service.Object.SetActive(true);
        if (!ClassDescription.Object.activeSelf)
            ClassDescription.Object.SetActive(true);
        if (!BasicDescriptionCharacter.Object.activeSelf)
            BasicDescriptionCharacter.Object.SetActive(true);

        // The extra 0.01 s wait lets the layout group's preferred height reflect the entries that
        // were just activated before it is read.
        yield return new WaitForSeconds(0.01f);
        // Only the height changes: the width stays at sizeDelta.x and the height becomes the
        // group's preferredHeight, so a group wanting 860 turns a 600x300 content rect into
        // 600x860.
        ContentRect.sizeDelta = new Vector2(ContentRect.sizeDelta.x, GroupRect.preferredHeight);
    }

    /// <summary>
    /// Public entry for closing; when MainObject is already inactive nothing is started, so a close
    /// request on a hidden panel does nothing.
    /// </summary>
    public void RemovePanel()
    {
        if(MainObject.activeSelf == true)
            StartCoroutine("_RemovePanel");
    }

    /// <summary>
    /// Closing takes 0.5 s in all: 0.4 s for the quit animations, then the entries are hidden, then
    /// 0.1 s more before MainObject itself is deactivated.
    /// </summary>
    IEnumerator _RemovePanel()
    {
        SoundPlayClose.Invoke();
        // Each entry's animator gets its own QuitAnim parameter set to true; the entries are
        // deactivated only after the wait below, which leaves time for the animations to play.
        CharacterHeader.ObjectAnim.Anim.SetBool(CharacterHeader.ObjectAnim.QuitAnim, true);
        Service.ObjectAnim.Anim.SetBool(Service.ObjectAnim.QuitAnim, true);
        ClassDescription.ObjectAnim.Anim.SetBool(ClassDescription.ObjectAnim.QuitAnim, true);
        BasicDescriptionCharacter.ObjectAnim.Anim.SetBool(BasicDescriptionCharacter.ObjectAnim.QuitAnim, true);
        yield return new WaitForSeconds(0.4f);
        CharacterHeader.Object.SetActive(false);
        Service.Object.SetActive(false);
        ClassDescription.Object.SetActive(false);
        BasicDescriptionCharacter.Object.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        MainObject.SetActive(false);
    }

    /// <summary>
    /// Picks the character by AgentsCtrl.VisualizedCharacter and the language by the current
    /// language setting, then hands the same kinds of data to the four entries in every branch:
    /// profile sprite, name and class text to the header, and squad/service, class description and
    /// basic description to the three text boxes.
    /// </summary>
    void SetCharactersData()
    {
        switch (AgentsCtrl.VisualizedCharacter)
        {
            case CharacterData.ListCharactersUse.Bite:
                // Only EN and ES are handled; for any other language code, or a character outside
                // these five cases, no entry is updated and the previous content stays. The header
                // gets the English or Spanish class text directly, while each text box receives
                // its data together with the language code.
                if (GameSettings.languageSettings.Current == LanguageCodes.EN)
                {
                    CharacterHeader.SetData(Characters.Bite.VisualElements.CharacterProfile, Characters.Bite.Name, Characters.Bite.AgentClassText.EnglishText);
                    Service.SetData(Characters.Bite.SquadAndService, LanguageCodes.EN);
                    ClassDescription.SetData(Characters.Bite.ClassDescription, LanguageCodes.EN);
                    BasicDescriptionCharacter.SetData(Characters.Bite.BasicDescriptionCharacter, LanguageCodes.EN);
                }
                else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
                {
                    CharacterHeader.SetData(Characters.Bite.VisualElements.CharacterProfile, Characters.Bite.Name, Characters.Bite.AgentClassText.SpanishText);
                    Service.SetData(Characters.Bite.SquadAndService, LanguageCodes.ES);
                    ClassDescription.SetData(Characters.Bite.ClassDescription, LanguageCodes.ES);
                    BasicDescriptionCharacter.SetData(Characters.Bite.BasicDescriptionCharacter, LanguageCodes.ES);
                }

                break;
            case CharacterData.ListCharactersUse.Dargy:
                if (GameSettings.languageSettings.Current == LanguageCodes.EN)
                {
                    CharacterHeader.SetData(Characters.Dargy.VisualElements.CharacterProfile, Characters.Dargy.Name, Characters.Dargy.AgentClassText.EnglishText);
                    Service.SetData(Characters.Dargy.SquadAndService, LanguageCodes.EN);
                    ClassDescription.SetData(Characters.Dargy.ClassDescription, LanguageCodes.EN);
                    BasicDescriptionCharacter.SetData(Characters.Dargy.BasicDescriptionCharacter, LanguageCodes.EN);
                }
                else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
                {
                    CharacterHeader.SetData(Characters.Dargy.VisualElements.CharacterProfile, Characters.Dargy.Name, Characters.Dargy.AgentClassText.SpanishText);
                    Service.SetData(Characters.Dargy.SquadAndService, LanguageCodes.ES);
                    ClassDescription.SetData(Characters.Dargy.ClassDescription, LanguageCodes.ES);
                    BasicDescriptionCharacter.SetData(Characters.Dargy.BasicDescriptionCharacter, LanguageCodes.ES);
                }
                break;
            case CharacterData.ListCharactersUse.Lilith:
                if (GameSettings.languageSettings.Current == LanguageCodes.EN)
                {
                    CharacterHeader.SetData(Characters.Lilith.VisualElements.CharacterProfile, Characters.Lilith.Name, Characters.Lilith.AgentClassText.EnglishText);
                    Service.SetData(Characters.Lilith.SquadAndService, LanguageCodes.EN);
                    ClassDescription.SetData(Characters.Lilith.ClassDescription, LanguageCodes.EN);
                    BasicDescriptionCharacter.SetData(Characters.Lilith.BasicDescriptionCharacter, LanguageCodes.EN);
                }
                else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
                {
                    CharacterHeader.SetData(Characters.Lilith.VisualElements.CharacterProfile, Characters.Lilith.Name, Characters.Lilith.AgentClassText.SpanishText);
                    Service.SetData(Characters.Lilith.SquadAndService, LanguageCodes.ES);
                    ClassDescription.SetData(Characters.Lilith.ClassDescription, LanguageCodes.ES);
                    BasicDescriptionCharacter.SetData(Characters.Lilith.BasicDescriptionCharacter, LanguageCodes.ES);
                }
                break;
            case CharacterData.ListCharactersUse.MrLeo:
                if (GameSettings.languageSettings.Current == LanguageCodes.EN)
                {
                    CharacterHeader.SetData(Characters.MrLeo.VisualElements.CharacterProfile, Characters.MrLeo.Name, Characters.MrLeo.AgentClassText.EnglishText);
                    Service.SetData(Characters.MrLeo.SquadAndService, LanguageCodes.EN);
                    ClassDescription.SetData(Characters.MrLeo.ClassDescription, LanguageCodes.EN);
                    BasicDescriptionCharacter.SetData(Characters.MrLeo.BasicDescriptionCharacter, LanguageCodes.EN);
                }
                else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
                {
                    CharacterHeader.SetData(Characters.MrLeo.VisualElements.CharacterProfile, Characters.MrLeo.Name, Characters.MrLeo.AgentClassText.SpanishText);
                    Service.SetData(Characters.MrLeo.SquadAndService, LanguageCodes.ES);
                    ClassDescription.SetData(Characters.MrLeo.ClassDescription, LanguageCodes.ES);
                    BasicDescriptionCharacter.SetData(Characters.MrLeo.BasicDescriptionCharacter, LanguageCodes.ES);
                }
                break;
            case CharacterData.ListCharactersUse.Owen:
                if (GameSettings.languageSettings.Current == LanguageCodes.EN)
                {
                    CharacterHeader.SetData(Characters.Owen.VisualElements.CharacterProfile, Characters.Owen.Name, Characters.Owen.AgentClassText.EnglishText);
                    Service.SetData(Characters.Owen.SquadAndService, LanguageCodes.EN);
                    ClassDescription.SetData(Characters.Owen.ClassDescription, LanguageCodes.EN);
                    BasicDescriptionCharacter.SetData(Characters.Owen.BasicDescriptionCharacter, LanguageCodes.EN);
                }
                else if (GameSettings.languageSettings.Current == LanguageCodes.ES)
                {
                    CharacterHeader.SetData(Characters.Owen.VisualElements.CharacterProfile, Characters.Owen.Name, Characters.Owen.AgentClassText.SpanishText);
                    Service.SetData(Characters.Owen.SquadAndService, LanguageCodes.ES);
                    ClassDescription.SetData(Characters.Owen.ClassDescription, LanguageCodes.ES);
                    BasicDescriptionCharacter.SetData(Characters.Owen.BasicDescriptionCharacter, LanguageCodes.ES);
                }
                break;

        }
    }
}
