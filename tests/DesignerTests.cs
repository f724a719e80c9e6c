using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ExcelDesigner.From.Common;
using ExcelDesigner.From.Control;
using ExcelDesigner.From.Model;
using ExcelDesigner.Parser;
using Microsoft.Office.Core;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace ExcelDesigner.Tests
{
    public class DesignerTests : IClassFixture<MenuFixture>
    {
        /// <summary>
        /// メニューの項目を A1:B2 と C1:D2 を結合したブックの選択範囲に挿入し、保存したファイルの行を返す
        /// </summary>
        private static string[] Insert(string field, ModelContext context, string selection, out Excel.Application app)
        {
            XmlNode node = TestUtil.MenuNode(field);
            app = new Excel.Application();
            Excel.Workbook book = app.Workbooks.Open(TestUtil.TempFile(".xlsx", "merge\tA1:B2", "merge\tC1:D2", "select\t" + selection));
            using (OptionsSetting form = new OptionsSetting(node))
            {
                // Only the textBox field gets a value in its third option row; the first test
                // expects the resulting expressions to carry inputMode=1.
                if (field == "textBox")
                {
                    TestUtil.SetText(form.optionsPanel.Controls[2], "txtOptionValue", "1");
                }
                // Execute writes into the workbook's selection and advances the IDs held in
                // context, which the callers then check.
                new CommonUtil().InstanceModel(node).Execute(app, book, form, context);
            }
            // Saving to a fresh temporary path and reading its lines back lets tests compare the
            // stub's text format directly; app is handed back so a test can also inspect the live
            // sheet.
            string saved = TestUtil.TempFile(".xlsx");
            book.SaveAs(saved);
            return File.ReadAllLines(saved);
        }

        [Fact]
        public void TextOutputWritesOncePerMergedAreaAndAdvancesAutoIDs()
        {
            ModelContext context = new ModelContext();
            context.ResultID = 5;
            Excel.Application app;
            // Selection A1:E2 covers the merged areas A1:B2 and C1:D2 plus the plain cells E1 and
            // E2. Four expressions are expected: one at each merged area's top-left cell and one
            // per plain cell, with resultID running 5, 6, 7, 8.
            string[] lines = Insert("textBox", context, "A1:E2", out app);
            Assert.Equal(new[] {
                "cell\tA1\t${textBox?resultID=5&inputMode=1}",
                "cell\tC1\t${textBox?resultID=6&inputMode=1}",
                "cell\tE1\t${textBox?resultID=7&inputMode=1}",
                "cell\tE2\t${textBox?resultID=8&inputMode=1}",
                "merge\tA1:B2", "merge\tC1:D2", "select\tA1:E2" }, lines);
            // The context ends one past the last ID used: 5 + 4 = 9.
            Assert.Equal(9, context.ResultID);
        }

        [Fact]
        public void SharpOutputAddsTextBoxesWithMergedOutlineHidden()
        {
            ModelContext context = new ModelContext();
            context.GroupID = 3;
            // SHARP output places text boxes over the cells instead of writing cell values, so the
            // saved file has no cell lines.
            context.OutPutType = OutPutType.SHARP;
            Excel.Application app;
            string[] lines = Insert("addressBox", context, "A1:E2", out app);
            // Boxes are in points, with columns 64 wide and rows 20 high, so E1 sits at 256,0 (4 ×
            // 64). A merged area's box is inset by one point and shrunk by one: A1:B2 spans
            // 0,0,128,40 and gives 1,1,127,39. resultID starts at 0, while groupID starts at the
            // context's 3.
            Assert.Equal(new[] { "merge\tA1:B2", "merge\tC1:D2", "select\tA1:E2",
                "textbox\t1\t1\t127\t39\t${addressBox?resultID=0&groupID=3}",
                "textbox\t129\t1\t127\t39\t${addressBox?resultID=1&groupID=4}",
                "textbox\t256\t0\t64\t20\t${addressBox?resultID=2&groupID=5}",
                "textbox\t256\t20\t64\t20\t${addressBox?resultID=3&groupID=6}" }, lines);
            // The outline is expected hidden on the two merged-area boxes and visible on the two
            // plain-cell boxes.
            MsoTriState[] outlines = { MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue, MsoTriState.msoTrue };
            int i = 0;
            foreach (Excel.Shape shape in ((Excel.Worksheet)app.ActiveSheet).Shapes)
            {
                Assert.Equal(outlines[i++], shape.Line.Visible);
            }
        }

        [Fact]
        public void MultiControlsGiveFixedExpressions()
        {
            ModelContext context = new ModelContext();
            Excel.Application app;
            // multiControl fields write a fixed expression whose nested text boxes carry their own
            // resultid values (8001 up, 9001 up).
            Assert.Contains("cell\tC1\t${multicontrol?text=201#{textBox?resultid=8001&stringlen=1&inputMode=1}年#{textBox?resultid=8002&stringlen=1&inputMode=1}月#{textBox?resultid=8003&stringlen=1&inputMode=1}日}",
                Insert("multiControl1", context, "C1", out app));
            Assert.Contains("cell\tC1\t${multicontrol?text=201#{textBox?resultid=9001&stringlen=1&inputMode=1}年#{textBox?resultid=9002&stringlen=1&inputMode=1}月#{textBox?resultid=9003&stringlen=1&inputMode=1}日#{textBox?resultid=9004&stringlen=1&inputMode=0}曜日}",
                Insert("multiControl2", context, "C1", out app));
            // Because those IDs are fixed, neither insertion advances the context's ResultID.
            Assert.Equal(0, context.ResultID);
        }

        [Fact]
        public void WordInsertsAtTheCursor()
        {
            XmlNode node = TestUtil.MenuNode("textBox");
            Word.ApplicationClass app = new Word.ApplicationClass();
            Word.Document document = app.Documents.Open(TestUtil.TempFile(".docx", "本文"));
            ModelContext context = new ModelContext();
            using (OptionsSetting form = new OptionsSetting(node))
            {
                BaseModel model = new CommonUtil().InstanceModel(node);
                model.Execute(app, document, form, context);
                // Running the model twice shows the cursor behaviour: the stub's cursor starts at
                // 0 and moves past each insert, so the second expression follows the first and
                // both come before the existing text.
                model.Execute(app, document, form, context);
            }
            string saved = TestUtil.TempFile(".docx");
            document.SaveAs(saved);
            // The trailing newline comes from TempFile, which writes its lines with
            // File.WriteAllLines.
            Assert.Equal("${textBox?resultID=0}${textBox?resultID=1}本文\n", File.ReadAllText(saved));
        }

        [Fact]
        public void OptionsSettingRefusesAnEmptyNecessaryOption()
        {
            using (OptionsSetting form = new OptionsSetting(TestUtil.MenuNode("textBox")))
            {
                form.Show();
                // Empties the second option row's value; Done must then refuse with a 警告 message
                // box and leave DialogResult other than OK.
                TestUtil.SetText(form.optionsPanel.Controls[1], "txtOptionValue", "");
                string warning = null;
                // WhenModal is armed before the click because PerformClick does not return until
                // the message box closes; the timer fires inside the box's modal loop and closes
                // it.
                TestUtil.WhenModal(box => { warning = box.Text; box.Close(); });
                TestUtil.Click(form, "btnDone");
                Assert.Equal("警告", warning);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                // With a value present, the same click succeeds and sets DialogResult to OK.
                TestUtil.SetText(form.optionsPanel.Controls[1], "txtOptionValue", "1");
                TestUtil.Click(form, "btnDone");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ParameterFormReadsTheMemoryValueBack()
        {
            ParameterForm form = new ParameterForm();
            form.ResultID = 3;
            form.GroupID = 4;
            form.Show();
            Control resultID = form.optionsPanel.Controls[0];
            // Choosing chkFile with an empty textTagDefultValueP must warn and leave ResultID at
            // 3.
            TestUtil.Check(resultID, "chkFile", true);
            TestUtil.SetText(resultID, "textTagDefultValueP", "");
            string warning = null;
            TestUtil.WhenModal(box => { warning = box.Text; box.Close(); });
            TestUtil.Click(form, "btnDone");
            Assert.Equal("警告", warning);
            Assert.Equal(3, form.ResultID);

            // Switching to chkMemory with value 7 makes Done read the result ID back from that
            // field, while GroupID keeps the 4 it was given.
            TestUtil.SetText(resultID, "textTagDefultValueP", "1");
            TestUtil.Check(resultID, "chkFile", false);
            TestUtil.Check(resultID, "chkMemory", true);
            TestUtil.SetText(resultID, "textTagDefultValueM", "7");
            TestUtil.Click(form, "btnDone");
            Assert.Equal(7, form.ResultID);
            Assert.Equal(4, form.GroupID);
        }

        [Fact]
        public void CreateControlFormAddsItsFieldToTheCultureMenuFile()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The test expects the form to write to the menu file named after the current culture,
            // so it forces ja-JP and places a copy named MyMenuExplan.ja-JP.xml in StartupPath.
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
            string copy = Path.Combine(Application.StartupPath, "MyMenuExplan.ja-JP.xml");
            File.Copy(TestUtil.MenuFile, copy, true);
            try
            {
                CreateControlForm form = new CreateControlForm();
                form.Show();
                string warning = null;
                TestUtil.WhenModal(box => { warning = box.Text; box.Close(); });
                // Done with no field name must warn.
                TestUtil.Click(form, "btnDone");
                Assert.Equal("警告", warning);

                TestUtil.SetText(form, "txtFieldName", "memoBox");
                TestUtil.SetText(form, "txtFieldNameJP", "メモ");
                TestUtil.Click(form, "btnAddTag");
                Control.ControlCollection tags = TestUtil.Find(form, "tagPanel").Controls;
                TestUtil.SetText(tags[0], "txtTagName", "resultID");
                TestUtil.SetText(tags[0], "textTagDefultValue", "auto");
                TestUtil.Check(tags[0], "chkNecessary", true);
                // While tags[1] has no name, Done still warns; naming it lets the save go through.
                warning = null;
                TestUtil.WhenModal(box => { warning = box.Text; box.Close(); });
                TestUtil.Click(form, "btnDone");
                Assert.Equal("警告", warning);

                TestUtil.SetText(tags[1], "txtTagName", "maxLength");
                TestUtil.Click(form, "btnDone");
                XmlDocument menu = new XmlDocument();
                menu.Load(copy);
                XmlNode model = menu.SelectSingleNode("/Menu/Models/Model[@name='memoBox']");
                Assert.Equal("メモ", model.Attributes["namejp"].Value);
                Assert.Equal("ExcelDesigner.From.Model.BaseModel", model.Attributes["modelclass"].Value);
                // The unchecked row is saved with necessary="0", and empty namejp and desc
                // attributes are still written.
                Assert.Equal("<Option name=\"resultID\" namejp=\"\" default=\"auto\" desc=\"\" necessary=\"1\" /><Option name=\"maxLength\" namejp=\"\" default=\"\" desc=\"\" necessary=\"0\" />",
                    model.InnerXml);
                // The base menu file read by TestUtil.MenuNode is left without the new field.
                Assert.Null(TestUtil.MenuNode("memoBox"));
            }
            finally
            {
                // This cleanup runs even when an assertion fails, so later tests see the original
                // culture and no leftover culture menu file.
                File.Delete(copy);
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void WriteConfigItemSavesToTheConfigFile()
        {
            // Assumes the company name is empty in the test host's configuration.
            Assert.Equal("", ConfigManager.ReadConfigItem(ConfigManager.COMPANY_NAME));
            ConfigManager.WriteConfigItem(ConfigManager.WORKER, "山田");
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                Assert.Contains("<add key=\"Worker\" value=\"山田\" />", File.ReadAllText(config.FilePath));
            }
            finally
            {
                // Resets the worker to an empty value after the check, even when it fails.
                ConfigManager.WriteConfigItem(ConfigManager.WORKER, "");
            }
        }

        [Fact]
        public void CommonUtilInstancesTheNodesClass()
        {
            CommonUtil util = new CommonUtil();
            Assert.IsType<BaseModel>(util.InstanceModel(TestUtil.MenuNode("textBox")));
            // InstanceControl builds the class named by a Control node, and InstanceModel gives
            // null for that same node.
            Assert.Equal("CreateControl", util.InstanceControl(TestUtil.MenuNode("CreateControl")).GetType().Name);
            Assert.Null(util.InstanceModel(TestUtil.MenuNode("CreateControl")));
            // An element whose controlclass names a model class is refused with null rather than
            // an exception.
            XmlElement wrongClass = new XmlDocument().CreateElement("Control");
            wrongClass.SetAttribute("controlclass", "ExcelDesigner.From.Model.BaseModel");
            Assert.Null(util.InstanceControl(wrongClass));
        }

        [Fact]
        public void MainWindowInsertsTheActivatedFieldIntoTheOpenWorkbook()
        {
            using (MainForm main = new MainForm())
            {
                // The tree is expected to hold a 項目 root of ModelTreeNode fields and a コマンド root
                // of ControlTreeNode commands.
                TreeView tree = (TreeView)TestUtil.Find(main, "treeMenu");
                Assert.Equal("項目", tree.Nodes[0].Text);
                Assert.IsType<ModelTreeNode>(tree.Nodes[0].Nodes[0]);
                Assert.Equal("コマンド", tree.Nodes[1].Text);
                Assert.IsType<ControlTreeNode>(tree.Nodes[1].Nodes[0]);

                main.OpenTemplate(TestUtil.TempFile(".xlsx", "merge\tA1:B2", "select\tA1:B2"));
                // Activating a field opens a modal options dialog. WhenModal clicks its btnDone so
                // that ActivateNode returns, and the first field (textBox, going by the expected
                // line) is written at A1 of the merged selection.
                TestUtil.WhenModal(dialog => TestUtil.Click(dialog, "btnDone"));
                main.ActivateNode(tree.Nodes[0].Nodes[0]);
                string saved = TestUtil.TempFile(".xlsx");
                main.SaveTemplate(saved);
                Assert.Contains("cell\tA1\t${textBox?resultID=0}", File.ReadAllLines(saved));
            }
        }
    }
}
