/*
 * Hides a menu in two steps: the click sets the animator flag, and RemoveTimeLine later
 * deactivates the menu object.
 */
using UnityEngine;

public class MiniToolRemoveMenuInAnimation : MonoBehaviour
{
    public GameObject Menu;
    public Animator AnimMenu;

    public string AnimParam;

    //Conectado al boton que oculta el menu
    public void RemoveMenuCLICK()
    {
        AnimMenu.SetBool(AnimParam, true);

    }

    public void RemoveTimeLine()
    {
        Menu.SetActive(false);
    }
}
