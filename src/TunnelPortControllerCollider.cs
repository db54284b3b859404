/*
 * When a collider tagged PlayerTag enters, checks levelProgress.CheckProgressTunnel. If that check
 * fails, it fires OnCharacterCheck, waits one frame and moves Player to the controller's BaseSite;
 * if it passes, it marks the gameplay as finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using GameplayBasics;
using BookLevels;

public class TunnelPortControllerCollider : MonoBehaviour
{
    [Header("Data")]
    public BaseGameplayEvents gameplayEvents;
    public LevelProgressSystem levelProgress;

    [Header("Conect")]
    public TunnelPortController TunnelCtrl;

    [Header("Player Data")]
    public string PlayerTag;
    public Transform Player;
    /// <summary>
    /// TunnelPortController.Start fills this field, replacing whatever is set here.
    /// </summary>
    [HideInInspector]public UnityEvent OnCharacterCheck;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == PlayerTag)
        {
            StartCoroutine("_Change");
        }
    }

    IEnumerator _Change()
    {
        if (!levelProgress.CheckProgressTunnel())
        {
            OnCharacterCheck.Invoke();
            yield return null;
            TunnelCtrl.SetPosPlayer(Player);
        }
        else
        {
            gameplayEvents.SetFinished();
        }

    }
}//end Class
