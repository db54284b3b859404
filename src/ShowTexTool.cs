/*
 * Shows local while this object's Button is interactable and hides it otherwise, checking every
 * frame. It also hides local when this component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSettings;

public class ShowTexTool : MonoBehaviour{
    [Header("Object")]
    public GameObject local;
    Button Button{
        get{
            return GetComponent<Button>();
        }
    }

    void OnEnable(){
        local.SetActive(true);
    }

    void Update(){
        if(Button.interactable){
            local.SetActive(true);
        }
        else{
            local.SetActive(false);
        }
    }

    void OnDisable(){
        local.SetActive(false);
    }
}
