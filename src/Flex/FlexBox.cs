/*
 * Holds the UI state that all menu modules share: the shadow controller, the blur effect, the top
 * bar and the module currently on screen. Each FlexModule writes itself into CurrentModule and
 * applies its shadow, blur and title settings when enabled. BackTo then sends removal to that
 * module. On Awake, InitialSetup leaves only the start menu shown.
 */
using UnityStandardAssets.ImageEffects;
using UnityEngine;

namespace Flex
{
    public class FlexBox : MonoBehaviour
    {
        //Public Variables

        [Header("Graphic Elements")]
        public ShadowsBackgroundFlex Shadow;

        public BlurOptimized Blur;
        
        [Space]
        public GameObject topBarObj;

        /// <summary>
        /// A module clears this while it is leaving, so a second back press during the exit delay
        /// is ignored.
        /// </summary>
        [HideInInspector]
        public bool ActiveBackTo = true;
        public TitleBarControl TitleBarCtrl;

        [HideInInspector]
        public FlexModule CurrentModule;


        [Header("Configuracion Inicial de Flex")]
        [Tooltip("Establece la activacion de los menus segun la confoguracion requerida")]
        public InitialSetup initialSetup;

        //Rutines Motors
        private void Awake() {
            initialSetup.Set();
        }

        //Blur Functions
        public void SetBlur(bool active){
            Blur.enabled = active;
        }
        
        //TopBar Functions
        public void SetTitleBar(TypeTopBar Type,ListTranslations Title){
            
            if(Type == TypeTopBar.None){
                // When the bar is visible, removal is left to the title bar controller instead of
                // hiding the object directly.
                if(topBarObj.gameObject.activeSelf){
                    TitleBarCtrl.RemoveTitleBar();
                }else{
                    topBarObj.SetActive(false);
                }
            }
            else if(Type == TypeTopBar.Standard)            
            {
                topBarObj.SetActive(true);
                if(Title != null){
                TitleBarCtrl.SetTitleBarText(Title);
                }
            }
        }

        //Back Feature
        public void BackTo(){
            if (ActiveBackTo){
                    CurrentModule.OnRemove();
            }
        }
    }
    
    [System.Serializable]
    public class InitialSetup{
        [Header("Lista de Menus")]
        [Tooltip("Menu Inicial")]
        public GameObject StartMenu;

        [Tooltip("Los Objetos de los Menus en General")]
        public GameObject[] Menus;        

        public void Set(){
            StartMenu.SetActive(true);
            // This loop runs after StartMenu is activated, so a start menu that is also listed in
            // Menus ends up hidden.
            foreach( GameObject menu in Menus){
                menu.SetActive(false);
            }
        }
    }
}
