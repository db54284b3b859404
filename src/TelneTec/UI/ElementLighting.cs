/*
 * Lists the lighting tints that a UI element can take.
 */
namespace TelneTec.UI
{
    public enum ElementLighting { Clarity = 0, Darkness = 1, White = 2, Black = 3, }
}
