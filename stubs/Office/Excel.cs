// Excel の代用品 (stand-in)。本物の Excel はこの環境では動かないため、プロジェクトのコードが呼ぶ
// メンバーだけを、本物の interop と同じ綴りで、メモリ上のシートに実装する。
// ブックはタブ区切りのテキストファイル (README 参照)。列幅 64、行高 20、A1 が (0, 0)。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Excel アプリケーション (代用品)</summary>
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();
        private ExcelForm form;

        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>最後に開いたブックのシート</summary>
        public object ActiveSheet { get { return workbooks.Active == null ? null : workbooks.Active.Sheet; } }

        public Window ActiveWindow { get { return new Window(workbooks.Active.Sheet); } }

        /// <summary>true でアクティブシートのウィンドウを表示する</summary>
        public bool Visible
        {
            get { return form != null && form.Visible; }
            set
            {
                // Any open window is closed and, when the value is true, a new one opens for the
                // last opened workbook; Excel instead shows or hides its own single window.
                if (form != null && !form.IsDisposed) form.Close();
                form = null;
                if (value && workbooks.Active != null)
                {
                    form = new ExcelForm(workbooks.Active);
                    form.Show();
                }
            }
        }
    }

    public class Workbooks
    {
        internal Workbook Active;

        /// <summary>
        /// Reads a tab-separated text file and replaces the one active workbook, unlike Excel,
        /// which opens real workbook formats and keeps every open workbook.
        /// </summary>
        public Workbook Open(string Filename)
        {
            Active = new Workbook(Filename);
            return Active;
        }
    }

    public class Workbook
    {
        internal readonly Worksheet Sheet = new Worksheet();
        internal string FullName;

        internal Workbook(string filename)
        {
            FullName = filename;
            foreach (string line in File.ReadAllLines(filename, Encoding.UTF8))
            {
                string[] f = line.Split('\t');
                switch (f[0])
                {
                    case "cell": Sheet.Parse(f[1]).Value2 = f[2]; break;
                    case "merge": Sheet.Merges.Add(Sheet.Parse(f[1])); break;
                    case "select": Sheet.Selection = Sheet.Parse(f[1]); break;
                    case "textbox":
                        Sheet.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, Number(f[1]), Number(f[2]),
                            Number(f[3]), Number(f[4])).TextFrame2.TextRange.Text = f[5];
                        break;
                }
            }
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>読み込んだときと同じ形式で書き出す</summary>
        public void SaveAs(string Filename)
        {
            // Always writes this text format whatever the file extension, whereas Excel chooses
            // the format it saves in.
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> cell in Sheet.Values)
            {
                lines.Add("cell\t" + cell.Key + "\t" + cell.Value);
            }
            foreach (Range merge in Sheet.Merges)
            {
                lines.Add("merge\t" + merge.Address);
            }
            lines.Add("select\t" + Sheet.Selection.Address);
            foreach (Shape shape in Sheet.Shapes)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "textbox\t{0}\t{1}\t{2}\t{3}\t{4}",
                    shape.Left, shape.Top, shape.Width, shape.Height, shape.TextFrame2.TextRange.Text));
            }
            File.WriteAllLines(Filename, lines.ToArray(), new UTF8Encoding(false));
            FullName = Filename;
        }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<string, object> Values = new SortedDictionary<string, object>();
        internal readonly List<Range> Merges = new List<Range>();
        private readonly Shapes shapes = new Shapes();
        internal Range Selection;
        /// <summary>値かテキストボックスが変わったとき</summary>
        internal event EventHandler Changed;

        internal Worksheet()
        {
            Selection = new Range(this, 1, 1, 1, 1);
            shapes.Sheet = this;
        }

        public Shapes Shapes { get { return shapes; } }

        /// <summary>"B2" や "A1:C3" から範囲を作る</summary>
        internal Range Parse(string address)
        {
            string[] ends = address.Split(':');
            int[] first = Cell(ends[0]);
            int[] last = Cell(ends[ends.Length - 1]);
            return new Range(this, first[0], first[1], last[0], last[1]);
        }

        private static int[] Cell(string name)
        {
            int col = 0, i = 0;
            for (; i < name.Length && char.IsLetter(name[i]); i++)
            {
                col = col * 26 + char.ToUpperInvariant(name[i]) - 'A' + 1;
            }
            return new int[] { int.Parse(name.Substring(i)), col };
        }

        /// <summary>セルを含む結合範囲、なければ null</summary>
        internal Range MergeAreaOf(int row, int col)
        {
            return Merges.Find(m => m.Row1 <= row && row <= m.Row2 && m.Col1 <= col && col <= m.Col2);
        }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>Excel のウィンドウ (選択範囲だけを持つ)</summary>
    public class Window
    {
        private readonly Worksheet sheet;

        internal Window(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range RangeSelection { get { return sheet.Selection; } }
    }

    /// <summary>シート上の矩形範囲。列挙すると行ごとに左から右へ 1 セルずつ返す</summary>
    public class Range : IEnumerable
    {
        internal readonly Worksheet Sheet;
        internal readonly int Row1, Col1, Row2, Col2;

        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            Sheet = sheet;
            Row1 = row1; Col1 = col1; Row2 = row2; Col2 = col2;
        }

        public Range Cells { get { return this; } }

        public int Row { get { return Row1; } }

        public int Column { get { return Col1; } }

        /// <summary>
        /// Only the top-left cell is checked here; Excel gives true only when the whole range is
        /// merged, and null for a mix.
        /// </summary>
        public bool MergeCells { get { return Sheet.MergeAreaOf(Row1, Col1) != null; } }

        public Range MergeArea { get { return Sheet.MergeAreaOf(Row1, Col1) ?? new Range(Sheet, Row1, Col1, Row1, Col1); } }

        public float Left { get { return (Col1 - 1) * 64f; } }
        public float Top { get { return (Row1 - 1) * 20f; } }
        public float Width { get { return (Col2 - Col1 + 1) * 64f; } }
        public float Height { get { return (Row2 - Row1 + 1) * 20f; } }

        /// <summary>先頭セルの値。設定は範囲の全セルに行う</summary>
        public object Value2
        {
            // A multi-cell range returns only its first cell here; Excel returns a two-dimensional
            // array.
            get
            {
                object value;
                return Sheet.Values.TryGetValue(Name(Row1, Col1), out value) ? value : null;
            }
            set
            {
                foreach (Range cell in this)
                {
                    Sheet.Values[Name(cell.Row1, cell.Col1)] = value;
                }
                Sheet.OnChanged();
            }
        }

        internal string Address
        {
            get { return Row1 == Row2 && Col1 == Col2 ? Name(Row1, Col1) : Name(Row1, Col1) + ":" + Name(Row2, Col2); }
        }

        internal static string Name(int row, int col)
        {
            string letters = "";
            for (; col > 0; col = (col - 1) / 26)
            {
                letters = (char)('A' + (col - 1) % 26) + letters;
            }
            return letters + row;
        }

        public IEnumerator GetEnumerator()
        {
            for (int row = Row1; row <= Row2; row++)
            {
                for (int col = Col1; col <= Col2; col++)
                {
                    yield return new Range(Sheet, row, col, row, col);
                }
            }
        }
    }

    public class Shapes : IEnumerable
    {
        internal Worksheet Sheet;
        private readonly List<Shape> shapes = new List<Shape>();

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            // Orientation is ignored in this stub; Excel applies it to the text direction.
            Shape shape = new Shape(Sheet) { Left = Left, Top = Top, Width = Width, Height = Height };
            shapes.Add(shape);
            Sheet.OnChanged();
            return shape;
        }

        public IEnumerator GetEnumerator()
        {
            return shapes.GetEnumerator();
        }
    }

    /// <summary>テキストボックス</summary>
    public class Shape
    {
        public float Left, Top, Width, Height;
        public readonly TextFrame2 TextFrame2;
        public readonly LineFormat Line;

        internal Shape(Worksheet sheet)
        {
            TextFrame2 = new TextFrame2(sheet);
            Line = new LineFormat(sheet);
        }
    }

    public class TextFrame2
    {
        public readonly TextRange2 TextRange;

        internal TextFrame2(Worksheet sheet)
        {
            TextRange = new TextRange2(sheet);
        }
    }

    public class TextRange2
    {
        private readonly Worksheet sheet;
        private string text = "";

        internal TextRange2(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Text
        {
            get { return text; }
            set { text = value; sheet.OnChanged(); }
        }
    }

    /// <summary>枠線</summary>
    public class LineFormat
    {
        private readonly Worksheet sheet;
        private MsoTriState visible = MsoTriState.msoTrue;

        internal LineFormat(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public MsoTriState Visible
        {
            get { return visible; }
            set { visible = value; sheet.OnChanged(); }
        }
    }
}
