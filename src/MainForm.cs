/*
 * Loads the menu XML into the tree at startup and keeps one Word or Excel template open at a time
 * through Office interop. Activating a tree node runs it against that template. Model nodes need
 * an open template and a confirmed OptionsSetting dialog before the model inserts into the
 * document. Control nodes run directly and are followed by a tree reload. Both contexts live as
 * long as the window, so template type, IDs and output type carry over from one action to the
 * next.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExcelDesigner.From.Common;
using ExcelDesigner.From.Control;
using ExcelDesigner.From.Model;
using ExcelDesigner.Parser;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelDesigner
{
	/// <summary>
	/// メイン ウィンドウ。メニューXMLの項目とコマンドをツリーに表示し、開いたテンプレートに実行する。
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region メンバ変数
		private readonly XMLParser xmlParser = new XMLParser();
		private readonly CommonUtil commonUtil = new CommonUtil();
		/// <summary>
		/// ウィンドウと同じだけ生きるので、ID は挿入のたびに進む
		/// </summary>
		private readonly ModelContext modelContext = new ModelContext();
		/// <summary>
		/// Carries the save dialog and the template name and type to control commands.
		/// </summary>
		private readonly ControlContext controlContext = new ControlContext();
		/// <summary>
		/// After OpenTemplate, only the Word pair or the Excel pair is non-null; the other pair is
		/// cleared.
		/// </summary>
		private Excel.Application excelApp;
		private Excel.Workbook excelDoc;
		private Word.ApplicationClass wordApp;
		private Word.Document wordDoc;
		#endregion

		#region Windows フォーム デザイナ サポートを使用するコード
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuOpen;
		private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
		private System.Windows.Forms.ToolStripMenuItem menuSetting;
		private System.Windows.Forms.ToolStripMenuItem menuParameter;
		private System.Windows.Forms.ToolStripMenuItem menuText;
		private System.Windows.Forms.ToolStripMenuItem menuSharp;
		private System.Windows.Forms.TreeView treeMenu;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			// Control commands reach the form's save dialog through this context, and Save As uses
			// the same instance.
			this.controlContext.SaveFileDialog = this.saveFileDialog;
			this.xmlParser.LoadMenu(this.treeMenu);
		}
		#endregion

		#region テンプレート
		/// <summary>
		/// テンプレートを開く：拡張子が .doc/.docx ならば Word、それ以外は Excel。使用中のテンプレートと入れ替える。
		/// </summary>
		internal void OpenTemplate(string fileName)
		{
			// The previous application is hidden, and all four references are cleared so that only
			// the branch below decides which template is active.
			if(this.excelApp != null) this.excelApp.Visible = false;
			if(this.wordApp != null) this.wordApp.Visible = false;
			this.excelApp = null;
			this.excelDoc = null;
			this.wordApp = null;
			this.wordDoc = null;

			// GetExtension keeps the dot and ToLower makes the test case-insensitive, so "a.DOCX"
			// opens in Word; any other extension, or none, goes to Excel.
			string extension = Path.GetExtension(fileName).ToLower();
			if(".doc".Equals(extension) || ".docx".Equals(extension))
			{
				this.wordApp = new Word.ApplicationClass();
				this.wordDoc = this.wordApp.Documents.Open(fileName);
				this.wordApp.Visible = true;
				this.modelContext.TemplateType = TemplateType.WORD;
			}
			else
			{
				this.excelApp = new Excel.Application();
				this.excelDoc = this.excelApp.Workbooks.Open(fileName);
				this.excelApp.Visible = true;
				this.modelContext.TemplateType = TemplateType.EXCEL;
			}
			// ControlContext copies the type from ModelContext, so both branches in ActivateNode
			// choose the same application.
			this.controlContext.TemplateType = this.modelContext.TemplateType;
			this.controlContext.TemplateFilename = fileName;
			this.Text = "ExcelDesigner - " + Path.GetFileName(fileName);
		}

		/// <summary>
		/// テンプレートが開いていなければ警告する
		/// </summary>
		private bool IsTemplateOpen()
		{
			// Checking the documents is enough because OpenTemplate always sets an application and
			// its document together.
			if(this.excelDoc == null && this.wordDoc == null)
			{
				CMessageBox.ShowWarningBox(string.Format(CommonFunction.GetLocalString("MSG_0005"), "テンプレート"));
				return false;
			}
			return true;
		}
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// ノードの実行：項目はオプション設定の後テンプレートに挿入し、コマンドは実行後にツリーを読み直す
		/// </summary>
		internal void ActivateNode(TreeNode node)
		{
			if(node is ModelTreeNode)
			{
				if(!this.IsTemplateOpen())
				{
					return;
				}
				// The model is created before the dialog opens; if the dialog is cancelled, the
				// model is simply discarded.
				BaseModel model = this.commonUtil.InstanceModel(((ModelTreeNode)node).XmlNode);
				using(OptionsSetting opSettingForm = new OptionsSetting(((ModelTreeNode)node).XmlNode))
				{
					if(opSettingForm.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					// The template type chooses the Execute overload, and the dialog is passed in
					// so the model can read its option rows.
					if(this.modelContext.TemplateType == TemplateType.WORD)
					{
						model.Execute(this.wordApp, this.wordDoc, opSettingForm, this.modelContext);
					}
					else
					{
						model.Execute(this.excelApp, this.excelDoc, opSettingForm, this.modelContext);
					}
				}
			}
			else if(node is ControlTreeNode)
			{
				// Control nodes skip the open-template check, so with no template open, Execute
				// receives null application and document references.
				BaseControl control = this.commonUtil.InstanceControl(((ControlTreeNode)node).XmlNode);
				if(this.controlContext.TemplateType == TemplateType.WORD)
				{
					control.Execute(this.wordApp, this.wordDoc, this.controlContext);
				}
				else
				{
					control.Execute(this.excelApp, this.excelDoc, this.controlContext);
				}
				// The tree is rebuilt from the menu XML after every command, so changes to that
				// file appear at once.
				this.xmlParser.LoadMenu(this.treeMenu);
			}
		}

		private void treeMenu_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			this.ActivateNode(e.Node);
		}

		private void treeMenu_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter activates the selected node exactly as a double-click does; if no node is
			// selected, nothing happens.
			if(e.KeyCode == Keys.Enter && this.treeMenu.SelectedNode != null)
			{
				this.ActivateNode(this.treeMenu.SelectedNode);
			}
		}

		private void menuOpen_Click(object sender, EventArgs e)
		{
			if(this.openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenTemplate(this.openFileDialog.FileName);
			}
		}

		private void menuSaveAs_Click(object sender, EventArgs e)
		{
			// Short-circuit evaluation shows the save dialog only when a template is open.
			if(!this.IsTemplateOpen() || this.controlContext.SaveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			this.SaveTemplate(this.controlContext.SaveFileDialog.FileName);
		}

		/// <summary>
		/// テンプレートを名前を付けて保存する
		/// </summary>
		internal void SaveTemplate(string fileName)
		{
			// The type comes from ModelContext; it always matches the non-null document because
			// OpenTemplate sets both.
			if(this.modelContext.TemplateType == TemplateType.WORD)
			{
				this.wordDoc.SaveAs(fileName);
			}
			else
			{
				this.excelDoc.SaveAs(fileName);
			}
		}

		private void menuParameter_Click(object sender, EventArgs e)
		{
			using(ParameterForm parameterForm = new ParameterForm())
			{
				// The dialog is seeded with the current IDs, and its values are copied back
				// whatever ShowDialog returns.
				parameterForm.ResultID = this.modelContext.ResultID;
				parameterForm.GroupID = this.modelContext.GroupID;
				parameterForm.ShowDialog(this);
				this.modelContext.ResultID = parameterForm.ResultID;
				this.modelContext.GroupID = parameterForm.GroupID;
			}
		}

		private void menuOutPutType_Click(object sender, EventArgs e)
		{
			// Both output menu items share this handler; the clicked item becomes checked and the
			// other is cleared, like a radio pair.
			this.modelContext.OutPutType = sender == this.menuSharp ? OutPutType.SHARP : OutPutType.TEXT;
			this.menuText.Checked = sender == this.menuText;
			this.menuSharp.Checked = sender == this.menuSharp;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSharp = new System.Windows.Forms.ToolStripMenuItem();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuSetting});
            this.menuStrip.Name = "menuStrip";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSaveAs});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Text = "テンプレートを開く(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.Text = "名前を付けて保存(&A)...";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // menuSetting
            // 
            this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuParameter,
            this.menuText,
            this.menuSharp});
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Text = "設定(&S)";
            // 
            // menuParameter
            // 
            this.menuParameter.Name = "menuParameter";
            this.menuParameter.Text = "パラメータ(&P)...";
            this.menuParameter.Click += new System.EventHandler(this.menuParameter_Click);
            // 
            // menuText
            // 
            this.menuText.Checked = true;
            this.menuText.Name = "menuText";
            this.menuText.Text = "出力：セルの値(&T)";
            this.menuText.Click += new System.EventHandler(this.menuOutPutType_Click);
            // 
            // menuSharp
            // 
            this.menuSharp.Name = "menuSharp";
            this.menuSharp.Text = "出力：テキストボックス(&B)";
            this.menuSharp.Click += new System.EventHandler(this.menuOutPutType_Click);
            // 
            // treeMenu
            // 
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.TabIndex = 0;
            this.treeMenu.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseDoubleClick);
            this.treeMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeMenu_KeyDown);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "テンプレート (*.xls;*.xlsx;*.doc;*.docx)|*.xls;*.xlsx;*.doc;*.docx";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "テンプレート (*.xls;*.xlsx;*.doc;*.docx)|*.xls;*.xlsx;*.doc;*.docx";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(280, 420);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "ExcelDesigner";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
