/*
 * Declares an empty component with no fields or methods.
 */
using CharacterActivities;
using CharacterActivities.AgentSelectionUI;
using UnityEngine;

public class DirectActivationAgent : MonoBehaviour
{
    
}
