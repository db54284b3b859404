/*
 * Fires inspector-assigned events when a collider whose tag exactly equals CharacterTag enters or
 * leaves this trigger. Each direction is switched on by its own flag, and colliders with any other
 * tag are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

public class CharacterDetectorTrigger : MonoBehaviour
{
    [Header("Ejecuta el detectar el personaje")]
    public string CharacterTag;
    public bool OnEnter;
    public bool OnExit;

    [Space]
    public UnityEvent onTriggerEnter;
    public UnityEvent onTriggerExit;

    private void OnTriggerEnter(Collider other)
    {
        if (OnEnter && other.tag == CharacterTag)
        {
            onTriggerEnter.Invoke();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (OnExit && other.tag == CharacterTag)
        {
            onTriggerExit.Invoke();
        }
    }


}
