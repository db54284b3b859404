/*
 * Asset holding one FlexHomeTower reference assigned in the inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Flex Bridge Tower", menuName = "Flex UI/Flex Bridge Tower")]
public class FlexBridgeTower : ScriptableObject {

    [Header("User Interface - Obj")]
    public FlexHomeTower FlexHomeTowerObj;

}
