/*
 * Watches one lane next to or under the player and reports what occupies it. A polling coroutine
 * started in Start copies the player's lane from PlayerD1.PosActual and turns the AlertRoad,
 * ClosedAreaRoad and BlockedRoad flags into a State number. OnDrawGizmos draws that State as a
 * coloured marker in the Scene view. The trigger callbacks set the flags from colliders whose tag
 * is in the Obstacles list. When this lane is one step from the player's lane, they also raise or
 * clear the player's SideSwipeL or SideSwipeR flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPositionIndicatorGizmo : MonoBehaviour
{
    [Header("Scripts")]
    public PlayerControlDirector1 PlayerD1;
    public PhysicalControlPlayerD1 PhysicPlayerD1;
    /// <summary>
    /// Only colliders whose tag appears in Obstacles.TagObject change the flags.
    /// </summary>
    public ListTagsInObjects Obstacles;

    [Header("PosIndicator")]
    public bool Left;
    public bool Center;
    public bool Right;

    [Header("Targets y Estado")]
    [Tooltip("0 = Carril activo, Jugador en posicion\n1 = Carril bloqueado\n2 = Carril no activo")]
    public int State;
    /// <summary>
    /// This indicator's lane, compared with the player's lane; the swipe rules test the values -1,
    /// 0 and 1.
    /// </summary>
    public int IndPos;
    [Space(10)] public float CheckingPlayerTime;
    /// <summary>
    /// Only the first entry is read, as the alpha of the free-lane colour.
    /// </summary>
    public float[] FactorColorAlfa = new float[0];

    [Space(10)]
    public Transform SubTarget;
    public Transform SubDirection;
    public Transform SubDirection2;
    public Transform TopInd;
    /// <summary>
    /// Copy of PlayerD1.PosActual that only the polling loop refreshes, so the trigger callbacks
    /// use the lane from the last poll, which may be up to CheckingPlayerTime old.
    /// </summary>
    [Space(10)] int ActualPos;
    [Space(10)] public bool BlockedRoad;
    public bool AlertRoad;
    public bool ClosedAreaRoad;

    [Header("Colors")]
    public Color PlayerActiveColor;
    public Color PlayerAlertColor;
    public Color ClosedAreaColor;
    public Color BlockedColor;
    public Color FreeLaneColor;

    bool InBlocking = false;
    string TagName;
    string TagColliderObj;
    #region
    public void Start() { StartCoroutine("CheckingPlayerStatus", true); }

    IEnumerator CheckingPlayerStatus(bool CheckingPlayer)
    {
        while (CheckingPlayer)
        {
            ActualPos = PlayerD1.PosActual;
            // Example: with IndPos 1, the player in lane 1 and AlertRoad false, State is 0; with
            // the player in lane 0 and BlockedRoad true, State is 3.
            if (ActualPos == IndPos && AlertRoad == false) State = 0;
            else if (ActualPos == IndPos && AlertRoad == true) State = 1;
            else if (ClosedAreaRoad) State = 2;
            else if (BlockedRoad) State = 3;
            else State = 4;

            yield return new WaitForSeconds(CheckingPlayerTime);
        }
    }

    void OnDrawGizmos()
    {
        #region
        // Every state draws the same four shapes and only the colour changes. The first four
        // colours are forced opaque, and the free-lane colour uses FactorColorAlfa[0] as its
        // alpha.
        if (State == 0)
        {
            Gizmos.color = new Color(PlayerActiveColor.r, PlayerActiveColor.g, PlayerActiveColor.b, 1.0f);
            Gizmos.DrawSphere(SubTarget.position, 0.2f);
            Gizmos.DrawSphere(SubDirection2.position, 0.1f);
            Gizmos.DrawLine(TopInd.position, SubDirection.position);
            Gizmos.DrawSphere(TopInd.position, 0.2f);
        }
        else if (State == 1)
        {
            Gizmos.color = new Color(PlayerAlertColor.r, PlayerAlertColor.g, PlayerAlertColor.b, 1.0f);
            Gizmos.DrawSphere(SubTarget.position, 0.2f);
            Gizmos.DrawSphere(SubDirection2.position, 0.1f);
            Gizmos.DrawLine(TopInd.position, SubDirection.position);
            Gizmos.DrawSphere(TopInd.position, 0.2f);
        }
        else if (State == 2)
        {
            Gizmos.color = new Color(ClosedAreaColor.r, ClosedAreaColor.g, ClosedAreaColor.b, 1.0f);
            Gizmos.DrawSphere(SubTarget.position, 0.2f);
            Gizmos.DrawSphere(SubDirection2.position, 0.1f);
            Gizmos.DrawLine(TopInd.position, SubDirection.position);
            Gizmos.DrawSphere(TopInd.position, 0.2f);
        }
        else if (State == 3)
        {
            Gizmos.color = new Color(BlockedColor.r, BlockedColor.g, BlockedColor.b, 1.0f);
            Gizmos.DrawSphere(SubTarget.position, 0.2f);
            Gizmos.DrawSphere(SubDirection2.position, 0.1f);
            Gizmos.DrawLine(TopInd.position, SubDirection.position);
            Gizmos.DrawSphere(TopInd.position, 0.2f);
        }
        else if (State == 4)
        {
            Gizmos.color = new Color(FreeLaneColor.r, FreeLaneColor.g, FreeLaneColor.b, FactorColorAlfa[0]);
            Gizmos.DrawSphere(SubTarget.position, 0.2f);
            Gizmos.DrawSphere(SubDirection2.position, 0.1f);
            Gizmos.DrawLine(TopInd.position, SubDirection.position);
            Gizmos.DrawSphere(TopInd.position, 0.2f);
        }
        #endregion
    }
    #endregion

    private void OnTriggerEnter(Collider other)
    {
        TagName = other.gameObject.tag;
        foreach (string ObstacleTag in Obstacles.TagObject)
        {
            if (TagName == ObstacleTag)
            {
                // The matching tag is stored so that Stay and Exit react only to colliders with
                // that same tag.
                TagColliderObj = ObstacleTag;
                // Closed-area and bar-jump tags mark the lane as a closed area. Any other obstacle
                // tag sets an alert if the player is in this lane and blocks the lane otherwise.
                if (TagName != "TrainingArea/ClosedArea" && TagName != "TrainingArea/BarJump")
                {
                    if (IndPos == ActualPos)
                    {
                        BlockedRoad = false; AlertRoad = true; Debug.Log(IndPos.ToString() + " = " + TagColliderObj);
                        break;
                    }
                    else if (IndPos != ActualPos)
                    { AlertRoad = false; BlockedRoad = true; Debug.Log(IndPos.ToString() + " = " + TagColliderObj); break; }
                }
                else { ClosedAreaRoad = true; BlockedRoad = false; AlertRoad = false; Debug.Log(IndPos.ToString() + " = " + TagColliderObj); break; }
            }
        }

        // Only lanes one step from the player's lane are handled: a blocked lane numbered one
        // below the player's sets SideSwipeL, and one above sets SideSwipeR. For example, IndPos
        // -1 with the player in lane 0 sets SideSwipeL.
        if (BlockedRoad == true)
        {
            #region Moviemientos del Jugador por rutas en Camino
            if (IndPos == -1 && ActualPos == 0) PlayerD1.SideSwipeL = true;
            else if (IndPos == 0 && ActualPos == -1) PlayerD1.SideSwipeR = true;
            else if (IndPos == 0 && ActualPos == 1) PlayerD1.SideSwipeL = true;
            else if (IndPos == 1 && ActualPos == 0) PlayerD1.SideSwipeR = true;
            #endregion
        }
        else
        {
            #region Moviemientos del Jugador por rutas en Camino
            // If the collider did not block the lane, the same four neighbour cases clear the flag
            // instead.
            if (IndPos == -1 && ActualPos == 0) PlayerD1.SideSwipeL = false;
            else if (IndPos == 0 && ActualPos == -1) PlayerD1.SideSwipeR = false;
            else if (IndPos == 0 && ActualPos == 1) PlayerD1.SideSwipeL = false;
            else if (IndPos == 1 && ActualPos == 0) PlayerD1.SideSwipeR = false;

            #endregion
        }
    }//endTrigger Enter

    private void OnTriggerStay(Collider other)
    {
        // Only a collider with the tag recorded on entry counts here; colliders with other tags
        // leave the flags alone.
        if (other.tag == TagColliderObj)
        {
            // While an obstacle that is not a closed area stays inside, the lane counts as
            // blocked, even if entry only set AlertRoad.
            if (TagColliderObj != "TrainingArea/ClosedArea" && TagColliderObj != "TrainingArea/BarJump")
            {
                BlockedRoad = true;
                Debug.Log(IndPos.ToString() + " = " + TagColliderObj + " - Blocked");
            }

            // Sets the neighbour's swipe flag again on each physics step while the obstacle stays,
            // using the same four cases as on entry.
            if (BlockedRoad == true || AlertRoad == true)
            {
                #region Movimientos del Jugador por rutas bloqueadas o en duda
                if (IndPos == -1 && ActualPos == 0) PlayerD1.SideSwipeL = true;
                else if (IndPos == 0 && ActualPos == -1) PlayerD1.SideSwipeR = true;
                else if (IndPos == 0 && ActualPos == 1) PlayerD1.SideSwipeL = true;
                else if (IndPos == 1 && ActualPos == 0) PlayerD1.SideSwipeR = true;
                #endregion
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // When the recorded collider leaves, BlockedRoad, ClosedAreaRoad and AlertRoad all end
        // false and the neighbour's swipe flag is cleared.
        if (other.gameObject.tag == TagColliderObj)
        {
            BlockedRoad = false;
            Debug.Log(IndPos.ToString() + " = " + TagColliderObj + " - Blocked : FALSE!!");
            if (BlockedRoad == false)
            {
                #region Moviemientos del Jugador por rutas en Camino
                if (IndPos == -1 && ActualPos == 0) PlayerD1.SideSwipeL = false;
                else if (IndPos == 0 && ActualPos == -1) PlayerD1.SideSwipeR = false;
                else if (IndPos == 0 && ActualPos == 1) PlayerD1.SideSwipeL = false;
                else if (IndPos == 1 && ActualPos == 0) PlayerD1.SideSwipeR = false;
                #endregion
            }

            if (ClosedAreaRoad == true) { ClosedAreaRoad = false; }
            if (AlertRoad == true) { AlertRoad = false; }
            InBlocking = false;
        }
    }//endTrigger Exit

    IEnumerator LowUpdate(bool Actualizar)
    {
        while (Actualizar)
        {
            yield return new WaitForSeconds(0.04f);
            if (BlockedRoad == false)
            {
                #region Moviemientos del Jugador por rutas en Camino
                if (IndPos == -1 && ActualPos == 0) PlayerD1.SideSwipeL = false;
                else if (IndPos == 0 && ActualPos == -1) PlayerD1.SideSwipeR = false;
                else if (IndPos == 0 && ActualPos == 1) PlayerD1.SideSwipeL = false;
                else if (IndPos == 1 && ActualPos == 0) PlayerD1.SideSwipeR = false;
                #endregion
            }
        }
    }

}//EndClass
