/*
 * Builds a parameter dialog from the locale menu XML. On load, each Parameter element's namejp
 * attribute becomes the title, and each of its child nodes becomes a UserParameterControl row
 * seeded with the form's ResultID and GroupID. On OK, every row must have a default value, and
 * rows named resultID or groupID copy their memory value back into those IDs. Callers set both IDs
 * before showing the form and read them after it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace ExcelDesigner.From.Common
{
	public class ParameterForm : System.Windows.Forms.Form
	{
		#region メンバ変数
		/// <summary>
		/// Copied into each row at load; the OK handler may overwrite it.
		/// </summary>
		private int resultID;
		#endregion

		#region プロパティ
		/// <summary>
		/// ResultID を表すプロパティ。
		/// </summary>
		public int ResultID
		{
			get {return this.resultID;}
			set { this.resultID = value;}
		}
		private int groupID;
		/// <summary>
		/// GroupID を表すプロパティ。
		/// </summary>
		public int GroupID
		{
			get {return this.groupID;}
			set { this.groupID = value;}
		}
		#endregion

		#region XML解析用DataSet
		private XmlDocument xmlDocument = new XmlDocument();//メニューXMLファイル

		#endregion

		#region Windows フォーム デザイナ サポートを使用するコード
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.FlowLayoutPanel optionsPanel;
        private Button btnCancel;
        private Button btnDone;
        private Label lblTitle;
		#endregion

		#region コンストラクタと共通の終了処理
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ParameterForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// フォームがロードされる前のイベント。
		/// </summary>
		/// <param name="e">イベントのデータ。</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Any failure while loading, parsing or building rows is shown as an error message and
			// the form stays open. Rows added before the failure remain in the panel.
			try{
				//メニューXMLファイルを読み込む
				this.xmlDocument.Load(CommonUtil.GetLocaleMenuXmlFileName());

				//Parameterノードを抽出する
				XmlNodeList param_ID_List = xmlDocument.GetElementsByTagName(@"Parameter");
                foreach (XmlNode selectGroupNode in param_ID_List)
				{
					//グループ情報
					if(selectGroupNode.Attributes != null &&
                       selectGroupNode.Attributes[@"namejp"] != null)
					{
                        // When several Parameter elements carry namejp, the last one processed
                        // sets the title.
                        this.lblTitle.Text = selectGroupNode.Attributes["namejp"].Value;
					}

					//userParameterControlを追加する
					if(selectGroupNode.HasChildNodes)
					{
						// ChildNodes includes every node type, so a comment inside a Parameter
						// element also gets a row.
						foreach(XmlNode option in selectGroupNode.ChildNodes)
						{
							UserParameterControl userParameterControl = new UserParameterControl();
							// The IDs and the option node are set before Add so they are in place
							// when the row's OnLoad reads them.
							userParameterControl.ResultID = this.ResultID;
							userParameterControl.GroupID = this.GroupID;
							userParameterControl.Option = option;
							this.optionsPanel.Controls.Add(userParameterControl);
						}
					}
				}
			}
			catch(Exception exp)
			{
				CMessageBox.ShowErrorMessage(exp.Message);
			}
		}
		#endregion

		#region 終了処理
		/// <summary>
		/// キャンセルボタン
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// ＯＫボタン
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			foreach(UserParameterControl userParameterControl in this.optionsPanel.Controls)
			{
				//InputItemが存在しない場合
				if(userParameterControl.TagDefultValueP==null || 
                    string.Empty.Equals(userParameterControl.TagDefultValueP))
				{ 
					// The loop stops at the first row with an empty default value: it warns,
					// focuses that row's editor and keeps the form open. IDs from earlier rows may
					// already have been applied.
					CMessageBox.ShowWarningBox(string.Format(CommonFunction.GetLocalString("MSG_0005"), 
                        CommonFunction.GetLocalString("INF_Parameter")));   //{0}を設定してください。
					userParameterControl.FocusEditor();
					return;
				}

				// Together with the inner test, a value is applied only when the file box is
				// unchecked. Memory on with file off applies it; both on, or file only, skips it.
				if(!userParameterControl.IsMemory ||!userParameterControl.IsFile)
				{
					if(!userParameterControl.IsFile)
					{
						if("resultID".Equals(userParameterControl.OptionName))
						{
							// TagDefultValueM must hold integer text for int.Parse, and the name
							// match is case-sensitive.
							this.ResultID = int.Parse(userParameterControl.TagDefultValueM);
						}
						else if("groupID".Equals(userParameterControl.OptionName))
						{
							this.GroupID = int.Parse(userParameterControl.TagDefultValueM);
						}
					}
				}
			}
			this.Close();
		}

		#endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.optionsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.optionsPanel);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // optionsPanel
            // 
            this.optionsPanel.AccessibleDescription = null;
            this.optionsPanel.AccessibleName = null;
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.optionsPanel.BackgroundImage = null;
            this.optionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.optionsPanel.Font = null;
            this.optionsPanel.Name = "optionsPanel";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDone
            // 
            this.btnDone.AccessibleDescription = null;
            this.btnDone.AccessibleName = null;
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackgroundImage = null;
            this.btnDone.Font = null;
            this.btnDone.Name = "btnDone";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Name = "lblTitle";
            // 
            // ParameterForm
            // 
            this.AcceptButton = this.btnDone;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
	}
}
