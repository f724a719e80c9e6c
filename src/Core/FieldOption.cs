namespace ExcelDesigner.Core
{
    /// <summary>
    /// フィールド回数
    /// </summary>
    public enum FieldOption
    {
        /// <summary>
        /// リスト開始
        /// </summary>
        liststart,

        /// <summary>
        /// リスト終了
        /// </summary>
        listend,

        /// <summary>
        /// ''演算子'数式'
        /// </summary>
        compute
    }
}
