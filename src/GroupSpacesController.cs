/*
 * Builds and recycles the runner's track out of obstacle groups. On Start it numbers the spaces,
 * picks this level's prefab sets and clones each prefab once into an inactive pool under
 * fatherSandbox. One frame later it builds the circuit: a lobby group (none on the first lap), a
 * start group in space 0, a final group in the last space, and an objectives or intermediate group
 * in each space between. Groups are drawn at random, and any whose Active flag is set is skipped,
 * so one clone is not placed in two spaces at once. Change_Circuit_Tunnel returns all groups,
 * counts a lap and rebuilds; FreeTheObstacleSpace frees the space ahead of the runner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameplayBasics;

public class GroupSpacesController : MonoBehaviour
{
    [Header("Levels & Data")]
    public RunnerCharacterControl RunnerCtrl;
    public LevelEnvironmentSettings LevelSettings;
    public GameStatisticsCtrl gameStatistics;

    [Space]
    public bool TestingLevel;
    public int LevelTest;

    [Header("Sandbox for Obstacles")]
    public Transform fatherSandbox;
    public GameObject Pruebas;

    [Header("Group Resources")]
    public GroupsLevel groupsLevel;
    /// <summary>
    /// Runtime pools. Start replaces each list with inactive clones of the prefabs from
    /// groupsObstacles, and every Select method draws only from these.
    /// </summary>
    public ObstacleSequencesLevels sequencesLevel;
    /// <summary>
    /// Prefab set for the current level, chosen in Start from groupsLevel.
    /// </summary>
    [HideInInspector]public NestsObstacleSequencesLevels groupsObstacles;

    [Header("Groups Spaces")]
    public ControlSpaceGroup LobbySpace;
    public List<ControlSpaceGroup> Spaces;
    /// <summary>
    /// Is 0 for the first build and goes up by one on each rebuild. On lap 0 there is no lobby
    /// group and StartSequence[0] is used. Below lap 2, DefineTargetMoment also bumps ToRecentReset
    /// on level 1.
    /// </summary>
    public int LapsInCircuit;

    [Header("Calculation of objectives")]
    public int MaximumActiveObjectives;
    /// <summary>
    /// Goes up each time an objectives group is chosen; no more are chosen once it reaches
    /// GetMaximumActiveObjectives().
    /// </summary>
    public int CurrentObjectives;
    [Space]
    public int ScoreMin;
    /// <summary>
    /// Cooldown counter between objectives groups, cycling 0 to 4; it persists across laps (see
    /// DefineTargetMoment).
    /// </summary>
    public int ToRecentReset;

    /// <summary>
    /// Logs the level on every read.
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            if (TestingLevel)
            {
                Debug.Log("Level: " + LevelTest);
                return LevelTest;
            }
            else
            {
                Debug.Log("Level: " + LevelSettings.LevelNumber);
                return LevelSettings.LevelNumber;
            }
        }
    }

    void Start()
    {
        IndicateSpaceIndex();

        // Must run before _OnStart, whose Instance_ methods read groupsObstacles.
        groupsObstacles = groupsLevel.GetGroupsLevel(CurrentLevel);

        StartCoroutine("_OnStart");
    }

    IEnumerator _OnStart()
    {
        // The pools have to exist before Build_Circuit draws from them, so all five fills come
        // first.
        Instance_Lobby_Groups();
        Instance_Start_Groups();
        Instance_Intermediate_Groups();
        Instance_Objectives_Groups();
        Instance_Final_Groups();

        yield return null;

        Build_Circuit();
    }

    /// <summary>
    /// Stores each space's list position on it. This class itself indexes Spaces directly by
    /// position.
    /// </summary>
    void IndicateSpaceIndex()
    {
        for(int i = 0; i < Spaces.Count; i++)
        {
            Spaces[i].SpaceIndex = i;
        }
    }

    public void Change_Circuit_Tunnel()
    {
        StartCoroutine("_ChangeCircuitTunnel");
    }

    IEnumerator _ChangeCircuitTunnel()
    {
        // Removed groups are deactivated, which clears their Active flags through OnDisable, so
        // the rebuild a frame later sees them all as free.
        RemoveCurrentlyActiveGroups();
        LapsInCircuit++;
        yield return null;

        Build_Circuit();
    }

    public void Build_Circuit()
    {
        // Lobby first, then the body. Each placement reparents a pooled clone into a space and
        // activates it, which resets its contents.
        Select_Lobby_Groups();
        Build_Circuit_Body();
    }

    /// <summary>
    /// Space 0 gets a start group, the last space a final group, and each space between goes
    /// through DefineTargetMoment in order. With 8 spaces: 0 is start, 7 is final, 3 and 6 may hold
    /// objectives, and 1, 2, 4 and 5 get intermediate groups. With a single space, index 0 gets
    /// both the start and the final call.
    /// </summary>
    void Build_Circuit_Body()
    {
        for (int i = 0; i < Spaces.Count; i++)
        {
            if (i == 0)
            {
                Select_Start_Groups();
            }

            if (i == Spaces.Count - 1)
            {
                Select_Final_Groups();
            }

            if (i != 0 && i != Spaces.Count - 1)
            {
                if (DefineTargetMoment(i))
                {
                    Select_Objectives_Groups(i);
                }
                else
                {
                    Select_Intermediate_Groups(i);
                }
            }
        }
    }

    void Select_Lobby_Groups()
    {
        // On the first lap the lobby space gets nothing, because SendGroupLobby ignores Empty.
        if(LapsInCircuit == 0)
        {
            SendGroupLobby(SpaceGroupsIn.Empty, null);
        }
        else
        {
            // This is a random draw with replacement, capped at one try per pool entry; an empty
            // pool stops at the first check. If every try hits an Active group, the loop gives up
            // and the space gets no new group. For example, with 4 lobby groups and 3 in use, each
            // try finds the free one with chance 1/4, so it can be missed.
            bool found = false;
            int bugControl = 0;

            while (!found)
            {
                if (bugControl == sequencesLevel.LobbySequences.Count) { break; }

                int sequenceIndex = RandomLengthSelector(sequencesLevel.LobbySequences.Count);
                GroupObstacles tempGroup = sequencesLevel.LobbySequences[sequenceIndex].GetComponent<GroupObstacles>();

                if (tempGroup.Active == false)
                {
                    Transform group = sequencesLevel.LobbySequences[sequenceIndex].transform;

                    SendGroupLobby(SpaceGroupsIn.Random, group);
                    tempGroup.Active = true;
                    found = true;
                }
                bugControl++;
            }
        }
    }

    void Select_Start_Groups()
    {
        bool found = false;
        int bugControl = 0;

        while (!found)
        {
            if (bugControl == sequencesLevel.StartSequence.Count) { break; }

            int sequenceIndex = 0;
            // The first lap always uses StartSequence[0]. On later laps the index is re-rolled
            // until it is non-zero, unless the pool has only one entry, in which case 0 is kept.
            if(LapsInCircuit == 0)
            {
                sequenceIndex = 0;
            }
            else
            {
                while(sequenceIndex == 0 && sequencesLevel.StartSequence.Count > 1)
                {
                    sequenceIndex = RandomLengthSelector(sequencesLevel.StartSequence.Count);
                }
            }
            GroupObstacles tempGroup = sequencesLevel.StartSequence[sequenceIndex].GetComponent<GroupObstacles>();

            if (tempGroup.Active == false)
            {
                Transform group = sequencesLevel.StartSequence[sequenceIndex].transform;

                SendGroup(SpaceGroupsIn.Random, group, 0);
                tempGroup.Active = true;
                found = true;
            }
            bugControl++;
        }
    }

    /// <summary>
    /// Same bounded random search as the lobby, placing into space indeX.
    /// </summary>
    void Select_Intermediate_Groups(int indeX)
    {
        bool found = false;
        int bugControl = 0;

        while (!found)
        {
            if (bugControl == sequencesLevel.IntermediateSequence.Count) { break; }

            int sequenceIndex = RandomLengthSelector(sequencesLevel.IntermediateSequence.Count);
            GroupObstacles tempGroup = sequencesLevel.IntermediateSequence[sequenceIndex].GetComponent<GroupObstacles>();

            if (tempGroup.Active == false)
            {
                Transform group = sequencesLevel.IntermediateSequence[sequenceIndex].transform;

                SendGroup(SpaceGroupsIn.Random, group, indeX);
                tempGroup.Active = true;
                found = true;
            }
            bugControl++;
        }
    }

    /// <summary>
    /// Runs only after DefineTargetMoment has counted this objective; if no free group is found,
    /// CurrentObjectives stays incremented.
    /// </summary>
    void Select_Objectives_Groups(int indeX)
    {
        bool found = false;
        int bugControl = 0;

        while (!found)
        {
            if (bugControl == sequencesLevel.SequencesObjectives.Count) { break; }

            int sequenceIndex = RandomLengthSelector(sequencesLevel.SequencesObjectives.Count);
            GroupObstacles tempGroup = sequencesLevel.SequencesObjectives[sequenceIndex].GetComponent<GroupObstacles>();

            if (tempGroup.Active == false)
            {
                Transform group = sequencesLevel.SequencesObjectives[sequenceIndex].transform;

                SendGroup(SpaceGroupsIn.Random, group, indeX);
                tempGroup.Active = true;
                found = true;
            }
            bugControl++;
        }
    }

    /// <summary>
    /// Same bounded search, always into the last space.
    /// </summary>
    void Select_Final_Groups()
    {
        bool found = false;
        int bugControl = 0;

        while (!found)
        {
            if (bugControl == sequencesLevel.FinalSequence.Count) { break; }

            int sequenceIndex = RandomLengthSelector(sequencesLevel.FinalSequence.Count);
            GroupObstacles tempGroup = sequencesLevel.FinalSequence[sequenceIndex].GetComponent<GroupObstacles>();

            if (tempGroup.Active == false)
            {
                Transform group = sequencesLevel.FinalSequence[sequenceIndex].transform;

                SendGroup(SpaceGroupsIn.Random, group, Spaces.Count-1);
                tempGroup.Active = true;
                found = true;
            }
            bugControl++;
        }
    }


    /// <summary>
    /// Only spaces 3 and 6 can hold objectives (space 3 is in the body only with at least 5 spaces,
    /// space 6 with at least 8). Score must exceed ScoreMin and the level cap must not be reached.
    /// ToRecentReset then acts as a cooldown: starting at 0 on a level other than 1, candidates go
    /// place (0 to 1), skip (1 to 2), skip (2 to 3), skip (3 to 4), skip (4 to 0), place.
    /// </summary>
    bool DefineTargetMoment(int indeX)
    {
        if (indeX == 3 || indeX == 6)
        {
            if(gameStatistics.Score > ScoreMin)
            {
                if(CurrentObjectives < GetMaximumActiveObjectives())
                {
                    if (LapsInCircuit < 2)
                    {
                        // The return value is ignored; only the level-1 bump matters. Because it
                        // happens before the zero check, on level 1 a non-negative ToRecentReset
                        // is never 0 here during laps 0 and 1, so no objectives appear then.
                        GetToRecentReset();
                    }

                    if (ToRecentReset == 0)
                    {
                        CurrentObjectives++;
                        ToRecentReset++;
                        return true;
                    }
                    else
                    {
                        if (ToRecentReset >= 4)
                        {
                            ToRecentReset = 0;
                        }
                        else
                        {
                            ToRecentReset++;
                        }
                    }
                }
            }
        }

        return false;
    }

    int GetToRecentReset()
    {
        if(LevelSettings.levelNumber == 1)
        {
            ToRecentReset++;
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Level 1 allows 2, the module's last level 20, and every other level 10. The checks run in
    /// this order, so if the module's last level is 1, the cap is 2.
    /// </summary>
    int GetMaximumActiveObjectives()
    {
        if(LevelSettings.levelNumber == 1)
        {
            return 2;
        }
        else if(LevelSettings.levelNumber == LevelSettings.CurrentModule.GetNumberLastLevel())
        {
            return 20;
        }
        else
        {
            return 10;
        }
    }

    void SendGroupLobby(SpaceGroupsIn typeGroup, Transform group)
    {
        // Empty does nothing, so the lobby space keeps whatever group it already holds.
        if (typeGroup == SpaceGroupsIn.Random)
        {
            LobbySpace.SetNewGroup(group);
        }
    }

    void SendGroup(SpaceGroupsIn typeGroup, Transform group,int indeX)
    {
        if(typeGroup == SpaceGroupsIn.Random)
        {
            Spaces[indeX].SetNewGroup(group);
        }
    }

    public void FreeTheObstacleSpace()
    {
        // The group in the first space past the runner's z is deactivated and moved back under
        // fatherSandbox, which clears its Active flag so it can be drawn again.
        float pos = RunnerCtrl.transform.position.z;
        RemoveGroupCircuit(CalculatePositionCharacterCircuit(pos));
    }

    void RemoveGroupCircuit(int indeX)
    {
        Spaces[indeX].RemoveGroup(fatherSandbox);
    }

    /// <summary>
    /// Assumes Spaces are in increasing z and returns the first one beyond pos. With spaces at z 0,
    /// 50 and 100, a runner at 60 gives index 2. A runner past the last space gets 0.
    /// </summary>
    int CalculatePositionCharacterCircuit(float pos)
    {
        for(int i = 0; i < Spaces.Count; i++)
        {
            if(pos < Spaces[i].transform.position.z)
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Frees the space ahead of the runner, then returns the z of that same space's sectionPivot.
    /// </summary>
    public float ReturnsPositionCharacter()
    {
        FreeTheObstacleSpace();
        float pos = RunnerCtrl.transform.position.z;
        return Spaces[CalculatePositionCharacterCircuit(pos)].sectionPivot.transform.position.z;
    }

    /// <summary>
    /// The lobby space is included. Each space's Current stays set until the rebuild gives that
    /// space a new group.
    /// </summary>
    void RemoveCurrentlyActiveGroups()
    {
        LobbySpace.RemoveGroup(fatherSandbox);
        for(int i = 0; i < Spaces.Count; i++)
        {
            Spaces[i].RemoveGroup(fatherSandbox);
        }
    }

    /// <summary>
    /// The upper bound is excluded, so this returns 0 to limit-1; callers stop on an empty pool
    /// before calling it.
    /// </summary>
    int RandomLengthSelector(int limit)
    {
        return Random.Range(0, limit);
    }

    #region Level Setting with graph

    /// <summary>
    /// Replaces the pool list and fills it with one inactive clone per prefab, parked at
    /// fatherSandbox. The four methods below repeat this for the other sequence types.
    /// </summary>
    void Instance_Lobby_Groups()
    {
        int differentSpaces = groupsObstacles.LobbySequences.Count;

        sequencesLevel.LobbySequences =  new List<GameObject>();
        Debug.Log("Instance_Lobby_Groups() : " + differentSpaces);

        for (int i = 0; i < differentSpaces; i++)
        {
            GameObject group = Instantiate(groupsObstacles.LobbySequences[i]);
            // Clones stay hidden until SetNewGroup activates them, and that activation also runs
            // ResetObstacles through OnEnable.
            group.SetActive(false);
            group.transform.SetParent(fatherSandbox);
            group.transform.position = fatherSandbox.position;
            sequencesLevel.LobbySequences.Add(group);
        }
    }

    void Instance_Start_Groups()
    {
        int differentSpaces = groupsObstacles.StartSequence.Count;

        sequencesLevel.StartSequence = new List<GameObject>();
        Debug.Log("Instance_Start_Groups() : " + differentSpaces);

        for (int i = 0; i < differentSpaces; i++)
        {
            GameObject group = Instantiate(groupsObstacles.StartSequence[i]);
            group.SetActive(false);
            group.transform.SetParent(fatherSandbox);
            group.transform.position = fatherSandbox.position;
            sequencesLevel.StartSequence.Add(group);
        }
    }

    void Instance_Intermediate_Groups()
    {
        int differentSpaces = groupsObstacles.IntermediateSequence.Count;

        sequencesLevel.IntermediateSequence = new List<GameObject>();
        Debug.Log("Instance_Intermediate_Groups() : " + differentSpaces);

        for (int i = 0; i < differentSpaces; i++)
        {
            GameObject group = Instantiate(groupsObstacles.IntermediateSequence[i]);
            group.SetActive(false);
            group.transform.SetParent(fatherSandbox);
            group.transform.position = fatherSandbox.position;
            sequencesLevel.IntermediateSequence.Add(group);
        }
    }

    void Instance_Objectives_Groups()
    {
        int differentSpaces = groupsObstacles.SequencesObjectives.Count;

        sequencesLevel.SequencesObjectives = new List<GameObject>();
        Debug.Log("Instance_Objectives_Groups() : " + differentSpaces);

        for (int i = 0; i < differentSpaces; i++)
        {
            GameObject group = Instantiate(groupsObstacles.SequencesObjectives[i]);
            group.SetActive(false);
            group.transform.SetParent(fatherSandbox);
            group.transform.position = fatherSandbox.position;
            sequencesLevel.SequencesObjectives.Add(group);
        }
    }

    void Instance_Final_Groups()
    {
        int differentSpaces = groupsObstacles.FinalSequence.Count;

        sequencesLevel.FinalSequence = new List<GameObject>();
        Debug.Log("Instance_Final_Groups() : " + differentSpaces);

        for (int i = 0; i < differentSpaces; i++)
        {
            GameObject group = Instantiate(groupsObstacles.FinalSequence[i]);
            group.SetActive(false);
            group.transform.SetParent(fatherSandbox);
            group.transform.position = fatherSandbox.position;
            sequencesLevel.FinalSequence.Add(group);
        }
    }

    #endregion
}
