// Office 共通定義の代用品 (stand-in)。プロジェクトのコードが使う列挙値だけを持つ。
namespace Microsoft.Office.Core
{
    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }

    /// <summary>
    /// Office also defines msoCTrue, toggle and mixed states.
    /// </summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}
