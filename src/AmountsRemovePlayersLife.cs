/*
 * Asset holding two float amounts, Impact and ClosedArea, grouped as amounts to take from the
 * player's life.
 */
using UnityEngine;

[CreateAssetMenu( menuName = "Zona de Pruebas/Experimental of Characters/Environment and Traits/Character Specifications 1")]
public class AmountsRemovePlayersLife : ScriptableObject {
    [Header("Amounts to Remove Player Life")]
    public float Impact;
    public float ClosedArea;
}
