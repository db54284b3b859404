/*
 * Empty component: Start and Update have no code.
 */
using UnityEngine;

public class InteractionInUI : MonoBehaviour{
    void Start(){
        
    }

    void Update(){
        
    }
}
