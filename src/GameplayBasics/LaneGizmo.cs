/*
 * Mirrors one lane's status for the editor view. It holds a DetectorStatus that LaneDetector
 * writes through SetState, and a per-frame coroutine overrides it with CharacterInside while the
 * runner's current lane equals LaneDetector. OnDrawGizmos then colors the lane's marker spheres
 * and line by that state and copies it into CurrentState for inspection.
 */
using UnityEngine;
using System.Collections;


namespace GameplayBasics
{

    public class LaneGizmo : MonoBehaviour
    {

        //Personaje a evaluar durante el gameplay
        [Header("CharacterCtrl")]
        public RunnerCharacterControl RunnerCtrl;
        //El número del carril
        public int LaneDetector;
        //Objects a Gizmos
        [Header("Objects")]
        public Transform SubTarget;
        public Transform SubDirection;
        public Transform SubDirection2;
        public Transform TopInd;
        //Colors de los gizmos
        [Header("Colors")]
        public Color PlayerActiveColor;
        public Color PlayerAlertColor;
        public Color ClosedAreaColor;
        public Color BlockedColor;
        public Color FreeLaneColor;
        //Factor Transparencia
        public float[] FactorColorAlfa = new float[] { }; //0: Free
        //Estado Actual del Detector
        [HideInInspector]
        public DetectorStatus state;
        //Estado actual del Gizmo
        public DetectorStatus CurrentState;

        // Use this for initialization
        public void Start()
        {
            // Started by name, so StopCoroutine with the same string can end it; the argument is
            // true and never changes, so the loop runs for the object's lifetime.
            StartCoroutine("CheckingPlayerStatus", true);
        }

        IEnumerator CheckingPlayerStatus(bool CheckingPlayer)
        {
            while (CheckingPlayer)
            {
                // Checked every frame: while the runner is in this lane the state is forced back
                // to CharacterInside, replacing any obstructed or risk state the detector set in
                // between.
                if (RunnerCtrl.Pos.Current == LaneDetector)
                {
                    if (state != DetectorStatus.CharacterInside)
                    {
                        SetState(DetectorStatus.CharacterInside);
                    }
                }
                else
                {
                    // When the runner leaves, CharacterInside drops to Free whatever the detector
                    // last saw; other states are left as they are.
                    if (state == DetectorStatus.CharacterInside)
                    {
                        SetState(DetectorStatus.Free);
                    }
                }
                yield return null;
            }
        }

        public void SetState(DetectorStatus s)
        {
            state = s;
        }

        /// <summary>
        /// Sets only the displayed CurrentState; OnDrawGizmos overwrites it from state on its next
        /// call.
        /// </summary>
        public void SetCurrentState(DetectorStatus s)
        {
            CurrentState = s;
        }

        /// <summary>
        /// Called by the editor to draw gizmos; each branch sets CurrentState and draws the same
        /// four shapes, and only the color changes. Non-free colors are forced opaque, while Free
        /// takes its alpha from FactorColorAlfa[0], so that array needs at least one element set in
        /// the inspector.
        /// </summary>
        void OnDrawGizmos()
        {

            if (state == DetectorStatus.CharacterInside)
            {
                CurrentState = DetectorStatus.CharacterInside;
                Gizmos.color = new Color(PlayerActiveColor.r, PlayerActiveColor.g, PlayerActiveColor.b, 1f);
                Gizmos.DrawSphere(SubTarget.position, 0.2f);
                Gizmos.DrawSphere(SubDirection2.position, 0.1f);
                Gizmos.DrawLine(TopInd.position, SubDirection.position);
                Gizmos.DrawSphere(TopInd.position, 0.2f);
            }
            else
            if (state == DetectorStatus.CharacterInside)
            {
                CurrentState = DetectorStatus.CharacterInside;
                Gizmos.color = new Color(PlayerAlertColor.r, PlayerAlertColor.g, PlayerAlertColor.b, 1f);
                Gizmos.DrawSphere(SubTarget.position, 0.2f);
                Gizmos.DrawSphere(SubDirection2.position, 0.1f);
                Gizmos.DrawLine(TopInd.position, SubDirection.position);
                Gizmos.DrawSphere(TopInd.position, 0.2f);
            }
            else
            if (state == DetectorStatus.RiskArea)
            {
                CurrentState = DetectorStatus.RiskArea;
                Gizmos.color = new Color(ClosedAreaColor.r, ClosedAreaColor.g, ClosedAreaColor.b, 1f);
                Gizmos.DrawSphere(SubTarget.position, 0.2f);
                Gizmos.DrawSphere(SubDirection2.position, 0.1f);
                Gizmos.DrawLine(TopInd.position, SubDirection.position);
                Gizmos.DrawSphere(TopInd.position, 0.2f);
            }
            else
            if (state == DetectorStatus.obstructed)
            {
                CurrentState = DetectorStatus.obstructed;
                Gizmos.color = new Color(BlockedColor.r, BlockedColor.g, BlockedColor.b, 1f);
                Gizmos.DrawSphere(SubTarget.position, 0.2f);
                Gizmos.DrawSphere(SubDirection2.position, 0.1f);
                Gizmos.DrawLine(TopInd.position, SubDirection.position);
                Gizmos.DrawSphere(TopInd.position, 0.2f);
            }
            else
            if(state==DetectorStatus.Free)
            {
                CurrentState = DetectorStatus.Free;
                Gizmos.color = new Color(FreeLaneColor.r, FreeLaneColor.g, FreeLaneColor.b, FactorColorAlfa[0]);
                Gizmos.DrawSphere(SubTarget.position, 0.2f);
                Gizmos.DrawSphere(SubDirection2.position, 0.1f);
                Gizmos.DrawLine(TopInd.position, SubDirection.position);
                Gizmos.DrawSphere(TopInd.position, 0.2f);
            }
        }
        
    }
}
