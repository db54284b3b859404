/*
 * Serializable containers for obstacle groups. ObstacleSequencesLevels holds five lists by role
 * (lobby, start, intermediate, objectives, final). GroupsLevel returns one per-level set chosen by
 * a 1-based level number.
 */
using System.Collections.Generic;
using UnityEngine;
using GameplayBasics;

[System.Serializable]
public class ObstacleSequencesLevels
{
    public List<GameObject> LobbySequences;
    public List<GameObject> StartSequence;
    public List<GameObject> IntermediateSequence;
    public List<GameObject> SequencesObjectives;
    public List<GameObject> FinalSequence;
}

[System.Serializable]
public class GroupsLevel 
{
    [Header("Groups By Level")]
    public NestsObstacleSequencesLevels[] group;

    public NestsObstacleSequencesLevels GetGroupsLevel(int level)
    {
        return group[DefineLevel(level)];
    }

    /// <summary>
    /// Level 1 maps to group[0]. Level 0, or a level above the array length, is out of range.
    /// </summary>
    int DefineLevel(int lvl)
    {
        return lvl -1;
    }
}
