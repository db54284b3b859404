/*
 * Enumerates the sound categories for buttons, and the top bar and shadow styles that a menu can
 * use.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Flex
{
    public enum ButtonAudioType
    {
        Mute = 0,
        Cover = 1,
        Card = 2,
        Bar = 3,
        Navigation = 4,
        Backspace = 5,
        OpenLevel = 6
    }

    public enum TypeTopBar { None = 0, Standard = 1, }
    public enum TypeShadow { None = 0, Background = 1, OnSides = 2, }
}
