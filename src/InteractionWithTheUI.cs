/*
 * Asset keeping a default flag and a runtime flag; SetDefaultState copies the default into the
 * runtime one.
 */
using UnityEngine;

[CreateAssetMenu( menuName = "Type of Data List/Interaction With The UI")]
public class InteractionWithTheUI : ScriptableObject{
    [Header("Estados de interaccion")]
    public bool DefaultState;
    public bool RunTimeState;

    public void SetDefaultState(){
        RunTimeState = DefaultState;
    }
}
