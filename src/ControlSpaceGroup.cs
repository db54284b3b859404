/*
 * Holds one track slot for an obstacle group. SetNewGroup reparents a group under this slot, moves
 * it to sectionPivot and activates it. RemoveGroup deactivates that same group and hands it to
 * another parent, and Current is the only state linking the two calls.
 */
using UnityEngine;

public class ControlSpaceGroup : MonoBehaviour
{
    [Header("Group Obstacles")]
    public GroupObstacles Current;
    public int spaceIndex;

    [Space]
    public Transform sectionPivot;

    public Vector3 GroupPos
    {
        get
        {
            return transform.position;
        }
    }

    public int SpaceIndex
    {
        get
        {
            return spaceIndex;
        }

        set
        {
            spaceIndex = value;
        }
    }

    public void SetNewGroup(Transform group)
    {
        if (group != null)
        {
            group.SetParent(transform);
            // The group is parented first and then placed in world space at the pivot, so its
            // offset under the old parent plays no part.
            group.position = sectionPivot.position;
            group.gameObject.SetActive(true);
            Current = group.GetComponent<GroupObstacles>();
        }
    }

    public void RemoveGroup(Transform DefaultParent)
    {
        // Current is not cleared here, so a repeat call deactivates and reparents the same group
        // again.
        if (Current != null)
        {
            Current.gameObject.SetActive(false);
            Current.transform.SetParent(DefaultParent);
        }
    }
}
