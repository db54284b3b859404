/*
 * Builds and sizes a modal dialog from a MessageFormat. It writes the localized title and message,
 * toggles the cancel indicator, resizes the dialog panel and message area, and activates the
 * content object chosen by the format's FunctionPanel. Plain multiline messages grow the panel by
 * one line height per extra text line, while interface messages take a fixed height from
 * HeightBuyCards. ContentInterface records the shown content and its close event, which
 * RemoveActivePanels later uses to close both this dialog and that content.
 */
using TelneTec;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DialogMessage
{
    public class ControlDialogMessage : MonoBehaviour
    {
        [Header("Data")]
        public GameSettings.GameSettingsCtrl gameSettings;

        [Header("Dialog Panels, Elements")]
        public RectTransform DialogPanel;
        public RectTransform MessageRect;
        /// <summary>
        /// Fixed panel heights for interface messages, picked by the format's Index; Index 1 needs
        /// at least two entries.
        /// </summary>
        public int[] HeightBuyCards = new int[0];
        public int HeightMessageLine;
        public float DialogPanelStandardSize;

        [Space]
        public ContentMessageObjects ContentObj;

        [Space]
        public Text TitleText;
        public Text MessageText;
        public int MessageLengthByLine;

        [Space]
        public GameObject CancelInd;

        [Header("Ads")]
        public GameObject AdObject;
        GameObject CurrentContainerObj;
        UnityEvent CloseEvent;
        bool activeAds;

        /// <summary>
        /// The text is set first because the line count used for sizing is read back from
        /// MessageText.
        /// </summary>
        public void Message_SimpleMultiline(MessageFormat Menu)
        {
            SetText(Menu.Title, Menu.Message);
            SetCancelIndicator(Menu.ShowCancelInd);
            DialogPanel = SizeMenu(Menu.Type, GetLinesText(MessageText.text));
            MessageRect = SizeMessageRect(GetLinesText(MessageText.text));
            
            ContentInterface(Menu.PanelObj);
        }

        public void Message_WithInterface(MessageFormat Menu)
        {
            SetText(Menu.Title, Menu.Message);
            SetCancelIndicator(Menu.ShowCancelInd);
            DialogPanel = SizeMenu(Menu.Type, Menu.Index);
            MessageRect = SizeMessageRect(GetLinesText(MessageText.text));
            ContentInterface(Menu.PanelObj);
        }

        public void SetCancelIndicator(bool State)
        {
            CancelInd.SetActive(State);
        }

        public void SetText(ListTranslations Title, ListTranslations Message)
        {
            TitleText.text = Title.GetText(gameSettings.languageObject.Current);
            MessageText.text = Message.GetText(gameSettings.languageObject.Current);
        }

        /// <summary>
        /// Needs a prior Message_ call so CurrentContainerObj and CloseEvent are set; both panels
        /// start closing through their ControlPanelEvents before the close event fires.
        /// </summary>
        public void RemoveActivePanels()
        {          
            GetComponent<ControlPanelEvents>().ClosePanel();
            CurrentContainerObj.GetComponent<ControlPanelEvents>().ClosePanel();
            CloseEvent.Invoke();
        }


        public void OnActivateTheContent()
        {

        }
        





        RectTransform SizeMenu(TypeMessage type, int Size)
        {
            RectTransform Rt = new RectTransform();
            switch (type)
            {
                case TypeMessage.SimpleMultilines:
                    // Height grows by one line height per extra line: with HeightMessageLine 30,
                    // DialogPanelStandardSize 200 and a three-line message (2 from GetLinesText),
                    // the panel becomes 260 tall.
                    float Height = HeightMessageLine * Size;
                    // The size is written onto DialogPanel itself, so the returned reference is
                    // that same panel.
                    Rt = DialogPanel;
                    Rt.sizeDelta = new Vector2(DialogPanel.sizeDelta.x, DialogPanelStandardSize + Height);
                    DialogPanel = Rt;
                    break;

                case TypeMessage.WithInterface:
                    if (Size == 0)
                    {
                        Rt = DialogPanel;
                        Rt.sizeDelta = new Vector2(DialogPanel.sizeDelta.x, HeightBuyCards[0]);
                        DialogPanel = Rt;
                    }
                    else if (Size == 1)
                    {
                        Rt = DialogPanel;
                        Rt.sizeDelta = new Vector2(DialogPanel.sizeDelta.x, HeightBuyCards[1]);
                        DialogPanel = Rt;
                    }
                    break;
            }

            return Rt;
        }

        RectTransform SizeMessageRect(int size)
        {
            RectTransform ret = new RectTransform();

            // The area holds one base line plus the extra lines: with HeightMessageLine 30 and 2
            // extra lines it is 90 tall.
            float Height = HeightMessageLine * size;

            ret = MessageRect;
            ret.sizeDelta = new Vector2(MessageRect.sizeDelta.x, HeightMessageLine + Height);

            MessageRect = ret;
            return ret;
        }

        /// <summary>
        /// Returns the index of the last newline-separated piece, which equals the number of
        /// newlines: "a\nb\nc" gives 2 and text with no newline gives 0.
        /// </summary>
        int GetLinesText(string texto)
        {
            string[] Lines = texto.Split(new char[] { '\n' });
            int Size = 0;
            for (int x = 0; x < Lines.Length; x++)
            {
                Size = x;
            }

            return Size;
        }

        GameObject ContentInterface(FunctionPanel Panel)
        {
            GameObject Obj = null;
            // Starts from an empty event, so content without its own close event invokes nothing
            // on close.
            CloseEvent = new UnityEvent();

            // Each FunctionPanel passed in must map to one of these cases, since Obj is
            // dereferenced below.
            switch (Panel)
            {
                case FunctionPanel.SetLanguage:
                    Obj = ContentObj.setLanguage;
                    break;

                case FunctionPanel.Exit:
                    Obj = ContentObj.exit;
                    break;

                case FunctionPanel.ByuCards:
                    Obj = ContentObj.BuyCards;
                    break;

                case FunctionPanel.BuyImprove:
                    Obj = ContentObj.BuyImprove;
                    break;

                case FunctionPanel.AddCards:
                    Obj = ContentObj.AddCards;
                    CloseEvent = ContentObj.OnCloseAddCards;
                    break;

                case FunctionPanel.ExitLevel:
                    Obj = ContentObj.ExitLevel;
                    CloseEvent = ContentObj.OnCloseExitLevel;
                    break;
            }


            if (!Obj.activeSelf)
            {
                Obj.SetActive(true);
            }

            CurrentContainerObj = Obj;
            return Obj;
        }


        /// <summary>
        /// Works as a toggle. A visible ad is hidden and remembered; on a later call, with the ad
        /// hidden and remembered, it is shown again and forgotten. One call when a dialog opens and
        /// one when it closes restore the ad.
        /// </summary>
        public void CheckAds_Active()
        {
            if (AdObject.activeSelf)
            {
                activeAds = true;
                AdObject.SetActive(false);
                Debug.Log("Active Ads: " + activeAds.ToString());
            }
            else if (activeAds)
            {
                AdObject.SetActive(true);
                Debug.Log("Active Ads, is... " + activeAds.ToString());
                activeAds = false;
            }

            Debug.Log("Active Ads, Now is... " + activeAds.ToString());
        }



    }

    /// <summary>
    /// Inspector group of the content objects that can appear inside the dialog; two of them carry
    /// events run when the dialog closes with them showing.
    /// </summary>
    [System.Serializable]
    public class ContentMessageObjects
    {
        [Header("Interfaz de Contenidos en el Mensaje")]
        public GameObject setLanguage;
        public GameObject exit;
        public GameObject BuyCards;
        public GameObject BuyImprove;
        public GameObject AddCards;
        public UnityEvent OnCloseAddCards;
        public GameObject ExitLevel;
        public UnityEvent OnCloseExitLevel;
    }
}
