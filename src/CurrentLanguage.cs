/*
 * Serializable language choice: the current code plus an InitialSelectionPlayer flag.
 */
using UnityEngine;

[System.Serializable] 
public class CurrentLanguage{
	public LanguageCodes Current; //Language ID
	public bool InitialSelectionPlayer;
}
