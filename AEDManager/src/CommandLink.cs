/*
 * A flat, link-styled button with a green arrow before its text and a 12-point font, whose colors
 * change while the pointer is over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AEDManager
{
    public class CommandLink : Button
    {
        public CommandLink()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = Color.White;
            this.FlatAppearance.BorderSize = 1;
            // The press and hover back colors match the gray that CommandLink_MouseEnter sets as
            // BackColor, so the flat style shows one shade for the whole hover.
            this.FlatAppearance.MouseDownBackColor = Color.FromArgb(240, 240, 240);            
            this.FlatAppearance.MouseOverBackColor = Color.FromArgb(240, 240, 240);
            this.Font = new Font(this.Font.FontFamily, 12);
            this.Image = Properties.Resources.green_arrow;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            
            this.MouseEnter += new EventHandler(CommandLink_MouseEnter);
            this.MouseLeave += new EventHandler(CommandLink_MouseLeave);
        }

        /// <summary>
        /// Undoes CommandLink_MouseEnter, setting a white background and border and black text.
        /// </summary>
        void CommandLink_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
            this.FlatAppearance.BorderColor = Color.White;
            this.ForeColor = Color.Black;
        }

        void CommandLink_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.FlatAppearance.BorderColor = Color.LightGray;
            this.ForeColor = Color.MediumBlue;
        }
    }
}
