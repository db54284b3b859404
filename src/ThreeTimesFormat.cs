/*
 * Serializable set of three time values from 0 to 1: low, half and high.
 */
using UnityEngine;
using UnityEngine.Events;
using BookLevels;

[System.Serializable] 
public class ThreeTimesFormat{
    [Header("Times")]
    [Range(0, 1)]public float LowTime;
    [Range(0, 1)]public float HalfTime;
    [Range(0, 1)]public float HighTime;
}
