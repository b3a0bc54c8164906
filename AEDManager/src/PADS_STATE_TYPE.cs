/*
 * Pad connection states, where NUM_PADS_STATES is 4, the count of the states before it.
 */
namespace AEDManager
{
    public enum PADS_STATE_TYPE
    {
        PADS_STATE_INVALID,
        PADS_STATE_DISCONNECTED,
        PADS_STATE_UNKNOWN,
        PADS_STATE_CONNECTED,

        NUM_PADS_STATES
    }
}
