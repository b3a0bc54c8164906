// Stands in for the outside PDF library Obretec.PDFOne (not in the repo): a text table drawn onto a
// page in rows, one column width for all columns, long cell text wrapped at spaces.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Obretec.PDFOne
{
    public class PDFDisplayableTable
    {
        readonly List<string[]> rows = new List<string[]>();
        readonly Dictionary<int, StringAlignment> align = new Dictionary<int, StringAlignment>();

        public bool FirstRowIsHeader { get; set; }
        public int RowCount { get { return rows.Count; } }

        public void AddRow(string[] cells) { rows.Add(cells); }

        public void SetColumnAlignment(int column, PDFAlignment alignment) { align[column] = (StringAlignment)alignment; }

        /// <summary>
        /// Draws rows from startRow down from top while they fit in height (at least one row, so a
        /// caller paging through the table always gets on); a header row is repeated on later pages.
        /// top, height and width are in the page's unit. Returns the index of the last row drawn.
        /// </summary>
        public int RenderTableOnPage(PDFPage page, int startRow, int startCol, float top, float height, float width, bool singlePage)
        {
            if (startRow >= rows.Count) return startRow - 1;
            float k = Units.ToPt(page.MeasurementUnit), y = top * k, end = (top + height) * k;
            PDFFont font = page.Font;
            int cols = rows.Max(r => r.Length) - startCol;
            float colW = Math.Min(width * k, page.Content.Width) / cols;
            IEnumerable<int> todo = Enumerable.Range(startRow, rows.Count - startRow);
            if (FirstRowIsHeader && startRow > 0) todo = new[] { 0 }.Concat(todo);
            int last = startRow - 1;
            foreach (int r in todo)
            {
                List<string>[] cells = rows[r].Skip(startCol).Select(s => Wrap(s, font, colW - 4)).ToArray();
                float h = cells.Max(c => c.Count) * font.LineHeight + 2;
                if (y + h > end && last >= startRow) break;
                for (int c = 0; c < cells.Length; c++)
                {
                    StringAlignment a;
                    align.TryGetValue(startCol + c, out a);
                    for (int l = 0; l < cells[c].Count; l++)
                        page.WriteCell(cells[c][l], font, new RectangleF(c * colW + 2, y + l * font.LineHeight, colW - 4, font.LineHeight), a);
                }
                y += h;
                if (r >= startRow) last = r;
            }
            return last;
        }

        static List<string> Wrap(string s, PDFFont font, float width)
        {
            List<string> lines = new List<string>();
            string line = null;
            foreach (string word in (s ?? "").Split(' '))
            {
                string t = line == null ? word : line + " " + word;
                if (line != null && font.GetTextWidth(t, PDFMeasurementUnit.PDF_POINT) > width) { lines.Add(line); line = word; }
                else line = t;
            }
            lines.Add(line);
            return lines;
        }
    }
}
