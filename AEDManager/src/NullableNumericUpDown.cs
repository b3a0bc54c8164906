using System;
using System.Windows.Forms;

namespace AEDManager 
{
    public class NullableNumericUpDown : NumericUpDown
    {
        public NullableNumericUpDown()
            : base()
        {
        }

        /// <summary>
        /// Under Mono a click exactly at the right edge of a one-character text leaves the caret one
        /// past the end, and the next key that edits the text throws; the caret goes back to the end.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (Control control in this.Controls)
            {
                TextBox box = control as TextBox;
                if (box != null && box.SelectionStart > box.TextLength)
                {
                    box.SelectionStart = box.TextLength;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// An empty string means no value; any other text is reported as the number typed, kept
        /// within Minimum and Maximum (Value when it is no number) in en-US format, so "1.5" never
        /// becomes "1,5". Under Mono, reading Value while a number is being typed rewrites the text
        /// and drops the keys typed next.
        /// </summary>
        public string StringValue
        {
            get 
            {
                if (String.IsNullOrEmpty(this.Text))
                {
                    return String.Empty;
                }
                else
                {
                    decimal typed;
                    return (Decimal.TryParse(this.Text, out typed) ? Math.Min(Math.Max(typed, Minimum), Maximum) : Value).ToString(Globals.EnglishUSCulture.NumberFormat);
                }
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.Text = String.Empty;
                }
                else
                {
                    try
                    {
                        // Value is set first so an out-of-range or unparsable input throws before
                        // Text changes; the box is then emptied and the exception rethrown.
                        decimal parsed = Decimal.Parse(value, Globals.EnglishUSCulture.NumberFormat);
                        this.Value = parsed;
                        this.Text = parsed.ToString();
                    }
                    catch (Exception ex)
                    {
                        this.Text = String.Empty;
                        throw ex;
                    }
                }
            }
        }
    }
}
