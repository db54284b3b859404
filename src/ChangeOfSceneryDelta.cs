/*
 * Holds an inspector list of scene objects; Start and Update do nothing.
 */
using UnityEngine;

public class ChangeOfSceneryDelta : MonoBehaviour{
    public GameObject[] SceneType1 = new GameObject[ 0 ];

    void Start(){
        
    }

    void Update(){
        
    }
}
