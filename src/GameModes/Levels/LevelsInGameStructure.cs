/*
 * Holds the per-level data: the UI panel positions, a progress record (unlocked, progress value,
 * stage counters, finished) and counts of how often a level was opened and finished.
 */
using System;
using UnityEngine;

namespace GameModes.Levels
{
    [Serializable]
    public struct ModuleLevelTypeA_UIData
    {
        public Vector3[] panelPositions;
    }

    [Serializable]
    public struct LevelProgressDataTypeA
    {
        [Tooltip("El nivel esta bloqueado?")]
        public bool Unlocked;

        /// <summary>
        /// A float with no range set in code. Any bounds depend on the code that writes it.
        /// </summary>
        [Tooltip("Valor que representa el progreso general del nivel. \nSe muestra en la interfaz (UI).")]
        public float GeneralProgress;
        
        [Tooltip("Nivel de progreso dentro del nivel para ser terminado.")]
        public int CurrentProgressStages;

        [Tooltip("Nivel superpuesto de progreso dentro del nivel para ser terminado nuevamente.")]
        public int CurrentProgressStagesOverlapped;

        [Tooltip("El nivel esta terminado?")]
        public bool Finished;
        /// <summary>
        /// A separate count from LevelInteractionData.FinishedTimes. Updating one does not update
        /// the other.
        /// </summary>
        public int TimesFinished;
    }

    [Serializable]
    public struct LevelInteractionData
    {
        [Tooltip("Cantidad de veces que el jugador a accedido al nivel.")]
        public int TimesOpen;

        [Tooltip("Cantidad de veces que el jugador a terminado todo el nivel.")]
        public int FinishedTimes;
    }
}
