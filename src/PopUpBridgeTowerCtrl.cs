/*
 * Routes pop-up messages to one of three bottom slots (left, right and centre), each a GameObject
 * with its own PopUpDataCtrl. Awake hides all three slots. Each Set method skips a message
 * identical to the one its slot last showed. Otherwise it sets the slot's lifetime from the
 * message, shows the slot, restarts its counter and fills in the content using the game settings.
 */
using UnityEngine;

public class PopUpBridgeTowerCtrl : MonoBehaviour{
    [Header("Game Settings")]
    public GameSettings.GameSettingsCtrl GameSettings;
    [Header("Pop-Ups Message Objects")]
    public GameObject ButtomLeft;
    public PopUpDataCtrl ButtomLeftCtrl;
    [Space(10)]
    public GameObject ButtomRight;
    public PopUpDataCtrl ButtomRightCtrl;
    [Space(10)]
    public GameObject ButtomCenter;
    public PopUpDataCtrl ButtomCenterCtrl;


    private void Awake(){
        if( ButtomLeft.activeSelf ){ ButtomLeft.SetActive( false ); }
        if( ButtomRight.activeSelf ){ ButtomRight.SetActive( false ); }
        if( ButtomCenter.activeSelf ){ ButtomCenter.SetActive( false ); }
    }

    public void SetButtomLeftPopUp( TelneTec.PopUps.PopUpMessageObj Message ){
        // PopUpDataCtrl clears LastMessage once the pop-up hides, so the same message can appear
        // again only after that.
        if( ButtomLeftCtrl.LastMessage != Message ){
            ButtomLeftCtrl.secondsToQuit = Message.MessageData.TimeToShow;
            ButtomLeft.SetActive( true );
            // The countdown waits TimeToCount before it first reads Count, so resetting it just
            // after activation still counts from zero.
            ButtomLeftCtrl.Count = 0;
            ButtomLeftCtrl.SetMessageData( Message, this.GameSettings );
        }
    }

    public void SetButtomRightPopUp( TelneTec.PopUps.PopUpMessageObj Message ){
        if( ButtomRightCtrl.LastMessage != Message ){
            ButtomRightCtrl.secondsToQuit = Message.MessageData.TimeToShow;
            ButtomRight.SetActive( true );
            ButtomRightCtrl.Count = 0;
            ButtomRightCtrl.SetMessageData( Message, this.GameSettings );
        }
    }

    public void SetButtomCenterPopUp( TelneTec.PopUps.PopUpMessageObj Message ){
        if( ButtomCenterCtrl.LastMessage != Message ){
            ButtomCenterCtrl.secondsToQuit = Message.MessageData.TimeToShow;
            ButtomCenter.SetActive( true );
            ButtomCenterCtrl.Count = 0;
            ButtomCenterCtrl.SetMessageData( Message, this.GameSettings );
        }
    }
}
