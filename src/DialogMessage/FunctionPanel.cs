/*
 * Enumerates the actions a dialog panel can stand for, and its two message layouts.
 */
namespace DialogMessage
{
    public enum FunctionPanel
    {
        SetLanguage = 0, Exit = 1,
        ByuCards = 2, BuyImprove = 3,
        AddCards = 4, ExitLevel = 5
    }

    public enum TypeMessage
    {
        SimpleMultilines = 0, WithInterface = 1, 
    }
}
