/*
 * Enumerates gameplay choices and states: damage strength, movement and jump kinds, lane
 * positions, obstacle detector status, causes of game over, and whether the main button plays or
 * restarts.
 */
using System;
using UnityEngine;

namespace GameplayBasics
{
    public enum LifeDamage { Soft = 0, Medium = 1, Strong = 2, }

    public enum MoveDir { Left = 0, Right = 1 }
    public enum PlayJumpType { Simple = 0, Roll = 1, Lat = 2, Lat2 = 3 }
    public enum StatusMarker { Expand = 0, Retract = 1, }

    public enum DetectorStatus { Free = 0, obstructed = 1, RiskArea = 2, CharacterInside = 3, }
    public enum NewPosIn { Left = 0, Center = 1, Right = 2 }
    public enum SpaceGroupsIn { Empty = 0, Random = 1 }
    public enum TypesGameOver { RunFront = 0, TripOver = 1, TripHigh = 2, Jump = 3, EmptyLife = 4, }
    /// <summary>
    /// Lobby is 0, so a fresh StateGameplay field starts in the lobby state.
    /// </summary>
    public enum StateGameplay { Lobby = 0, RunningGame = 1, GameOver = 2, Finished = 3}

    public enum ButtonModality { Play = 0, Restart = 1, }
}
