/*
 * Declares a component with an empty body that adds no behaviour.
 */
using CharacterActivities.AgentSelectionUI;
using UnityEngine;

public class PlayersNavigationGallery : MonoBehaviour
{
   
}
