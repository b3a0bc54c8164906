using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// ERRTYPE_FIRST and ERRTYPE_LOG share 0, so a switch on this enum cannot list both.
    /// </summary>
    public enum ERROR_TYPE
    {
        ERRTYPE_FIRST = 0,
        ERRTYPE_LOG = 0,                    ///< error is logged only (no return to service)
        ERRTYPE_USER_CORRECTABLE_PERIODIC,  ///< error is user correctable - can ask user to fix
        ERRTYPE_USER_CORRECTABLE,           ///< error is user correctable - can ask user to fix
        ERRTYPE_POSSIBLE_RETURN,            ///< error may be transient - keep trying
        ERRTYPE_RESET_RETRY,                ///< error requires a reset after retry limit reached
        ERRTYPE_MINOR,                      ///< error is minor - do not return to service
        ERRTYPE_NO_RETURN,                  ///< error is fatal - do not return to service
        ERRTYPE_MAJOR,                      ///< major error - shut down permanently                   
        /// <summary>
        /// ERRTYPE_NUM_CATEGORIES is 8, the count of categories from ERRTYPE_LOG to ERRTYPE_MAJOR,
        /// and marks the upper limit.
        /// </summary>
        ERRTYPE_NUM_CATEGORIES,             ///< last of error type values
    }
}
