namespace ExcelDesigner.Core
{
    /// <summary>
    /// フィールド種別
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// 単票
        /// </summary>
        SingleField = 0,

        /// <summary>
        /// リスト開始
        /// </summary>
        ListStartField = 1,

        /// <summary>
        /// リスト終了
        /// </summary>
        ListEndField = 2,

        /// <summary>
        /// リスト
        /// </summary>
        ListField = 3,

        /// <summary>
        /// システム
        /// </summary>
        SystemField = 4,

        /// <summary>
        /// フリーシステム
        /// </summary>
        FreeSystemField = 5,

        /// <summary>
        /// シート名
        /// </summary>
        SheetName = 6,

        /// <summary>
        /// 帳票ヘッダ_左
        /// </summary>
        ReportHeaderLeft = 7,

        /// <summary>
        /// 帳票ヘッダ_中央
        /// </summary>
        ReportHeaderCenter = 8,

        /// <summary>
        /// 帳票ヘッダ_右
        /// </summary>
        ReportHeaderRight = 9,

        /// <summary>
        /// 帳票フッタ_左
        /// </summary>
        ReportFooterLeft = 10,

        /// <summary>
        /// 帳票フッタ_中央
        /// </summary>
        ReportFooterCenter = 11,

        /// <summary>
        /// 帳票フッタ_右
        /// </summary>
        ReportFooterRight = 12,

    }
}
