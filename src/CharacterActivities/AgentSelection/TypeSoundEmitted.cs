/*
 * Enumerates the kinds of sound a character can emit, from voice to impact.
 */
namespace CharacterActivities.AgentSelection
{
    public enum TypeSoundEmitted
    {
        Voice = 0,
        Movement = 1,
        Tread = 2,
        DoubleTread = 3,
        DragFootprint = 4,
        Hit = 5,
        Shock = 6,
    }
}
