// Stand-in for part of the U8 HR client framework: printing, preview and export of a grid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Stubs.Controls;

namespace UFIDA.U8.HR.Win.Common
{
    public class PrintHelper
    {
        private readonly string _key;

        public PrintHelper(string key)
        {
            _key = key;
        }

        public UFIDA.U8.HR.Framework.Biz.UserSession UserSession { get; set; }

        public void Print(string title, DataGridView grid)
        {
            if (!HasPrinter())
            {
                return;
            }
            using (PrintDocument doc = CreateDocument(title, grid))
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = doc;
                dlg.UseEXDialog = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        public void Preview(string title, DataGridView grid)
        {
            if (!HasPrinter())
            {
                return;
            }
            using (PrintDocument doc = CreateDocument(title, grid))
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = doc;
                dlg.ShowDialog();
            }
        }

        public void Export(string title, DataGridView grid)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "文本文件 (*.txt)|*.txt|所有文件 (*.*)|*.*";
                dlg.FileName = SafeFileName(title) + ".txt";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Export(title, grid, dlg.FileName);
                }
            }
        }

        // Writes the visible columns as tab-separated UTF-8 text, header line first.
        public void Export(string title, DataGridView grid, string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(true)))
            {
                foreach (string[] line in GetLines(grid))
                {
                    for (int i = 0; i < line.Length; i++)
                    {
                        line[i] = line[i].Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                    }
                    writer.WriteLine(string.Join("\t", line));
                }
            }
        }

        // Where no printer is installed, the user is told so.
        private static bool HasPrinter()
        {
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                return true;
            }
            MessageBoxEx.Show("没有安装打印机，不能打印或预览。");
            return false;
        }

        private PrintDocument CreateDocument(string title, DataGridView grid)
        {
            List<DataGridViewColumn> columns = GridColumns.InDisplayOrder(grid, true);
            List<string[]> lines = GetLines(grid);
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = string.IsNullOrEmpty(title) ? _key : title;
            int next = 1;
            doc.BeginPrint += delegate { next = 1; };
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                // Mono's printer places text in points whatever the page unit (its preview in the page's own): paper is drawn in points
                if (!doc.PrintController.IsPreview)
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                next = DrawPage(e, title, columns, lines, next);
            };
            return doc;
        }

        // Draws the title, the header line and the value lines from 'first' on that fit; returns the next line to print.
        private static int DrawPage(PrintPageEventArgs e, string title, List<DataGridViewColumn> columns, List<string[]> lines, int first)
        {
            float scale = e.Graphics.PageUnit == GraphicsUnit.Point ? 0.72f : 1f;   // the margins are in 1/100 inch
            RectangleF area = new RectangleF(e.MarginBounds.X * scale, e.MarginBounds.Y * scale, e.MarginBounds.Width * scale, e.MarginBounds.Height * scale);
            using (Font titleFont = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                float y = area.Top;
                float lineHeight = font.GetHeight(e.Graphics) + 4;
                e.Graphics.DrawString(title ?? "", titleFont, Brushes.Black, area.Left, y);
                y += titleFont.GetHeight(e.Graphics) + 8;

                int total = 0;
                foreach (DataGridViewColumn column in columns)
                {
                    total += Math.Max(1, column.Width);
                }
                float[] x = new float[columns.Count + 1];
                x[0] = area.Left;
                for (int i = 0; i < columns.Count; i++)
                {
                    x[i + 1] = x[i] + area.Width * (float)Math.Max(1, columns[i].Width) / Math.Max(1, total);
                }

                DrawLine(e.Graphics, font, lines[0], x, y, lineHeight);
                y += lineHeight;
                e.Graphics.DrawLine(Pens.Black, area.Left, y - 2, area.Right, y - 2);
                for (int row = first; row < lines.Count; row++)
                {
                    if (row > first && y + lineHeight > area.Bottom)
                    {
                        e.HasMorePages = true;
                        return row;
                    }
                    DrawLine(e.Graphics, font, lines[row], x, y, lineHeight);
                    y += lineHeight;
                }
            }
            e.HasMorePages = false;
            return 1;
        }

        // Each text is drawn at a point (Mono's printer leaves out text drawn into a rectangle), cut to its column
        private static void DrawLine(Graphics g, Font font, string[] line, float[] x, float y, float lineHeight)
        {
            for (int i = 0; i < line.Length; i++)
            {
                g.SetClip(new RectangleF(x[i], y, x[i + 1] - x[i], lineHeight));
                g.DrawString(line[i], font, Brushes.Black, x[i], y);
                g.ResetClip();
            }
        }

        // Line 0 holds the headers, the others the cell texts of the visible rows.
        private static List<string[]> GetLines(DataGridView grid)
        {
            List<DataGridViewColumn> columns = GridColumns.InDisplayOrder(grid, true);
            List<string[]> lines = new List<string[]>();
            string[] header = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                header[i] = columns[i].HeaderText ?? "";
            }
            lines.Add(header);
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow || !row.Visible)
                {
                    continue;
                }
                string[] line = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    line[i] = Convert.ToString(row.Cells[columns[i].Index].Value) ?? "";
                }
                lines.Add(line);
            }
            return lines;
        }

        private static string SafeFileName(string title)
        {
            string name = string.IsNullOrEmpty(title) ? "export" : title;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }
    }
}
