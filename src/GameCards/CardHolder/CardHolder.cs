/*
 * Tracks how many cumulative cards are ready for use during play, and which card, if any, each of
 * the two screen slots holds.
 */
namespace GameCards.CardHolder
{
    [System.Serializable]
    public struct CumulativeCardDataWeaponType
    {
        public int AvailableForUse;
    }

    [System.Serializable]
    public struct CumulativeCardDataDetonatorType
    {
        public int AvailableForUse;
    }

    /// <summary>
    /// Empty is 0, so a new slot field starts with no card selected.
    /// </summary>
    public enum TypeCardSelectedInSlot { Empty = 0, BlastAttack = 1, Cheating = 2, }
    public enum SlotsPerScreen { _Slot_1 = 0, _Slot_2 = 1, }
}
