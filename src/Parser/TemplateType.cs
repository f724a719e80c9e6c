namespace ExcelDesigner.Parser
{
    /// <summary>
    /// テンプレートファイル種別
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Excelテンプレート
        /// </summary>
        EXCEL = 0,
        /// <summary>
        /// Wordテンプレート
        /// </summary>
        WORD = 1
    }
}
