/*
 * Progress callback that takes a percentage and an optional UpdateState, which may be null.
 */
using AEDManagerCore;

namespace AEDManager
    {
        public delegate void UpdateProgressDelegate(decimal percentage, UpdateState? state);
    }
