/*
 * Collects a field name, its Japanese name and one or more UserTag rows in the flow panel,
 * starting with a single empty row. OK first checks that the field name and every row's option
 * name are filled, and only then reads the locale menu XML file, builds the new element and saves
 * the file in place. If a check fails, the file is never opened and the dialog stays up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ExcelDesigner.From.Common
{
	/// <summary>
	/// 新しい項目を定義するダイアログ。UserTag 1 行が Option 1 つになり、ＯＫでメニューXMLの
	/// Models に Model として追加される。
	/// </summary>
	public class CreateControlForm : System.Windows.Forms.Form
	{
		#region Windows フォーム デザイナ サポートを使用するコード
		private System.Windows.Forms.Label lblFieldName;
		private System.Windows.Forms.TextBox txtFieldName;
		private System.Windows.Forms.Label lblFieldNameJP;
		private System.Windows.Forms.TextBox txtFieldNameJP;
		private System.Windows.Forms.Label lblTagHeader;
		private System.Windows.Forms.FlowLayoutPanel tagPanel;
		private System.Windows.Forms.Button btnAddTag;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDone;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CreateControlForm()
		{
			InitializeComponent();
			this.tagPanel.Controls.Add(new UserTag());
		}
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// オプション追加ボタン
		/// </summary>
		private void btnAddTag_Click(object sender, EventArgs e)
		{
			UserTag userTag = new UserTag();
			this.tagPanel.Controls.Add(userTag);
			// Focus moves to the new row so its option name can be typed straight away.
			userTag.FocusEditor();
		}

		/// <summary>
		/// ＯＫボタン：項目をメニューXMLファイルに追加する
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			// Only an exactly empty string is rejected, so a name made only of spaces passes and
			// is written as it stands.
			if(string.Empty.Equals(this.txtFieldName.Text))
			{
				CMessageBox.ShowWarningBox(string.Format(CommonFunction.GetLocalString("MSG_0005"), this.lblFieldName.Text));
				this.txtFieldName.Focus();
				return;
			}
			// Each panel control is cast to UserTag, which holds because this form adds only
			// UserTag rows; the first row without a name gets focus.
			foreach(UserTag userTag in this.tagPanel.Controls)
			{
				if(string.Empty.Equals(userTag.TagName))
				{
					CMessageBox.ShowWarningBox(string.Format(CommonFunction.GetLocalString("MSG_0005"), "オプション名"));
					userTag.FocusEditor();
					return;
				}
			}

			string menuFile = CommonUtil.GetLocaleMenuXmlFileName();
			XmlDocument xmlDocument = new XmlDocument();
			// The file is read fresh at this point, so the new Model is appended to its current
			// contents; load or save errors are not caught here and leave the dialog open.
			xmlDocument.Load(menuFile);
			XmlElement model = xmlDocument.CreateElement("Model");
			model.SetAttribute("name", this.txtFieldName.Text);
			model.SetAttribute("namejp", this.txtFieldNameJP.Text);
			model.SetAttribute("modelclass", "ExcelDesigner.From.Model.BaseModel");
			foreach(UserTag userTag in this.tagPanel.Controls)
			{
				XmlElement option = xmlDocument.CreateElement("Option");
				option.SetAttribute("name", userTag.TagName);
				option.SetAttribute("namejp", userTag.TagNameJP);
				option.SetAttribute("default", userTag.TagDefultValue);
				option.SetAttribute("desc", userTag.Desc);
				// The flag is stored as "1" or "0", and OptionControl.IsNecessary treats only "1"
				// as required.
				option.SetAttribute("necessary", userTag.IsNecessary ? "1" : "0");
				model.AppendChild(option);
			}
			// The root element must have a Models child; without one the indexer gives null and
			// this line throws before anything is saved.
			xmlDocument.DocumentElement["Models"].AppendChild(model);
			xmlDocument.Save(menuFile);
			// The caller sees OK only after a successful save; Cancel closes through btnCancel's
			// DialogResult and leaves the file untouched.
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
            this.lblFieldName = new System.Windows.Forms.Label();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.lblFieldNameJP = new System.Windows.Forms.Label();
            this.txtFieldNameJP = new System.Windows.Forms.TextBox();
            this.lblTagHeader = new System.Windows.Forms.Label();
            this.tagPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddTag = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFieldName
            // 
            this.lblFieldName.Location = new System.Drawing.Point(12, 15);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(60, 18);
            this.lblFieldName.Text = "項目名";
            // 
            // txtFieldName
            // 
            this.txtFieldName.BackColor = System.Drawing.Color.PaleGreen;
            this.txtFieldName.Location = new System.Drawing.Point(75, 12);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.Size = new System.Drawing.Size(140, 19);
            this.txtFieldName.TabIndex = 0;
            // 
            // lblFieldNameJP
            // 
            this.lblFieldNameJP.Location = new System.Drawing.Point(235, 15);
            this.lblFieldNameJP.Name = "lblFieldNameJP";
            this.lblFieldNameJP.Size = new System.Drawing.Size(60, 18);
            this.lblFieldNameJP.Text = "日本語名";
            // 
            // txtFieldNameJP
            // 
            this.txtFieldNameJP.BackColor = System.Drawing.Color.Azure;
            this.txtFieldNameJP.Location = new System.Drawing.Point(298, 12);
            this.txtFieldNameJP.Name = "txtFieldNameJP";
            this.txtFieldNameJP.Size = new System.Drawing.Size(140, 19);
            this.txtFieldNameJP.TabIndex = 1;
            // 
            // lblTagHeader
            // 
            this.lblTagHeader.Location = new System.Drawing.Point(12, 42);
            this.lblTagHeader.Name = "lblTagHeader";
            this.lblTagHeader.Size = new System.Drawing.Size(490, 18);
            this.lblTagHeader.Text = "オプション名　　　日本語名　　　既定値　　　説明";
            // 
            // tagPanel
            // 
            this.tagPanel.AutoScroll = true;
            this.tagPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.tagPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tagPanel.Location = new System.Drawing.Point(12, 60);
            this.tagPanel.Name = "tagPanel";
            this.tagPanel.Size = new System.Drawing.Size(510, 200);
            this.tagPanel.TabIndex = 2;
            // 
            // btnAddTag
            // 
            this.btnAddTag.Location = new System.Drawing.Point(12, 270);
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.Size = new System.Drawing.Size(110, 27);
            this.btnAddTag.TabIndex = 3;
            this.btnAddTag.Text = "オプション追加";
            this.btnAddTag.Click += new System.EventHandler(this.btnAddTag_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(447, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(366, 270);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 27);
            this.btnDone.TabIndex = 4;
            this.btnDone.Text = "OK";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // CreateControlForm
            // 
            this.AcceptButton = this.btnDone;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 305);
            this.Controls.Add(this.lblFieldName);
            this.Controls.Add(this.txtFieldName);
            this.Controls.Add(this.lblFieldNameJP);
            this.Controls.Add(this.txtFieldNameJP);
            this.Controls.Add(this.lblTagHeader);
            this.Controls.Add(this.tagPanel);
            this.Controls.Add(this.btnAddTag);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateControlForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "項目の定義";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
