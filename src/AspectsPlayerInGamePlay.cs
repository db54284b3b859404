/*
 * Asset storing the player's gameplay figures: a float life value plus integer score and coin
 * counts.
 */
using UnityEngine;


[CreateAssetMenu( menuName = "Zona de Pruebas/Experimental of Characters/Environment and Traits/Aspects Player In GamePlay")]
public class AspectsPlayerInGamePlay : ScriptableObject{
    [Header("Estadistica de Gameplay")]
    public float LifePlayer;
    public int ScorePlayer;
    public int CoinsPlayer;
}
