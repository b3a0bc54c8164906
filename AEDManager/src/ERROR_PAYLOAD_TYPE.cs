using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// Implicit values 0 to 3 follow declaration order, so new payload types belong at the end.
    /// </summary>
    public enum ERROR_PAYLOAD_TYPE
    {
        ERR_PLTYPE_FOUR_VALUES = 0, ///< Standard payload type
        ERR_PLTYPE_DEBUG,           ///< Debugging payload - first only
        ERR_PLTYPE_INTEGRITY,       ///< pointer to file token payload type
        ERR_PLTYPE_RAWDATA,         ///< Checksums mismatch payload type
    }

}
