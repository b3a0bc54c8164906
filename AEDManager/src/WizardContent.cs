using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// The body of a wizard page: a title, then the added controls and command links one under
    /// another, each as wide as the page.
    /// </summary>
    public partial class WizardContent : UserControl
    {
        public WizardContent()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        /// <summary>
        /// Adds a command link that calls the given handler when clicked.
        /// </summary>
        public void AddCommandLink(string text, EventHandler handler)
        {
            CommandLink link = new CommandLink();
            link.Text = text;
            link.AutoSize = true;
            link.Click += handler;
            AddControl(link);
        }

        public void AddControl(Control control)
        {
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.Controls.Add(control);
        }
    }
}
