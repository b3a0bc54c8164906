using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// The event log's detail view for battery events. EventLogControl only creates it; nothing
    /// is bound to it or shown in it yet.
    /// </summary>
    public class BatteryInfoControl : UserControl
    {
    }
}
