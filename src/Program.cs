/*
 * Runs MainForm on an STA thread with visual styles until the window closes; Windows Forms and COM
 * interop need STA.
 */
using System;
using System.Windows.Forms;

namespace ExcelDesigner
{
    /// <summary>
    /// アプリケーションの開始点
    /// </summary>
    static class Program
    {
        /// <summary>
        /// メイン ウィンドウを表示する
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
