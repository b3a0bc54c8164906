using AEDManagerCore;

namespace AEDManager
{
    /// <summary>
    /// NORMAL_RHY follows -1 and so is 0; value 1 is skipped because TACHY_RHY is set to 2.
    /// </summary>
    public enum RhythmType
    {
        INVALID_RHYTHM = -1,
        NORMAL_RHY, // no VF present
        TACHY_RHY = 2, // ECG indicates shockable rhythm VT
        CHANGE_RHY, // rhythm has changed since the last shock advised
        FINE_VF_RHY,
        NON_SHOCKABLE_TACHY,
        ASYSTOLE_RHY,
        LEARNING_RHY,
        /// <summary>
        /// Value 8 is skipped here, since LEARNING_RHY is 7.
        /// </summary>
        LEAD_OFF_RHY = 9,
        NOISE_RHY,
        MDF_CHANGE_RHY,

        /// <summary>
        /// MAX_RHY is an alias of MDF_CHANGE_RHY (11), not a separate rhythm.
        /// </summary>
        MAX_RHY = MDF_CHANGE_RHY
    }
}
