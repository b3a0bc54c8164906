using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Base form of a wizard: it shows one WizardPage at a time, filling the form.
    /// </summary>
    public partial class WizardForm : Form
    {
        public WizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes the current page and loads a new one.
        /// </summary>
        public void LoadPage(WizardPage page)
        {
            // The outgoing page is removed without being disposed, so a page keeps its input when
            // the user comes back to it.
            Controls.Clear();
            Controls.Add(page);
            page.Dock = DockStyle.Fill;
            // Lets Esc press the new page's cancel button.
            CancelButton = page.buttonCancel;
        }
    }
}
