/*
 * Empty component class with no fields or methods.
 */
using UnityEngine;
using GameplayBasics;

public class SetChapterEntry : MonoBehaviour {
}
