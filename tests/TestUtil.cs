/*
 * Shared test helpers: a class fixture that puts the built menu XML where the program reads it,
 * lookups into that menu, temporary input files, access to controls by name, and a way to act on
 * the next modal form. The assembly attribute turns off parallel test runs because the tests share
 * the menu file, the app config, the current culture and the open forms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelDesigner.Tests
{
    /// <summary>
    /// プログラムはメニューXMLを StartupPath (テストではテストホストの場所) から読むので、
    /// ビルドしたメニューファイルをそこへ置き、テストの後で消す
    /// </summary>
    public class MenuFixture : IDisposable
    {
        public MenuFixture()
        {
            // Copies the file from the test output folder to StartupPath, overwriting any earlier
            // copy; Dispose deletes it after the class's tests.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyMenuExplan.xml"), TestUtil.MenuFile, true);
        }

        public void Dispose()
        {
            File.Delete(TestUtil.MenuFile);
        }
    }

    /// <summary>
    /// テストの共通処理
    /// </summary>
    static class TestUtil
    {
        public static readonly string MenuFile = Path.Combine(Application.StartupPath, "MyMenuExplan.xml");

        /// <summary>
        /// メニューXMLの name 属性で要素を探す
        /// </summary>
        public static XmlNode MenuNode(string name)
        {
            XmlDocument menu = new XmlDocument();
            menu.Load(MenuFile);
            // Matches an element at any depth whose name attribute equals name, and returns the
            // first in document order or null when none matches. The file is reloaded on every
            // call, so a test sees changes written to it.
            return menu.SelectSingleNode("//*[@name='" + name + "']");
        }

        /// <summary>
        /// 行を書いた一時ファイル
        /// </summary>
        public static string TempFile(string extension, params string[] lines)
        {
            // A GUID name gives each call its own file; with no lines the file is empty.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllLines(path, lines);
            return path;
        }

        public static Control Find(Control parent, string name)
        {
            // Searches all descendants and takes the first match; no match throws
            // IndexOutOfRangeException.
            return parent.Controls.Find(name, true)[0];
        }

        public static void SetText(Control parent, string name, string text)
        {
            Find(parent, name).Text = text;
        }

        public static void Check(Control parent, string name, bool value)
        {
            ((CheckBox)Find(parent, name)).Checked = value;
        }

        public static void Click(Control parent, string name)
        {
            ((Button)Find(parent, name)).PerformClick();
        }

        /// <summary>
        /// 次に開くモーダルなフォーム (ダイアログ、メッセージボックス) に act を行う
        /// </summary>
        public static void WhenModal(Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread, also inside the modal loop of a
            // message box or dialog, so it can reach a modal form the caller is blocked on. It
            // checks every 100 ms until such a form is open.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        // The timer is disposed before act runs, so act is applied to only one
                        // form and only once.
                        timer.Dispose();
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
