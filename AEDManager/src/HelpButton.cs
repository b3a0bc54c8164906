/*
 * A 16×16 borderless, transparent button drawn as a small help icon that shows its HelpText in a
 * tooltip. Clicking toggles Selected, which shows or hides the tooltip and, after the repaint,
 * switches between the plain and glowing icon. Losing focus clears Selected. Its Text is always
 * empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace AEDManager
{
    public class HelpButton : Button
    {
        private String helpText;
        private ToolTip tt;
        private bool selected;

        public HelpButton() 
            : base()
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            
            AutoSize = false;
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.Transparent;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            Cursor = Cursors.Help;
            Margin = new Padding(0);
            Size = new System.Drawing.Size(16, 16);
            TabIndex = 19;
            UseVisualStyleBackColor = false;
            
            helpText = String.Empty;
            tt = new ToolTip();

            Click += new EventHandler(HelpButton_Click);
            LostFocus += new EventHandler(HelpButton_LostFocus);
            Paint += new PaintEventHandler(HelpButton_Paint);
        }

        private void HelpButton_Paint(object sender, PaintEventArgs e)
        {
            int width = e.ClipRectangle.Width;
            int height = e.ClipRectangle.Height;

            // The 12×12 icon is centered in the clip rectangle: a full 16×16 repaint draws it at
            // (2, 2).
            if (Selected)
                e.Graphics.DrawImage(Properties.Resources.help_glow_12, new Rectangle((width - 12)/2, (height - 12)/2, 12, 12));
            else
                e.Graphics.DrawImage(Properties.Resources.help_12, new Rectangle((width - 12)/2, (height - 12)/2, 12, 12));
        }

        private void HelpButton_LostFocus(object sender, EventArgs e)
        {
            Selected = false;
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Only a real change shows or hides the tooltip, so setting the same value twice
                // does nothing.
                if (selected != value)
                {
                    selected = value;

                    if (selected)
                        DisplayToolTip();
                    else
                        HideToolTip();
                }
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            Selected = !Selected;
            // Repaints at once so the icon matches the new state.
            Refresh();
        }

        private void DisplayToolTip()
        {
            // The offset is (Height, Width) relative to the button, which for the default square
            // size puts the tooltip at its bottom-right corner.
            tt.Show(helpText, 
                    this,
                    new System.Drawing.Point(Height, Width));
        }

        private void HideToolTip()
        {
            tt.Hide(this);
        }

        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public String HelpText
        {
            get
            {
                return helpText;
            }
            set
            {
                helpText = value;
                // Also registers the text as the ordinary hover tooltip, so it appears on hover as
                // well as on click.
                tt.SetToolTip(this, helpText);
            }
        }

        /// <summary>
        /// Always empty and ignores assignment, so no caption is drawn over the icon.
        /// </summary>
        public override String Text
        {
            get
            {
                return String.Empty;
            }
            set
            {
                // Nothing.
            }
        }
    }
}
