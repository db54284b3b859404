/*
 * Unity component with one public Transform field, which Unity serializes, and no behaviour of its
 * own.
 */
using UnityEngine;
using GameplayBasics;

public class ObstacleSequencerTA : MonoBehaviour {
    public Transform Sequence1;
}
