/*
 * Presents one tag definition as a row of editors: name, localized name, default value,
 * description and a required check box. Code fills none of them. Each read-only property returns
 * the current text or check state at the moment it is read, and FocusEditor moves focus to the
 * name box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.OleDb;

namespace ExcelDesigner.From.Common
{
	public class UserTag : System.Windows.Forms.UserControl
	{
		#region Windows フォーム デザイナ サポートを使用するコード
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtTagName;
		private System.Windows.Forms.TextBox txtTagNameJP;
		private System.Windows.Forms.TextBox textTagDefultValue;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.CheckBox chkNecessary;
		#endregion

		#region プロパティ

		/// <summary>
		/// タグ名称を表す読み取り専用プロパティ。
		/// </summary>
		public string TagName
		{
			// Returns the box text exactly as typed, without trimming, so callers see any
			// surrounding spaces.
			get{return this.txtTagName.Text;}
		}

		/// <summary>
		/// タグ名称を表す読み取り専用プロパティ。
		/// </summary>
		public string TagNameJP
		{
			get{return this.txtTagNameJP.Text;}
		}

		/// <summary>
		/// タグ既定値を表す読み取り専用プロパティ。
		/// </summary>
		public string TagDefultValue
		{
			get{return this.textTagDefultValue.Text;}
		}

		/// <summary>
		/// タグ説明を表す読み取り専用プロパティ。
		/// </summary>
		public string Desc
		{
			get{return this.txtDesc.Text;}
		}

		/// <summary>
		/// 必須を表す読み取り専用プロパティ。
		/// </summary>
		public bool IsNecessary
		{
			// Returns chkNecessary.Checked, read live on each call.
			get
			{
				//必須
				if(!this.chkNecessary.Checked)
				{
					return false;
				}
				return true;

			}
		}
		#endregion
		#region コンストラクタと共通の終了処理
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UserTag()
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
			this.txtTagName.Focus();
		}

		#endregion

		#region イベントハンドラ

		/// <summary>
		/// フォームがロードされる前のイベント。
		/// </summary>
		/// <param name="e">イベントのデータ。</param>
		protected override void OnLoad(EventArgs e)
		{
			// Only forwards to the base so Load subscribers still receive the event; the row needs
			// no setup.
			base.OnLoad (e);
		
		}

		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned here, so the check skips it; base.Dispose releases the
			// child controls through the Controls collection.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserTag));
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.txtTagNameJP = new System.Windows.Forms.TextBox();
            this.textTagDefultValue = new System.Windows.Forms.TextBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.chkNecessary = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtTagName
            // 
            this.txtTagName.AccessibleDescription = null;
            this.txtTagName.AccessibleName = null;
            resources.ApplyResources(this.txtTagName, "txtTagName");
            this.txtTagName.BackColor = System.Drawing.Color.PaleGreen;
            this.txtTagName.BackgroundImage = null;
            this.txtTagName.Name = "txtTagName";
            // 
            // txtTagNameJP
            // 
            this.txtTagNameJP.AccessibleDescription = null;
            this.txtTagNameJP.AccessibleName = null;
            resources.ApplyResources(this.txtTagNameJP, "txtTagNameJP");
            this.txtTagNameJP.BackColor = System.Drawing.Color.Azure;
            this.txtTagNameJP.BackgroundImage = null;
            this.txtTagNameJP.Name = "txtTagNameJP";
            // 
            // textTagDefultValue
            // 
            this.textTagDefultValue.AccessibleDescription = null;
            this.textTagDefultValue.AccessibleName = null;
            resources.ApplyResources(this.textTagDefultValue, "textTagDefultValue");
            this.textTagDefultValue.BackColor = System.Drawing.Color.Azure;
            this.textTagDefultValue.BackgroundImage = null;
            this.textTagDefultValue.Name = "textTagDefultValue";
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
            // chkNecessary
            // 
            this.chkNecessary.AccessibleDescription = null;
            this.chkNecessary.AccessibleName = null;
            resources.ApplyResources(this.chkNecessary, "chkNecessary");
            this.chkNecessary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.chkNecessary.BackgroundImage = null;
            this.chkNecessary.Font = null;
            this.chkNecessary.Name = "chkNecessary";
            this.chkNecessary.UseVisualStyleBackColor = false;
            // 
            // UserTag
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.BackgroundImage = null;
            this.Controls.Add(this.chkNecessary);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.textTagDefultValue);
            this.Controls.Add(this.txtTagNameJP);
            this.Controls.Add(this.txtTagName);
            this.Name = "UserTag";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
