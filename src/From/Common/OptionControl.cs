/*
 * Shows one Option node of the menu XML as a row, with its caption, a read-only description and an
 * editable value that starts at the node's default. Assigning Option fills all three at once. The
 * other properties read either attributes of the stored node or the current text, so
 * OptionsSetting gets the typed value through OptionValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ExcelDesigner.Parser;

namespace ExcelDesigner.From.Common
{
	/// <summary>
	/// 項目のオプション 1 行。メニューXMLの Option ノードの名称、説明と、既定値から始まる値を表示する。
	/// </summary>
	public class OptionControl : System.Windows.Forms.UserControl
	{
		#region メンバ変数
		/// <summary>
		/// Stays null until Option is set; until then GetAttribute returns null for every name.
		/// </summary>
		private XmlNode option;
		#endregion

		#region プロパティ
		/// <summary>
		/// Optionを表す XmlNode。設定すると名称、説明、既定値を表示する。
		/// </summary>
		public XmlNode Option
		{
			get {return this.option;}
			set
			{
				this.option = value;
				this.lblOptionNameJP.Text = XMLParser.Caption(value);
				this.txtDesc.Text = this.GetAttribute("desc");
				// A missing default attribute gives null, which the TextBox shows as empty, so
				// OptionValue returns "" and not null.
				this.txtOptionValue.Text = this.GetAttribute("default");
			}
		}

		/// <summary>
		/// オプション名を表す読み取り専用プロパティ。
		/// </summary>
		public string OptionName
		{
			get{return this.GetAttribute("name");}
		}

		/// <summary>
		/// 表示名を表す読み取り専用プロパティ。
		/// </summary>
		public string OptionNameJP
		{
			// Returns the shown caption produced by XMLParser.Caption, not a raw attribute.
			get{return this.lblOptionNameJP.Text;}
		}

		/// <summary>
		/// 入力値を表す読み取り専用プロパティ。
		/// </summary>
		public string OptionValue
		{
			get{return this.txtOptionValue.Text;}
		}

		/// <summary>
		/// 必須 (necessary="1") を表す読み取り専用プロパティ。
		/// </summary>
		public bool IsNecessary
		{
			// Only the exact value "1" means required; any other value, or no attribute at all,
			// means optional.
			get{return "1".Equals(this.GetAttribute("necessary"));}
		}
		#endregion

		#region Windows フォーム デザイナ サポートを使用するコード
		private System.Windows.Forms.Label lblOptionNameJP;
		private System.Windows.Forms.TextBox txtOptionValue;
		private System.Windows.Forms.TextBox txtDesc;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OptionControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Focus
		/// </summary>
		public void FocusEditor()
		{
			this.txtOptionValue.Focus();
		}
		#endregion

		/// <summary>
		/// Option ノードの属性値 (なければ null)
		/// </summary>
		private string GetAttribute(string name)
		{
			// A node that is not set and an attribute that is missing both give null rather than
			// throwing.
			XmlAttribute attribute = this.option == null ? null : this.option.Attributes[name];
			return attribute == null ? null : attribute.Value;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblOptionNameJP = new System.Windows.Forms.Label();
            this.txtOptionValue = new System.Windows.Forms.TextBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblOptionNameJP
            // 
            this.lblOptionNameJP.ForeColor = System.Drawing.Color.Red;
            this.lblOptionNameJP.Location = new System.Drawing.Point(3, 5);
            this.lblOptionNameJP.Name = "lblOptionNameJP";
            this.lblOptionNameJP.Size = new System.Drawing.Size(110, 18);
            // 
            // txtOptionValue
            // 
            this.txtOptionValue.BackColor = System.Drawing.Color.Azure;
            this.txtOptionValue.Location = new System.Drawing.Point(116, 3);
            this.txtOptionValue.Name = "txtOptionValue";
            this.txtOptionValue.Size = new System.Drawing.Size(100, 19);
            this.txtOptionValue.TabIndex = 0;
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.txtDesc.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDesc.Location = new System.Drawing.Point(222, 3);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ReadOnly = true;
            this.txtDesc.Size = new System.Drawing.Size(200, 19);
            this.txtDesc.TabStop = false;
            // 
            // OptionControl
            // 
            this.BackColor = System.Drawing.Color.Thistle;
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.txtOptionValue);
            this.Controls.Add(this.lblOptionNameJP);
            this.Name = "OptionControl";
            this.Size = new System.Drawing.Size(426, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
