/*
 * Origin of a rescue event: ECG is 0, PUCK 1 and USER 2.
 */
using AEDManagerCore;

namespace AEDManager
{
    public enum RescueEventSource
    {
        ECG = 0,
        PUCK,
        USER,
    };
}
