using System;
using System.Windows.Forms;

namespace AEDManager 
{
    /// <summary>
    /// Overridden NumericUpDown that allows an input increment. Typed text is only committed
    /// when it is a whole number within range that matches the increment.
    /// </summary>
    public class CustomNumericUpDown : NumericUpDown
    {
        decimal validationIncrement;

        public CustomNumericUpDown()
            : base()
        {
            // use my event to validate, instead of the Changed event of the control
            TextChanged += new EventHandler(_TextChanged);
            validationIncrement = 1;
        }
        
        /// <summary>
        /// The increment for input
        /// </summary>
        public decimal ValidationIncrement
        {
            get { return validationIncrement; }
            set { validationIncrement = value; }
        }

        /// <summary>
        /// Determine if text is within range and matches the required increment, and commit it if so.
        /// </summary>
        private void _TextChanged(object sender, EventArgs e)
        {
            Boolean success = false;
            if (!String.IsNullOrEmpty(this.Text))
            {
                int val = 0;
                // Only whole numbers are accepted; "2.5" fails TryParse and is left uncommitted.
                if (int.TryParse(this.Text, out val))
                {
                    // For example, with Minimum 0, Maximum 100 and increment 5, "35" is committed
                    // while "36" or "105" stays as typed text.
                    if ((decimal)val >= this.Minimum && (decimal)val <= this.Maximum &&
                        ((decimal)val) % this.ValidationIncrement == 0)
                    {
                        success = true;
                    }
                }
            }

            if (success)
            {
                // Commits the typed text to Value right away instead of waiting for focus to
                // leave.
                this.ParseEditText();
            }
        }
    }
}
