/*
 * Two global flags for Ctrl and Shift, false until set.
 */
using System.Windows.Forms;

namespace AEDManager
{
    public static class AppState
    {
        public static bool CTRLPressed = false;
        public static bool SHIFTPressed = false;
    }
}
