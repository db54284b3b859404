/*
 * Watches a lane's trigger volume and reports to the linked LaneGizmo whether the lane is free,
 * obstructed or a risk area. OnTriggerEnter stores the collider in a two-slot array. For tags
 * listed in obstacles, minus three excluded tags, it pushes a new state through SetState, which
 * also forwards that state to the gizmo. OnTriggerExit clears the matching slot and returns to
 * Free once both slots are empty, while ReleaseDetectors resets the state and the slots directly.
 */
using UnityEngine;


namespace GameplayBasics {
    public class LaneDetector : MonoBehaviour
    {

        [Header("Detector en Carril")]
        public LaneGizmo gizmo;
        public ListTagsInObjects obstacles;
        public DetectorStatus state;
        /// <summary>
        /// Two slots for overlapping colliders; the array is only allocated in Start, so it is null
        /// until Start has run.
        /// </summary>
        Collider[] ObstacleCollider;

        void Awake()
        {
            state = DetectorStatus.Free;
        }

        // Use this for initialization
        void Start()
        {
            ObstacleCollider = new Collider[2];
        }

        public void ReleaseDetectors()
        {
            state = DetectorStatus.Free;

            for(int i=0; i<ObstacleCollider.Length; i++)
            {
                ObstacleCollider[i] = null;
            }
            
        }

        void OnTriggerEnter(Collider other)
        {
            // Every entering collider is stored, tagged obstacle or not, so a non-obstacle still
            // holding a slot keeps CheckNullObstacles from reporting Free.
            SetObstacleCollider(other);
            if(CheckObstacles(other.tag))
            {
                if(other.tag=="TrainingArea/ClosedArea")
                {
                    SetState(DetectorStatus.RiskArea);
                }
                else
                {
                    SetState(DetectorStatus.obstructed);
                }

                
            } 
        }

        void OnTriggerExit(Collider other)
        {
            
                for (int i = 0; i < ObstacleCollider.Length; i++)
                {
                    if (ObstacleCollider[i] == other)
                    {
                        ObstacleCollider[i] = null;
                    }
                }

                CheckNullObstacles();
           
        }

        void SetState(DetectorStatus S)
        {
            if (S == DetectorStatus.Free)
            {
                state = DetectorStatus.Free;
                gizmo.SetState(state);
            }
            if (S == DetectorStatus.obstructed)
            {
                state = DetectorStatus.obstructed;
                gizmo.SetState(state);
            }
            if (S == DetectorStatus.RiskArea)
            {
                state = DetectorStatus.RiskArea;
                gizmo.SetState(state);
            }
            if (S == DetectorStatus.CharacterInside)
            {
                state = DetectorStatus.CharacterInside;
                gizmo.SetState(state);
            }
        }

        void CheckNullObstacles()
        {
            if (ObstacleCollider[0] == null && ObstacleCollider[1] == null)
            {
                SetState(DetectorStatus.Free);
            }
           
        }

        /// <summary>
        /// True only if the tag appears in obstacles.TagObject and is not one of the three excluded
        /// tags, so colliders with those tags never change the lane's state.
        /// </summary>
        private bool CheckObstacles(string tag)
        {
            for (int i = 0; i < obstacles.TagObject.Length; i++)
            {
                if (tag == obstacles.TagObject[i])
                {
                    if (tag!="TrainingArea/DroneObstruction" && tag!= "TrainingArea/HighWoodPost" && tag != "TrainingArea/HighPole")
                    {
                        return true;
                    }
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Fills slot 0 when it is empty, otherwise slot 1; with both taken, a third collider
        /// overwrites slot 1, so the earlier collider's exit no longer matches any slot.
        /// </summary>
        void SetObstacleCollider(Collider coll)
        {
            if (!ObstacleCollider[0])
            {
                ObstacleCollider[0] = coll;
            }
            else
            {
                ObstacleCollider[1] = coll;
            }
        }

        
    }
}
