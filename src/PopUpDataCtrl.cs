/*
 * Fills a pop-up's title, message, icon and box size from a message object, and hides the pop-up
 * after a countdown. SetMessageData picks text and size by the game language, or by the message's
 * own testing language when TestLanguage is set. It then records the message as LastMessage.
 * Enabling the object starts CountToRemove, which plays the exit animation, clears LastMessage and
 * deactivates PopUpObj.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using GameSettings;

public class PopUpDataCtrl : MonoBehaviour{
    [Header("Message UI")]
    [Space(10)]
    public Text TitleText;
    public Text MessageText;
    public Image IconImage;
    public RectTransform RectBox;
    [HideInInspector] public int CurrentLanguage;
    [Header("Audio")]
    public AudioSource AudioS;
    [Header("Animation")]
    public GameObject PopUpObj;
    public Animator PopUpAnim;
    public string AnimWord;
    [HideInInspector] public float TimeToCount = 1;
    /// <summary>
    /// Number of whole count steps before hiding; with TimeToCount 1 and secondsToQuit 3, the exit
    /// animation plays about 3 seconds after enabling and the object deactivates about 0.3 seconds
    /// later.
    /// </summary>
    [HideInInspector] public int secondsToQuit;
    [HideInInspector] public TelneTec.PopUps.PopUpMessageObj LastMessage;
    [HideInInspector] public int Count;

    private void OnEnable(){
        StartCoroutine("CountToRemove", true);
    }

    IEnumerator CountToRemove( bool Counting ){
        while( Counting ){
            yield return new WaitForSeconds( TimeToCount );
            Count ++; 
            // The check comes after the wait, so a value of 0 or less still waits one full step
            // before hiding.
            if( Count >= secondsToQuit ){
                Counting = false;
            }
        }
        PopUpAnim.SetBool( AnimWord, true );
        yield return new WaitForSeconds( 0.3f );
        // Cleared so the bridge controller accepts this same message again next time.
        LastMessage = null;
        PopUpObj.SetActive( false );
    }

    public void SetMessageData( TelneTec.PopUps.PopUpMessageObj Message, GameSettingsCtrl GameSettings ){
        AudioS.Play();
        // The title is optional: it is written only when both the Text and the message's title
        // exist.
        if( TitleText != null && Message.MessageData.Title != null ){
            TitleText.text = Message.MessageData.Title;
        }
        if( Message.TestLanguage == false ){
            // A language other than EN or ES leaves the previous text and box size in place.
            if( GameSettings.languageObject.Current == Language.Codes.EN ){
                MessageText.text = Message.MessageData.MessageEN;
            } else if( GameSettings.languageObject.Current == Language.Codes.ES ){
                MessageText.text = Message.MessageData.MessageES;
            }
            if( GameSettings.languageObject.Current == Language.Codes.EN ){
                RectBox.sizeDelta = Message.MessageData.SizeForEnglish;
            } else if( GameSettings.languageObject.Current == Language.Codes.ES ){
                RectBox.sizeDelta = Message.MessageData.SizeForSpanish;
            }
        } else {
            if( Message.SetTestingLanguage == Message.TestingLanguageEN ){
                MessageText.text = Message.MessageData.MessageEN;
            } else if( Message.SetTestingLanguage == Message.TestingLanguageES ){
                MessageText.text = Message.MessageData.MessageES;
            }
            if( Message.SetTestingLanguage == Message.TestingLanguageEN ){
                RectBox.sizeDelta = Message.MessageData.SizeForEnglish;
            } else if( Message.SetTestingLanguage == Message.TestingLanguageES ){
                RectBox.sizeDelta = Message.MessageData.SizeForSpanish;
            }
        }
        IconImage.sprite = Message.MessageData.Icon;
        LastMessage = Message;
    }
}
