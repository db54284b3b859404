/*
 * Controls the TelneTec menu set. It resets the fade screens, shadows, blur, title bar, pop-ups and
 * menus to a starting state. It forwards blur, noise, shadow and loading requests to their
 * controllers. Menus report themselves through SetCurrentMenu, and ButtonActionBack uses that
 * value to make the current menu's module leave while it reopens that module's PreviousMenu after
 * its ExitTime.
 */
using UnityEngine;
using System.Collections;

namespace TelneTec
{
    public class FlexBridgeTowerCtrl : MonoBehaviour
    {
        /// <summary>
        /// When set, Awake skips the initial configuration, so the scene runs in whatever state it
        /// was saved in.
        /// </summary>
        [Header("Test")]
        public bool TestingFlex;

        [Header("Control elements")]
        public TitleBarControl TitleBarCtrl;
        public GameObject TitleBarObj;
        public ShadowsControl ShadowsCtrl;
        [Space]
        public ImageEffectsControl EffectsCtrl;
        
        /// <summary>
        /// Decides the blur state that InitialInterfaceConfiguration applies.
        /// </summary>
        public bool UseBlurForTest;

        [Space]
        public GameObject PopUps;

        [Header("Scripts of the Menus")]
        public FlexInterfaceElementsIn ElementsLandscape;

        [Header("Loading Screens")]
        public LoadingScreenControl LoadingSceneCtrl;
        public GameObject LoadingSceneObj;

        [Space]
        public GameObject FadeScreenB;
        public GameObject FadeScreenA;

        //Scripting Control
        public bool ChangeBackMenu;
        /// <summary>
        /// Holds the enum's default value until SetCurrentMenu is first called.
        /// </summary>
        ListMenusWithinFlex CurrentMenu;

        //Motores
        private void Awake() {
            if(!TestingFlex){
                InitialInterfaceConfiguration();
            }
        }

        //Functions
        public void InitialInterfaceConfiguration(){
            //Config Fade Objects
            if(!FadeScreenB.activeSelf){FadeScreenB.SetActive(true);}
            if(FadeScreenA.activeSelf){FadeScreenA.SetActive(false);}

            //Configuracion de Menus
            if(ShadowsCtrl.BackgroundShadow.GameObj.activeSelf){ShadowsCtrl.BackgroundShadow.GameObj.SetActive(false);}
            if(ShadowsCtrl.SideShadows.GameObj.activeSelf){ShadowsCtrl.SideShadows.GameObj.SetActive(false);}

            if(UseBlurForTest){
                SetActiveBlur(true);
            }
            else{
                SetActiveBlur(false);
            }

            TitleBarObj.SetActive(false);
            if(!PopUps.activeSelf){
                PopUps.SetActive(true);
            }

            //Menu Activation
            ElementsLandscape.InitialMenu.MenuObj.SetActive(true);
            ElementsLandscape.GameModes.MenuObj.SetActive(false);
            ElementsLandscape.ChaptersBox.MenuObj.SetActive(false);
            ElementsLandscape.SelectAgent.MenuObj.SetActive(false);
            ElementsLandscape.AgentList.MenuObj.SetActive(false);
            ElementsLandscape.AgentView.MenuObj.SetActive(false);
        }

        public void SetActiveBlur(bool State){
            EffectsCtrl.SetBlur(State);
        }

        public void SetActiveNoise(bool State){
            EffectsCtrl.SetNoise(State);
        }

        public void LoadLeveWithLoadingSceneCtrl(string Scene){
            // The loading screen object is activated first, so it is visible when loading begins.
            if(!LoadingSceneObj.activeSelf){
                LoadingSceneObj.SetActive(true);
            }
            LoadingSceneCtrl.LoadLevel(Scene);
        }

        public void ActiveFadeScreen_A(){
            FadeScreenA.SetActive(true);
        }

        public void SetActiveShadows(UseShadowBackMenu ShadowType){
            
        //Activacion y desativacion de Sombras
            if(ShadowType == UseShadowBackMenu.Background){
                ShadowsCtrl.SetActiveBackgroundShadow(true);
            }

            else if (ShadowType == UseShadowBackMenu.SidesFades){
                ShadowsCtrl.SetActiveSideShadows(true);
            }

            else if(ShadowType == UseShadowBackMenu.NotUse){
                ShadowsCtrl.SetActiveBackgroundShadow(false);
                ShadowsCtrl.SetActiveSideShadows(false);
            }
        }


        public void SetCurrentMenu(ListMenusWithinFlex Menu){
            CurrentMenu = Menu;
        }


        public void ButtonActionBack(){
            if(ChangeBackMenu){
                // Only the first matching menu is handled before the method returns; the initial
                // menu and any other value have no back action.
                if(CurrentMenu == ListMenusWithinFlex.GameModes){
                    // Example: from GameModes with an ExitTime of 0.5, the module starts leaving
                    // now and its PreviousMenu becomes active 0.5 seconds later.
                    StartCoroutine(OpenMenuInReverse(ElementsLandscape.GameModes.Module.MenuObject.PreviousMenu, ElementsLandscape.GameModes.Module.MenuObject.ExitTime));
                    // The coroutine is started first, but its first step is the wait, so the
                    // previous menu cannot appear before this exit begins.
                    ElementsLandscape.GameModes.Module.OnRemoveMenuAndBack();
                    return;
                }

                if(CurrentMenu == ListMenusWithinFlex.ChaptersBox){
                    StartCoroutine(OpenMenuInReverse(ElementsLandscape.ChaptersBox.Module.MenuObject.PreviousMenu, ElementsLandscape.ChaptersBox.Module.MenuObject.ExitTime));
                    ElementsLandscape.ChaptersBox.Module.OnRemoveMenuAndBack();
                    return;
                }

                if(CurrentMenu == ListMenusWithinFlex.SelectAgent){
                    StartCoroutine(OpenMenuInReverse(ElementsLandscape.SelectAgent.Module.MenuObject.PreviousMenu, ElementsLandscape.SelectAgent.Module.MenuObject.ExitTime));
                    ElementsLandscape.SelectAgent.Module.OnRemoveMenuAndBack();
                    return;
                }

                // The enum value is named AgentsList while the menu field is AgentList; here both
                // refer to the same menu.
                if(CurrentMenu == ListMenusWithinFlex.AgentsList){
                    StartCoroutine(OpenMenuInReverse(ElementsLandscape.AgentList.Module.MenuObject.PreviousMenu, ElementsLandscape.AgentList.Module.MenuObject.ExitTime));
                    ElementsLandscape.AgentList.Module.OnRemoveMenuAndBack();
                    return;
                }

                if(CurrentMenu == ListMenusWithinFlex.AgentView){
                    StartCoroutine(OpenMenuInReverse(ElementsLandscape.AgentView.Module.MenuObject.PreviousMenu, ElementsLandscape.AgentView.Module.MenuObject.ExitTime));
                    ElementsLandscape.AgentView.Module.OnRemoveMenuAndBack();
                    return;
                }
            }


        }


        /// <summary>
        /// Every branch waits the same TimeToActive before activating its menu; a value that
        /// matches no branch does nothing.
        /// </summary>
        IEnumerator OpenMenuInReverse(ListMenusWithinFlex Menu, float TimeToActive){

            if(Menu == ListMenusWithinFlex.InitialMenu)
            {
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.InitialMenu.MenuObj.SetActive(true);
            }else if (Menu == ListMenusWithinFlex.GameModes)
            {
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.GameModes.MenuObj.SetActive(true);
            }else if (Menu == ListMenusWithinFlex.ChaptersBox)
            {
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.ChaptersBox.MenuObj.SetActive(true);
            }else if (Menu == ListMenusWithinFlex.SelectAgent){
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.SelectAgent.MenuObj.SetActive(true);
            }else if (Menu == ListMenusWithinFlex.AgentsList){
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.AgentList.MenuObj.SetActive(true);
            }else if (Menu == ListMenusWithinFlex.AgentView){
                yield return new WaitForSeconds(TimeToActive);
                ElementsLandscape.AgentView.MenuObj.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Groups the six menu structures so they are assigned together in the Inspector.
    /// </summary>
    [System.Serializable]
    public class FlexInterfaceElementsIn
    {

        public StandardMenuStructure InitialMenu;
        public StandardMenuStructure GameModes;
        public StandardMenuStructure ChaptersBox;
        public StandardMenuStructure SelectAgent;
        public StandardMenuStructure AgentView;
        public StandardMenuStructure AgentList;
    }
}
