using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// Values are implicit from 0, so reordering changes every command number.
    /// </summary>
    public enum ERROR_MANAGER_COMMAND
    {
        ERRMGRCMD_NO_COMMAND = 0,   ///< Default value
        ERRMGRCMD_LOG_ERROR,        ///< log an error event (used internally)
        ERRMGRCMD_GET_ERROR_LIST,   ///< get a list of error events
        ERRMGRCMD_CLEAR_ERROR,      ///< clear an error
        ERRMGRCMD_ENABLE_DEBUG,     ///< enable debugging
        ERRMGRCMD_ENTER_MODE,       ///< enter or exit an ERROR_LOG_MODE
        ERRMGRCMD_IS_SERVICE_REQUIRED,///< Determine if service required this session    
    }
}
