/*
 * Configures the shared menu controller whenever this menu becomes active: it registers the menu,
 * shows or removes the top title bar, sets the title, blur and shadows, and fires an activation
 * event. The ChangeBackMenu flag on FlexCtrl is cleared while a menu is leaving and set again once
 * a menu is open. Both removal methods fire OnRemoveMenuObject at once but deactivate MenuObj only
 * after ExitTime, which leaves room for exit effects.
 */
using System.Collections;
using UnityEngine;

namespace TelneTec
{
    public class FlexModuleMenu : MonoBehaviour
    {
        [Header("Object Structure of the Menu")]
        public FlexBridgeTowerCtrl FlexCtrl;
        public StandardMenuObjectStructureModule MenuObject;
        public FlexModuleMenu_Event MenuEvents;



        void OnEnable()
        {
            FlexCtrl.SetCurrentMenu(MenuObject.Menu);

            // With GoBackIfOpen the flag is set only after OpeningTime; otherwise it is set at
            // once.
            if (MenuObject.GoBackIfOpen)
            {
                StartCoroutine("_OnActive");
            }
            else { FlexCtrl.ChangeBackMenu = true; }

            if (MenuObject.ShowTopBar)
            {
                if (!FlexCtrl.TitleBarObj.activeSelf)
                {
                    FlexCtrl.TitleBarObj.SetActive(true);
                }
            }
            else if (FlexCtrl.TitleBarObj.activeSelf)
            {
                FlexCtrl.TitleBarCtrl.RemoveTitleBar();
            }

            if (MenuObject.UseTitle)
            {
                FlexCtrl.TitleBarCtrl.SetTitleBarText(MenuObject.TitleText);
            }
            FlexCtrl.SetActiveBlur(MenuObject.UseBlur);
            FlexCtrl.SetActiveShadows(MenuObject.UseShadow);


            MenuEvents.OnActiveMenuObject.Invoke();
        }

        IEnumerator _OnActive()
        {
            yield return new WaitForSeconds(MenuObject.OpeningTime);
            FlexCtrl.ChangeBackMenu = true;
        }

        public void OnRemoveMenuAndActivate(GameObject Menu)
        {
            FlexCtrl.ChangeBackMenu = false;
            MenuEvents.OnRemoveMenuObject.Invoke();
            StartCoroutine(OnRemoveMenu_Corr(Menu));
        }
        IEnumerator OnRemoveMenu_Corr(GameObject Menu)
        {
            yield return new WaitForSeconds(MenuObject.ExitTime);

            // The next menu is activated before this one is deactivated; a null Menu just closes
            // this one.
            if (Menu != null)
            {
                Menu.SetActive(true);
            }

            MenuObject.MenuObj.SetActive(false);
        }

        public void OnRemoveMenuAndBack()
        {
            FlexCtrl.ChangeBackMenu = false;
            MenuEvents.OnRemoveMenuObject.Invoke();
            StartCoroutine("OnRemoveMenuAndBack_Corr");
        }
        IEnumerator OnRemoveMenuAndBack_Corr()
        {
            yield return new WaitForSeconds(MenuObject.ExitTime);
            MenuObject.MenuObj.SetActive(false);
        }
    }
}
