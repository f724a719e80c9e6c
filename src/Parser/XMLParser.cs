using System.Windows.Forms;

namespace ExcelDesigner.Parser
{
    /// <summary>
    /// XML解析処理
    /// </summary>
    public class XMLParser
    {
    }
}
