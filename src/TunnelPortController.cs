/*
 * At Start, hands this object's OnCharacterCheck event to the linked collider, which later calls
 * SetPosPlayer to move the player onto BaseSite.
 */
using UnityEngine;
using UnityEngine.Events;
using GameplayBasics;
using BookLevels;
public class TunnelPortController : MonoBehaviour
{
    [Header("Scripts")]
    public TunnelPortControllerCollider TunnelCollider;
    public Transform BaseSite;

    [Space]
    public UnityEvent OnCharacterCheck;

    private void Start()
    {
        TunnelCollider.OnCharacterCheck = OnCharacterCheck;
    }

    public void SetPosPlayer(Transform Player)
    {
        Player.position = BaseSite.position; 
    }
}//end Class
