// Word の代用品 (stand-in)。本物の Word はこの環境では動かないため、プロジェクトのコードが呼ぶ
// メンバーだけを、本物の interop と同じ綴りで実装する。文書はただのテキストファイルで、
// カーソルは文書の先頭から始まる。
using System;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Word アプリケーション (代用品)</summary>
    public class ApplicationClass
    {
        private readonly Documents documents = new Documents();
        private WordForm form;

        public Documents Documents { get { return documents; } }

        /// <summary>最後に開いた文書のカーソル位置</summary>
        public Selection Selection { get { return new Selection(documents.Active); } }

        /// <summary>true で文書のウィンドウを表示する</summary>
        public bool Visible
        {
            get { return form != null && form.Visible; }
            set
            {
                if (form != null && !form.IsDisposed) form.Close();
                form = null;
                if (value && documents.Active != null)
                {
                    form = new WordForm(documents.Active);
                    form.Show();
                }
            }
        }
    }

    public class Documents
    {
        internal Document Active;

        public Document Open(string FileName)
        {
            // The file is read as plain UTF-8 text and the cursor starts at 0, whereas Word opens
            // the file in its own document format.
            Active = new Document(File.ReadAllText(FileName, Encoding.UTF8));
            return Active;
        }
    }

    public class Document
    {
        internal string Text;
        /// <summary>カーソル位置 (文字数)</summary>
        internal int Start;
        internal event EventHandler Changed;

        internal Document(string text)
        {
            Text = text;
        }

        public void SaveAs(string FileName)
        {
            // Writes the text as UTF-8 without a byte-order mark, not in Word's document format.
            File.WriteAllText(FileName, Text, new UTF8Encoding(false));
        }

        internal void Insert(string text)
        {
            Text = Text.Insert(Start, text);
            Start += text.Length;
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class Selection
    {
        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        /// <summary>カーソル位置に文字列を挿入し、カーソルをその後ろへ進める</summary>
        public void TypeText(string Text)
        {
            document.Insert(Text);
        }
    }
}
