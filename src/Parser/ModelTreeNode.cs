/*
 * A tree node that keeps the XML element it was built from, so code handling a selected node can
 * read that element back through XmlNode.
 */
using System.Windows.Forms;
using System.Xml;

namespace ExcelDesigner.Parser
{
    /// <summary>
    /// モデルツリー要素
    /// </summary>
    public class ModelTreeNode : TreeNode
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
            get { return this.xmlNode; }
            set { this.xmlNode = value; }
        }

    }
}
