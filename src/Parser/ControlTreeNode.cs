using System.Windows.Forms;

using System.Xml;                       //XmlNode を使用するため

namespace ExcelDesigner.Parser
{
    /// <summary>
    /// 表示ツリー用ノードクラス
    /// </summary>
    public class ControlTreeNode : TreeNode
    {

        /// <summary>
        /// 対応するXMLノード
        /// </summary>
        private XmlNode xmlNode;
        /// <summary>
        /// 対応するXMLノード（プロパティ）
        /// </summary>
        public XmlNode XmlNode
        {
            // Plain field with no validation; null is accepted and stored, so callers reading the
            // XML node back must handle an unset node.
            get { return this.xmlNode; }
            set { this.xmlNode = value; }
        }


    }
}
