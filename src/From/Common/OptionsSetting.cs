/*
 * Builds one OptionControl row for each Option child of a Model node. OK closes the dialog only
 * when every required row has a non-empty value. MainForm shows it modally and, after OK, passes
 * the dialog itself to the model's Execute, which can reach the rows through the public
 * optionsPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ExcelDesigner.Parser;

namespace ExcelDesigner.From.Common
{
	/// <summary>
	/// 項目のオプション設定ダイアログ。メニューXMLの Model ノードの Option ごとに OptionControl を並べる。
	/// </summary>
	public class OptionsSetting : System.Windows.Forms.Form
	{
		#region メンバ変数
		private string fieldName;
		#endregion

		#region プロパティ
		/// <summary>
		/// 項目名 (Model ノードの name) を表す読み取り専用プロパティ。
		/// </summary>
		public string FieldName
		{
			get {return this.fieldName;}
		}
		#endregion

		#region Windows フォーム デザイナ サポートを使用するコード
		public System.Windows.Forms.FlowLayoutPanel optionsPanel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Label lblTitle;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="model">メニューXMLの Model ノード</param>
		public OptionsSetting(XmlNode model)
		{
			InitializeComponent();

			// The Model node must have a name attribute; without one this throws in the
			// constructor, before the dialog is shown.
			this.fieldName = model.Attributes["name"].Value;
			this.lblTitle.Text = XMLParser.Caption(model);
			//OptionControlを追加する
			foreach(XmlNode option in model.SelectNodes("Option"))
			{
				// SelectNodes("Option") matches only direct Option children, in document order, so
				// rows appear in the same order as in the XML.
				OptionControl optionControl = new OptionControl();
				optionControl.Option = option;
				this.optionsPanel.Controls.Add(optionControl);
			}
		}
		#endregion

		#region 終了処理
		/// <summary>
		/// ＯＫボタン：必須のオプションが空ならば警告する
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			foreach(OptionControl optionControl in this.optionsPanel.Controls)
			{
				// The value is compared with the empty string, so spaces count as filled; the
				// first required empty row gets focus and the dialog stays open.
				if(optionControl.IsNecessary && string.Empty.Equals(optionControl.OptionValue))
				{
					CMessageBox.ShowWarningBox(string.Format(CommonFunction.GetLocalString("MSG_0005"),
						optionControl.OptionNameJP));   //{0}を設定してください。
					optionControl.FocusEditor();
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.optionsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // optionsPanel
            // 
            this.optionsPanel.AutoScroll = true;
            this.optionsPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.optionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.optionsPanel.Location = new System.Drawing.Point(12, 32);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(460, 220);
            this.optionsPanel.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(316, 262);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 27);
            this.btnDone.TabIndex = 1;
            this.btnDone.Text = "OK";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(460, 18);
            // 
            // OptionsSetting
            // 
            this.AcceptButton = this.btnDone;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 297);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.optionsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "オプション設定";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
