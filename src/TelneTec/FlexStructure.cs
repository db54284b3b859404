/*
 * Defines the data for navigating menus. ListMenusWithinFlex identifies every menu. A menu module
 * ties a menu to its object, the menu it returns to, its visual options and its opening and exit
 * times. AnimationProperties and ShadowsOnUI each pair an Animator with the name of an exit
 * animation and a delay. FlexModuleMenu_Event exposes UnityEvents that are wired in the inspector
 * for when a menu object is activated or removed.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace TelneTec
{
    public enum ListMenusWithinFlex
    {
        /// <summary>
        /// Unity serializes these as their numbers 0 to 11. Inserting or reordering a member shifts
        /// the meaning of values already saved in the inspector.
        /// </summary>
        InitialMenu = 0, GameModes = 1,
        ChaptersBox = 2, ChapterLevels = 3,
        SelectAgent = 4,
        AgentView = 5,
        AgentsList = 6,
        CardStore = 7, TypeCard = 8,
        CardVew = 9,
        Settings = 10,
        Exit = 11,
    }

    [Serializable]
    public struct StandardMenuStructure
    {
        public ListMenusWithinFlex Menu;
        public FlexModuleMenu Module;
        public GameObject MenuObj;
    }

    [Serializable]
    public struct AnimationProperties
    {
        public Animator Anim;
        public string QuitAnim;

        /// <summary>
        /// Range only limits the inspector slider to 0 to 1. A value set from code is not clamped.
        /// </summary>
        [Range(0.0F, 1.0F)]
        public float TimeToQuit;
    }

    [Serializable]
    public struct FlexModuleMenu_Event
    {
        public UnityEvent OnActiveMenuObject;
        public UnityEvent OnRemoveMenuObject;
    }

    [Serializable]
    public struct ListTimesForFlexMenus
    {
        /// <summary>
        /// On an array, Range applies to each element in the inspector, so every listed time stays
        /// between 0.1 and 1.
        /// </summary>
        [Range(0.1f ,1f)]
        public float[] List;
    }

    public enum UseShadowBackMenu { NotUse = 0, Background = 1, SidesFades = 2, }

    [Serializable]
    public struct StandardMenuObjectStructureModule 
    {
        [Header("Menu Object Data")]
        public ListMenusWithinFlex Menu;
        public GameObject MenuObj;

        /// <summary>
        /// This field has no explicit default, so it starts at 0, which is InitialMenu.
        /// </summary>
        [Space]
        public ListMenusWithinFlex PreviousMenu;

        [Header("Visual Settings")]
        public bool ShowTopBar;

        public bool UseTitle;
        public ListTranslations TitleText;

        public bool UseBlur;
        public UseShadowBackMenu UseShadow;

        [Header("Spaces of Time")]
        [Tooltip("Permite retroceder solo si esta abierto segun el tiempo de apertura, de lo contrario se permite retrocedes como solo la activacion del objeto.")]
        public bool GoBackIfOpen;

        [Tooltip("Tiempo de apertura que usa el menu para mostrar su animacion.")]
        [Range(0.0f, 1.0f)]
        public float OpeningTime;

        [Tooltip("Tiempo de salida que usa el menu para mostrar su animacion.")]
        [Range(0.0f, 1.0f)]
        public float ExitTime;
    }

    [Serializable]
    public struct ShadowsOnUI
    {
        public GameObject GameObj;

        public Animator Anim;
        public string RemoveAnim;

        [Range(0.0f, 1.0f)]
        public float TimeToRemove;
    }
}
