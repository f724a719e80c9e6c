// Excel と Word の代用品 (stand-in) のウィンドウ。本物の画面の代わりに、シートの格子と文書の
// テキストを表示し、選択範囲とカーソルを代用品に伝える。
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Interop
{
    /// <summary>アクティブシートの格子。選択したセルが RangeSelection になる</summary>
    internal class ExcelForm : Form
    {
        /// <summary>画面の 1 ポイントの幅 (日本語の行が切れない高さにする)</summary>
        private const float Zoom = 1.25f;
        private readonly Worksheet sheet;
        private readonly DataGridView grid = new DataGridView();

        internal ExcelForm(Workbook book)
        {
            sheet = book.Sheet;
            Text = "Excel - " + book.FullName;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(320, 0);
            ClientSize = new Size(40 + 8 * 80, 20 + 12 * 25);
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            // Cells cannot be edited in this grid, unlike the sheet in Excel's own window.
            grid.ReadOnly = true;
            grid.RowHeadersWidth = 40;
            grid.ColumnHeadersHeight = 20;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            for (int col = 1; col <= 8; col++)
            {
                grid.Columns.Add(Range.Name(1, col).TrimEnd('1'), Range.Name(1, col).TrimEnd('1'));
                grid.Columns[col - 1].Width = (int)(64 * Zoom);
                grid.Columns[col - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Only columns A to H and rows 1 to 12 are shown, unlike Excel, which scrolls over the
            // whole sheet, so values and selected cells outside this area are not displayed.
            grid.Rows.Add(12);
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Height = (int)(20 * Zoom);
                row.HeaderCell.Value = (row.Index + 1).ToString();
            }
            Controls.Add(grid);
            ShowSheet(null, EventArgs.Empty);
            Shown += delegate
            {
                // ファイルの選択範囲を格子に写してから、ユーザーの選択を受け付ける
                grid.ClearSelection();
                foreach (Range cell in sheet.Selection)
                {
                    if (cell.Row1 <= grid.RowCount && cell.Col1 <= grid.ColumnCount) grid[cell.Col1 - 1, cell.Row1 - 1].Selected = true;
                }
                grid.SelectionChanged += new EventHandler(grid_SelectionChanged);
            };
            sheet.Changed += new EventHandler(ShowSheet);
            FormClosed += delegate { sheet.Changed -= new EventHandler(ShowSheet); };
        }

        /// <summary>値とテキストボックスを描き直す</summary>
        private void ShowSheet(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = new Range(sheet, row.Index + 1, cell.ColumnIndex + 1, 1, 1).Value2;
                }
            }
            for (int i = grid.Controls.Count - 1; i >= 0; i--)
            {
                if (grid.Controls[i] is Label) grid.Controls[i].Dispose();
            }
            foreach (Shape shape in sheet.Shapes)
            {
                Label label = new Label();
                label.UseMnemonic = false;
                label.Text = shape.TextFrame2.TextRange.Text;
                label.BackColor = Color.LightYellow;
                label.BorderStyle = shape.Line.Visible == MsoTriState.msoFalse ? BorderStyle.None : BorderStyle.FixedSingle;
                label.Bounds = new Rectangle(grid.RowHeadersWidth + (int)(shape.Left * Zoom), grid.ColumnHeadersHeight + (int)(shape.Top * Zoom),
                    (int)(shape.Width * Zoom), (int)(shape.Height * Zoom));
                grid.Controls.Add(label);
                label.BringToFront();
            }
        }

        /// <summary>選択したセルを囲む範囲を、結合範囲がはみ出さないところまで広げる</summary>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            if (grid.SelectedCells.Count == 0) return;
            int row1 = int.MaxValue, col1 = int.MaxValue, row2 = 0, col2 = 0;
            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                row1 = Math.Min(row1, cell.RowIndex + 1); row2 = Math.Max(row2, cell.RowIndex + 1);
                col1 = Math.Min(col1, cell.ColumnIndex + 1); col2 = Math.Max(col2, cell.ColumnIndex + 1);
            }
            for (bool grown = true; grown; )
            {
                grown = false;
                foreach (Range merge in sheet.Merges)
                {
                    if (merge.Row1 > row2 || merge.Row2 < row1 || merge.Col1 > col2 || merge.Col2 < col1) continue;
                    if (merge.Row1 < row1 || merge.Row2 > row2 || merge.Col1 < col1 || merge.Col2 > col2)
                    {
                        row1 = Math.Min(row1, merge.Row1); row2 = Math.Max(row2, merge.Row2);
                        col1 = Math.Min(col1, merge.Col1); col2 = Math.Max(col2, merge.Col2);
                        grown = true;
                    }
                }
            }
            sheet.Selection = new Range(sheet, row1, col1, row2, col2);
        }
    }

    /// <summary>文書のテキスト。キャレットの位置が Selection になる</summary>
    internal class WordForm : Form
    {
        private readonly Word.Document document;
        private readonly TextBox textBox = new TextBox();

        internal WordForm(Word.Document document)
        {
            this.document = document;
            Text = "Word";
            StartPosition = FormStartPosition.Manual;
            Location = new Point(320, 0);
            ClientSize = new Size(480, 300);
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.BackColor = Color.White;
            textBox.Dock = DockStyle.Fill;
            textBox.Text = document.Text;
            textBox.Click += new EventHandler(Caret);
            textBox.KeyUp += delegate { Caret(null, EventArgs.Empty); };
            Controls.Add(textBox);
            document.Changed += new EventHandler(ShowText);
            FormClosed += delegate { document.Changed -= new EventHandler(ShowText); };
        }

        private void Caret(object sender, EventArgs e)
        {
            document.Start = textBox.SelectionStart;
        }

        private void ShowText(object sender, EventArgs e)
        {
            textBox.Text = document.Text;
            textBox.SelectionStart = document.Start;
        }
    }
}
