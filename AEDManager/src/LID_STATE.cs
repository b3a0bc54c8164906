/*
 * Lid states, where NUM_LID_STATES is 5, the count of the states before it.
 */
namespace AEDManager
{
    public enum LID_STATE
    {
        LID_CHANGED_OPEN,
        LID_CHANGED_CLOSED,
        LID_OPEN,
        LID_CLOSED,
        LID_UNKNOWN,

        NUM_LID_STATES
    }
}
