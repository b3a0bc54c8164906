/*
 * Event source codes with explicit values 0x02 and 0x04, each a single bit.
 */
using AEDManagerCore;

namespace AEDManager
{
    public enum EventSource
    {
        CRITICAL = 0x02,
        DEVICE_OP = 0x04
    };

}
