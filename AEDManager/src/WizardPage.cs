using System;
using System.Windows.Forms;

namespace AEDManager
{
    /// <summary>
    /// Base of every wizard page: the page's own controls go in MainPanel, above the Back, Next
    /// (or Finish) and Cancel buttons. The buttons only raise events; the wizard decides where
    /// they lead.
    /// </summary>
    public partial class WizardPage : UserControl
    {
        public event EventHandler BackPressed;
        public event EventHandler NextPressed;
        public event EventHandler CancelPressed;

        private bool nextIsFinish;
        private Localize _localize;

        public WizardPage()
        {
            InitializeComponent();
            _localize = new Localize(this);
            buttonBack.Text = _localize.LocalString("localized_string_Back");
            buttonCancel.Text = _localize.LocalString("localized_string_Cancel");
            NextIsFinish = false;
        }

        public bool BackVisible
        {
            get { return buttonBack.Visible; }
            set { buttonBack.Visible = value; }
        }

        public bool NextVisible
        {
            get { return buttonNext.Visible; }
            set { buttonNext.Visible = value; }
        }

        public bool BackEnabled
        {
            get { return buttonBack.Enabled; }
            set { buttonBack.Enabled = value; }
        }

        public bool NextEnabled
        {
            get { return buttonNext.Enabled; }
            set { buttonNext.Enabled = value; }
        }

        /// <summary>
        /// On the last page the Next button reads Finish; it still raises NextPressed.
        /// </summary>
        public bool NextIsFinish
        {
            get { return nextIsFinish; }
            set
            {
                nextIsFinish = value;
                buttonNext.Text = _localize.LocalString(value ? "localized_string_Finish" : "localized_string_Next");
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (BackPressed != null)
            {
                BackPressed(this, EventArgs.Empty);
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (NextPressed != null)
            {
                NextPressed(this, EventArgs.Empty);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (CancelPressed != null)
            {
                CancelPressed(this, EventArgs.Empty);
            }
        }
    }
}
