/*
 * Controls the agent detail view, which has Info, Cards and Skins sections chosen from a
 * navigation panel. ActivationSequence enables the nav buttons, opens the ActiveSection panel and
 * then shows the data area, on delays taken from FlexTimes. RemovalSequence stops that and plays
 * the quit animation, clearing indicators and panels before hiding the info panel. ActiveSection
 * is the shared state that decides which panel, indicator and title are shown.
 */
using UnityEngine;
using UnityEngine.UI;

using TelneTec;

using GameSettings;


namespace CharacterActivities.AgentSelectionUI
{
    public class AgentsViewControl : MonoBehaviour
    {
        [Header("Agent View Navigation")]
        public AgentSelectionControl AgentCtrl;
        public GameSettingsCtrl GameSettings;
        public AnimationProperties AgentsViewAnim;

        [Space]
        public SectionsAgentsView ActiveSection;
        public AgentViewNavigationPanel NavPanel;

        [Header("Panels")]
        public Text TitleBarPanel;

        [Space]
        public AgentInfoPanelControl AgentInfo;
        public AgentCardsPanelControl AgentCards;
        public AgentCardsPanelControl AgentSkins;

        [Space]
        public RectMask2D DataViewRect;
        public GameObject DataViewObj;

        [Space]
        public ListTimesForFlexMenus FlexTimes;

        /// <summary>
        /// The data area starts hidden and only appears at the end of ActivationSequence.
        /// </summary>
        private void Awake()
        {
            DataViewObj.SetActive(false);
        }

        public void ActivationSequence()
        {
            StartCoroutine("ActivationSequence_Corr");
        }

        /// <summary>
        /// Uses FlexTimes.List[0], [1] and [2] in order, so the list needs at least three entries.
        /// The mask and data object are turned on last, after the panel is chosen.
        /// </summary>
        private System.Collections.IEnumerator ActivationSequence_Corr()
        {
            yield return new WaitForSeconds(FlexTimes.List[0]);
            NavPanel.Info.interactable = true;
            NavPanel.Cards.interactable = true;
            NavPanel.Skins.interactable = true;

            yield return new WaitForSeconds(FlexTimes.List[1]);
            Set_MenuPanel(ActiveSection, true);
            yield return new WaitForSeconds(FlexTimes.List[2]);
            if (!DataViewRect.enabled)
            {
                DataViewRect.enabled = true;
            }
            if (!DataViewObj.activeSelf)
            {
                DataViewObj.SetActive(true);
            }
        }

        /// <summary>
        /// Stopping by name only affects coroutines started by name, which is how
        /// ActivationSequence starts it. This stops an opening that is still running from
        /// re-enabling things after removal begins.
        /// </summary>
        public void RemovalSequence()
        {
            StopCoroutine("ActivationSequence_Corr");
            StartCoroutine("RemovalSequence_Corr");
        }

        private System.Collections.IEnumerator RemovalSequence_Corr()
        {
            AgentInfo.RemovePanel();

            AgentsViewAnim.Anim.SetBool(AgentsViewAnim.QuitAnim, true);

            Set_NavInd(false);
            
            Set_MenuPanel(ActiveSection, false);

            NavPanel.Info.interactable = false;
            NavPanel.Cards.interactable = false;
            NavPanel.Skins.interactable = false;

            // Hides the info panel only after the quit animation's TimeToQuit has passed, so the
            // animation can play out first.
            yield return new WaitForSeconds(AgentsViewAnim.TimeToQuit);

            if (AgentInfo.MainObject.activeSelf)
            {
                AgentInfo.MainObject.SetActive(false);
            }
        }

        /// <summary>
        /// Each of these setters writes ActiveSection before calling Set_MenuPanel, because that
        /// method switches on ActiveSection rather than on its Panel argument.
        /// </summary>
        public void Set_MenuPanel_Info()
        {
            ActiveSection = SectionsAgentsView.Info;
            Set_MenuPanel(SectionsAgentsView.Info, true);
        }
        public void Set_MenuPanel_Card()
        {
            ActiveSection = SectionsAgentsView.Cards;
            Set_MenuPanel(SectionsAgentsView.Cards, true);
        }
        public void Set_MenuPanel_Skin()
        {
            ActiveSection = SectionsAgentsView.Skins;
            Set_MenuPanel(SectionsAgentsView.Skins, true);
        }

        /// <summary>
        /// When active, it lights the matching indicator, shows one section panel, hides the other
        /// two and sets the title. When inactive, it asks all three panels to remove themselves.
        /// </summary>
        private void Set_MenuPanel(SectionsAgentsView Panel, bool Active)
        {
            if (Active)
            {
                Set_NavInd(true);

                switch (ActiveSection)
                {
                    case SectionsAgentsView.Info:
                        AgentInfo.MainObject.SetActive(true);
                        Set_TitlePanel(AgentInfo.TitlePanelCont);

                        AgentCards.MainObject.SetActive(false);
                        AgentSkins.MainObject.SetActive(false);
                        break;
                    case SectionsAgentsView.Cards:
                        AgentCards.MainObject.SetActive(true);
                        Set_TitlePanel(AgentCards.TitlePanelCont);

                        AgentInfo.MainObject.SetActive(false);
                        AgentSkins.MainObject.SetActive(false);
                        break;
                    case SectionsAgentsView.Skins:
                        AgentSkins.MainObject.SetActive(true);
                        Set_TitlePanel(AgentSkins.TitlePanelCont);

                        AgentInfo.MainObject.SetActive(false);
                        AgentCards.MainObject.SetActive(false);
                        break;
                }
            }
            else
            {
                AgentInfo.RemovePanel();
                AgentCards.RemovePanel();
                AgentSkins.RemovePanel();
            }
        }

        /// <summary>
        /// Only English and Spanish are handled. With any other language the title keeps its
        /// previous text.
        /// </summary>
        private void Set_TitlePanel(ListTranslations TextCont)
        {
            if (GameSettings.languageObject.Current == Language.Codes.EN)
            {
                TitleBarPanel.text = TextCont.EnglishText;
            }
            else if (GameSettings.languageObject.Current == Language.Codes.ES)
            {
                TitleBarPanel.text = TextCont.SpanishText;
            }
        }

        /// <summary>
        /// Turns on exactly one indicator, the one for ActiveSection, or turns all three off.
        /// </summary>
        private void Set_NavInd(bool Active)
        {
            if (Active)
            {
                if (ActiveSection == SectionsAgentsView.Info)
                {
                    NavPanel.InfoInd.SetActive(true);
                    NavPanel.CardsInd.SetActive(false);
                    NavPanel.SkinsInd.SetActive(false);
                }
                if (ActiveSection == SectionsAgentsView.Cards)
                {
                    NavPanel.InfoInd.SetActive(false);
                    NavPanel.CardsInd.SetActive(true);
                    NavPanel.SkinsInd.SetActive(false);
                }
                if (ActiveSection == SectionsAgentsView.Skins)
                {
                    NavPanel.InfoInd.SetActive(false);
                    NavPanel.CardsInd.SetActive(false);
                    NavPanel.SkinsInd.SetActive(true);
                }
            }
            else
            {
                NavPanel.InfoInd.SetActive(false);
                NavPanel.CardsInd.SetActive(false);
                NavPanel.SkinsInd.SetActive(false);
            }
        }
    }
}
