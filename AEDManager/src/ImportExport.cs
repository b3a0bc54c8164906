/*
 * Declares a class with only an empty parameterless constructor and no state.
 */
using System.Windows.Forms;
using System.Resources;
namespace AEDManager
{
    public class ImportExport
    {
        public ImportExport()
        {

        }
    }
}
