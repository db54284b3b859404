/*
 * Applies one state to every button in the Botones array: unlock or lock interaction, or show or
 * hide the button objects. When the component is disabled, the two flags choose a reset: lock,
 * hide, both or neither. An empty array makes every method do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniToolGenericButtonActivator : MonoBehaviour
{

    [Header("Estado de los botones al iniciar el objeto")]
    public bool FalseInteractive; 
    public bool FalseActiveObject;


    /// <summary>
    /// OnDisable also runs when the host object is deactivated, so the chosen reset applies each
    /// time it is turned off.
    /// </summary>
    private void OnDisable()
    {
        
        if (FalseInteractive)
        {
            foreach (Button i in Botones)
            {
                i.interactable = false;
            }
        }

        if (FalseActiveObject)
        {
            foreach (Button i in Botones)
            {
                i.gameObject.SetActive(false);
            }
        }
    }

    //Activar Boton por script
    public void BotonActivador()
    {
        foreach (Button i in Botones)
        {
            i.interactable = true;
        }
    }
    //Desactivar boton por Script
    public void BotonDesactivador()
    {
        foreach (Button i in Botones)
        {
            i.interactable = false;
        }
    }

    public void BotonActivadorObj()
    {
        foreach (Button i in Botones)
        {
            i.gameObject.SetActive(true);
        }
    }

    public void BotonDesactivadorObj()
    {
        foreach (Button i in Botones)
        {
            i.gameObject.SetActive(false);
        }
    }

    [Tooltip("Script para la activacion de botones en animaciones.\nEn interaccion u objetos.")]
    public Button[] Botones = new Button[0];

}
