using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// Values run 0 to 9 in declaration order, so inserting a mode shifts every later value.
    /// </summary>
    public enum ERROR_LOG_MODE
    {
        ERR_LOG_RUNTIME = 0,            ///<errors detected during normal (runtime) operation
        ERR_LOG_PERIODIC_TEST_DAILY,    ///<Errors detected during periodic daily self test
        ERR_LOG_PERIODIC_TEST_WEEKLY,   ///<Errors detected during periodic weekly self test
        ERR_LOG_PERIODIC_TEST_MONTHLY,  ///<Errors detected during periodic monthly self test
        ERR_LOG_POWERUP_TEST,           ///<Errors detected during powerup self test
        ERR_LOG_POWERDOWN_TEST,         ///<Errors detected during powerdown self test
        ERR_LOG_COMMS_A_MODE,           ///<Errors detected during Comunications Mode A
        ERR_LOG_COMMS_B_MODE,           ///<Errors detected during Communications Mode B
        ERR_LOG_MNFG,                   ///<Errors detected during manufacturing
        ERR_LOG_DESIGN,                 ///<Errors detected during Design phase

        /// <summary>
        /// LAST_ERROR_LOG_MODE equals the count of real modes (10) and is used as a limit, never as
        /// a mode itself.
        /// </summary>
        LAST_ERROR_LOG_MODE             ///< Enumeration limit
    }

}
