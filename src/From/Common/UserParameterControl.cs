/*
 * Shows one option node from the parameter XML as an editable row. OnLoad reads the node's name,
 * namejp, desc and default attributes into labels and text boxes. For options named resultID or
 * groupID, it also puts the matching ID into the memory box. Two check boxes gate editing:
 * chkMemory enables the memory box and chkFile enables the default box, and OnLoad starts both
 * unchecked with both boxes disabled. The owner sets ResultID, GroupID and Option before the
 * control loads, then reads results back through read-only properties that return the live control
 * text and check states.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml;

using System.Data.OleDb;


namespace ExcelDesigner.From.Common
{
	public class UserParameterControl : System.Windows.Forms.UserControl
	{
		#region メンバ変数
		/// <summary>
		/// Only read when OnLoad fills the memory box; later changes do not update it.
		/// </summary>
		private int resultID;
		private int groupID;
		private XmlNode option;
		/// <summary>
		/// Null until OnLoad finds a name attribute.
		/// </summary>
		private string optionName;
		private XmlNode xmlNode;//XmlNode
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

		/// <summary>
		/// GroupID を表すプロパティ。
		/// </summary>
		public int GroupID
		{
			get {return this.groupID;}
			set { this.groupID = value;}
		}
		/// <summary>
		/// Optionを表す XmlElement 。
		/// </summary>
		public XmlNode Option
		{
			get {return this.option;}
			set { this.option = value;}
		}

		/// <summary>
		/// タグ名称を表す読み取り専用プロパティ。
		/// </summary>
		public string TagName
		{
			get{return this.lblTagName.Text;}
		}

		/// <summary>
		/// タグ名称を表す読み取り専用プロパティ。
		/// </summary>
		public string TagNameJP
		{
			get{return this.lblTagNameJP.Text;}
		}

		/// <summary>
		/// タグ名称を表す読み取り専用プロパティ。
		/// </summary>
		public string OptionName
		{
			get{
					// Until OnLoad sets optionName, this falls back to the hidden lblTagName
					// label's text.
					if(optionName == null)
					{
						return this.lblTagName.Text;
					}
					else
					{
						return optionName;
					}
				}
		}

		/// <summary>
		/// タグ既定値を表す読み取り専用プロパティ。
		/// </summary>
		public string TagDefultValueP
		{
			// The OK check reads this even when chkFile is unchecked and the box is disabled.
			get{return this.textTagDefultValueP.Text;}
		}

		/// <summary>
		/// タグ既定値を表す読み取り専用プロパティ。
		/// </summary>
		public string TagDefultValueM
		{
			// Holds the ID text written by OnLoad or typed by the user; ParameterForm parses it as
			// an integer.
			get{return this.textTagDefultValueM.Text;}
		}

		/// <summary>
		/// タグ説明を表す読み取り専用プロパティ。
		/// </summary>
		public string Desc
		{
			get{return this.txtDesc.Text;}
		}

		/// <summary>
		/// メモリ指定を表す読み取り専用プロパティ。
		/// </summary>
		public bool IsMemory
		{
			// Same as chkMemory.Checked, so it is false right after OnLoad resets the box.
			get
			{
				if(!this.chkMemory.Checked)
				{
					return false;
				}
				return true;
			}
		}
		
		/// <summary>
		/// ファイル指定を表す読み取り専用プロパティ。
		/// </summary>
		public bool IsFile
		{
			get
			{
				if(!this.chkFile.Checked)
				{
					return false;
				}
				return true;
			}
		}
		
		/// <summary>
		/// XmlNodeを表すプロパティ。
		/// </summary>
		public XmlNode XmlNode
		{
			get
			{
				return this.xmlNode;
			}
			set{this.xmlNode = value;}
		}
		#endregion

		#region Windows フォーム デザイナ サポートを使用するコード
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTagNameJP;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.TextBox textTagDefultValueP;
		private System.Windows.Forms.CheckBox chkMemory;
		private System.Windows.Forms.CheckBox chkFile;
		private System.Windows.Forms.Label lblTagName;
		private System.Windows.Forms.TextBox textTagDefultValueM;
		#endregion

		#region コンストラクタと共通の終了処理
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserParameterControl()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Focus
		/// </summary>
		public void FocusEditor()
		{
			// ParameterForm calls this to point the user at a row whose default value is empty.
			this.textTagDefultValueP.Focus();
		}
		/// <summary>
		/// Focus
		/// </summary>
		public void FocusChkMemory()
		{
			this.chkMemory.Focus();
		}
		/// <summary>
		/// Focus
		/// </summary>
		public void FocusChkFile()
		{
			this.chkFile.Focus();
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
			
			//初期化
			this.lblTagName.Visible = false;
			// Setting Checked to false when it is already false raises no CheckedChanged, so both
			// boxes are also disabled explicitly.
			this.chkMemory.Checked = false;
			this.chkFile.Checked = false;	
			this.textTagDefultValueM.Enabled = false;
			this.textTagDefultValueP.Enabled = false;

			//データ表示
			if(this.option != null && this.option.Attributes != null)
			{
				//名称
				if(this.option.Attributes["name"] != null)
				{
					this.optionName = this.option.Attributes["name"].Value;
				}
				//日本語訳
				if(this.option.Attributes["namejp"] != null && 
                    !Option.Attributes["namejp"].Value.Equals(string.Empty))
				{
					// A non-empty namejp is preferred and name is the fallback. With neither, the
					// label keeps its designer text.
					this.lblTagNameJP.Text = this.option.Attributes["namejp"].Value;
				}
				else if(this.option.Attributes["name"] != null)
				{
					this.lblTagNameJP.Text = this.option.Attributes["name"].Value;
				}
				//設定
				if(this.option.Attributes["desc"] != null)
				{
					this.txtDesc.Text = this.option.Attributes["desc"].Value;
				}
				//デフォルト値
				if(this.option.Attributes["default"] != null)
				{
					this.textTagDefultValueP.Text = this.option.Attributes["default"].Value;
				}

				//名称
				if("resultID".Equals(this.optionName))
				{
					// Matched case-sensitively. For example, name="resultID" with ResultID 42
					// shows "42" in the memory box; any other name leaves that box unchanged.
					this.textTagDefultValueM.Text = this.ResultID.ToString();
				}
				else if("groupID".Equals(this.optionName))
				{
					this.textTagDefultValueM.Text = this.GroupID.ToString();
				}				
			}
		
		}

		/// <summary>
		/// Enables the memory box only while chkMemory is checked.
		/// </summary>
		private void chkMemory_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkMemory.Checked)
			{
				this.textTagDefultValueM.Enabled = true;
			}
			else
			{
				this.textTagDefultValueM.Enabled = false;
			}
		}
		/// <summary>
		/// chkFile, not chkMemory, gates the default-value box.
		/// </summary>
		private void chkFile_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.chkFile.Checked)
			{
				this.textTagDefultValueP.Enabled = true;
			}
			else
			{
				this.textTagDefultValueP.Enabled = false;
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParameterControl));
            this.lblTagNameJP = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.textTagDefultValueP = new System.Windows.Forms.TextBox();
            this.chkMemory = new System.Windows.Forms.CheckBox();
            this.chkFile = new System.Windows.Forms.CheckBox();
            this.lblTagName = new System.Windows.Forms.Label();
            this.textTagDefultValueM = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTagNameJP
            // 
            this.lblTagNameJP.AccessibleDescription = null;
            this.lblTagNameJP.AccessibleName = null;
            resources.ApplyResources(this.lblTagNameJP, "lblTagNameJP");
            this.lblTagNameJP.Font = null;
            this.lblTagNameJP.ForeColor = System.Drawing.Color.Red;
            this.lblTagNameJP.Name = "lblTagNameJP";
            // 
            // txtDesc
            // 
            this.txtDesc.AccessibleDescription = null;
            this.txtDesc.AccessibleName = null;
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.txtDesc.BackgroundImage = null;
            this.txtDesc.Font = null;
            this.txtDesc.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtDesc.Name = "txtDesc";
            // 
            // textTagDefultValueP
            // 
            this.textTagDefultValueP.AccessibleDescription = null;
            this.textTagDefultValueP.AccessibleName = null;
            resources.ApplyResources(this.textTagDefultValueP, "textTagDefultValueP");
            this.textTagDefultValueP.BackColor = System.Drawing.Color.Azure;
            this.textTagDefultValueP.BackgroundImage = null;
            this.textTagDefultValueP.Name = "textTagDefultValueP";
            // 
            // chkMemory
            // 
            this.chkMemory.AccessibleDescription = null;
            this.chkMemory.AccessibleName = null;
            resources.ApplyResources(this.chkMemory, "chkMemory");
            this.chkMemory.BackColor = System.Drawing.Color.LemonChiffon;
            this.chkMemory.BackgroundImage = null;
            this.chkMemory.Font = null;
            this.chkMemory.Name = "chkMemory";
            this.chkMemory.UseVisualStyleBackColor = false;
            this.chkMemory.CheckedChanged += new System.EventHandler(this.chkMemory_CheckedChanged);
            // 
            // chkFile
            // 
            this.chkFile.AccessibleDescription = null;
            this.chkFile.AccessibleName = null;
            resources.ApplyResources(this.chkFile, "chkFile");
            this.chkFile.BackColor = System.Drawing.Color.LemonChiffon;
            this.chkFile.BackgroundImage = null;
            this.chkFile.Font = null;
            this.chkFile.Name = "chkFile";
            this.chkFile.UseVisualStyleBackColor = false;
            this.chkFile.CheckedChanged += new System.EventHandler(this.chkFile_CheckedChanged);
            // 
            // lblTagName
            // 
            this.lblTagName.AccessibleDescription = null;
            this.lblTagName.AccessibleName = null;
            resources.ApplyResources(this.lblTagName, "lblTagName");
            this.lblTagName.Font = null;
            this.lblTagName.Name = "lblTagName";
            // 
            // textTagDefultValueM
            // 
            this.textTagDefultValueM.AccessibleDescription = null;
            this.textTagDefultValueM.AccessibleName = null;
            resources.ApplyResources(this.textTagDefultValueM, "textTagDefultValueM");
            this.textTagDefultValueM.BackColor = System.Drawing.Color.Azure;
            this.textTagDefultValueM.BackgroundImage = null;
            this.textTagDefultValueM.Name = "textTagDefultValueM";
            // 
            // UserParameterControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Thistle;
            this.BackgroundImage = null;
            this.Controls.Add(this.textTagDefultValueM);
            this.Controls.Add(this.chkMemory);
            this.Controls.Add(this.lblTagName);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblTagNameJP);
            this.Controls.Add(this.textTagDefultValueP);
            this.Controls.Add(this.chkFile);
            this.Name = "UserParameterControl";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


	}
}
