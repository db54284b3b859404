using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AgentInfoMainCharacter : MonoBehaviour
{
    [Header("Object of the Profile")]
    public GameObject Item;
    public Animator AnimItem;
    public string QuitAnimItem;
    [Range(0,1)]
    public float TimeToQuit;

    [Space]
    public Image Profile;
    public Text CharacterName;
    public Text CharacterOccupation;

    /// <summary>
    /// Permite establecer los datos del perfil del personaje 
    /// </summary>
    /// <param name="profile">Proporciona el sprite del perfil del personaje</param>
    /// <param name="Name">El Nombre del personaje a mostrar en texto plano</param>
    /// <param name="Occupation">El area o rama de operacion del personaje a mostrar en texto plano</param>
    public void SetData(Sprite profile, string Name, string Occupation)
    {
        Profile.sprite = profile;
        CharacterName.text = Name;
        CharacterOccupation.text = Occupation;

    }

    public void RemoveItem()
    {
        AnimItem.SetBool(QuitAnimItem, true);
        StartCoroutine("RemoveItem_Corr");
    }

    IEnumerator RemoveItem_Corr()
    {
        yield return new WaitForSeconds(TimeToQuit);
        Item.SetActive(false);
    }
}
