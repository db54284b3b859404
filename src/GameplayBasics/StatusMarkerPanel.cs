/*
 * Plays expand, retract or quit triggers on the status marker's animator. Remove deactivates the
 * object once its quit animation has had TimeRemove seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameplayBasics
{
    public class StatusMarkerPanel : MonoBehaviour
    {
        [Header("Status Marker")]
        public Animator Anim;
        [Space][SerializeField] private string expand;
        [SerializeField] private string retract;
        [SerializeField] private string quit;
        [SerializeField] [Range(0.1f, 1)] private float TimeRemove;


        public void Set(StatusMarker State)
        {
            // Only Expand and Retract have triggers, so any other value does nothing.
            switch (State)
            {
                case StatusMarker.Expand:
                    Anim.SetTrigger(expand);
                    break;
                case StatusMarker.Retract:
                    Anim.SetTrigger(retract);
                    break;
            }
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        private IEnumerator _Remove()
        {
            Anim.SetTrigger(quit);

            // Scaled time, so while Time.timeScale is 0 the object stays active until time
            // resumes.
            yield return new WaitForSeconds(TimeRemove);

            this.gameObject.SetActive(false);
        }
    }
}
