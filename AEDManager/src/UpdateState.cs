/*
 * Update stage codes 0 to 9, where FINISHED (6) comes before the boot stages and
 * CONFIG_UPDATE_FAILED.
 */
using AEDManagerCore;

namespace AEDManager
{
    public enum UpdateState: int
    {
        ERASE_FIRMWARE,
        PROGRAM_FIRMWARE,
        ERASE_PROMPT,
        PROGRAM_PROMPT,
        RESTART,
        UPDATE_SP,
        FINISHED,
        ERASE_BOOT,
        PROGRAM_BOOT,
        CONFIG_UPDATE_FAILED,
    }
}
