/*
 * Defines card classification enums: whether a card is spent once or improved, its display size,
 * and its kind.
 */
using UnityEngine;

namespace CardSystem
{
    public enum TypeUse
    {
        Undefined = 0,
        SingleUse = 1,
        Improvable = 2,
    }

    public enum CardSize
    {
        Ordinary = 0, Small = 1,
    }

    /// <summary>
    /// Undefined is 0, so an unassigned field of this type reads as having no kind.
    /// </summary>
    public enum TypesCards
    {
        Undefined = 0,
        Weapon = 1,
        Expansive = 2,
        Ticket = 3,
        Skills = 4,
        Boosters = 5,
    }
}
