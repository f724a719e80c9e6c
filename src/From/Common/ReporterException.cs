using System;

namespace ExcelDesigner.From.Common
{
    /// <summary>
    /// 帳票処理のエラー (メッセージは表示用に整形済み)
    /// </summary>
    public class ReporterException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public ReporterException(string message)
            : base(message)
        {
        }
    }
}
