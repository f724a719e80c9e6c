using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ExcelDesigner.Parser
{
    /// <summary>
    /// 出力ファイル区分
    /// </summary>
    public enum OutPutType
    {
        /// <summary>
        /// テキストファイル出力
        /// </summary>
        TEXT = 0,
        /// <summary>
        /// 帳票出力
        /// </summary>
        SHARP = 1
    }
}
