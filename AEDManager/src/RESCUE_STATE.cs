/*
 * Rescue states, where RESCUE_DATA_PRESENT and ACTIVE_PENDING share 3, and RESCUE_DATA_VALID and
 * ACTIVE share 4.
 */
namespace AEDManager
{
    internal enum RESCUE_STATE
    {
        INVALID = 0,
        RESCUE_DATA_PRESENT = 3,
        ACTIVE_PENDING = 3,
        RESCUE_DATA_VALID = 4,
        ACTIVE = 4,        
        CLOSED = 5,
        DELETED = 1,
        CORRUPT = 2,
        DOWNLOADED = 6
    }

    
}
