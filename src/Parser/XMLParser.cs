/*
 * Loads the menu XML file whose path CommonUtil supplies and rebuilds a TreeView from it. Each
 * Models or Controls section becomes a root, with one child per Model or Control element. Each
 * child stores its element, and Caption supplies every node's text.
 */
using System.Windows.Forms;
using System.Xml;
using ExcelDesigner.From.Common;

namespace ExcelDesigner.Parser
{
    /// <summary>
    /// XML解析処理
    /// </summary>
    public class XMLParser
    {
        /// <summary>
        /// メニューXMLファイルを読み込み、Models と Controls ごとに 1 つのルートの下へ
        /// ModelTreeNode と ControlTreeNode を並べる
        /// </summary>
        /// <param name="treeView">表示ツリー</param>
        public void LoadMenu(TreeView treeView)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(CommonUtil.GetLocaleMenuXmlFileName());

            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            // The union XPath matches both section kinds among the document element's direct
            // children, in document order.
            foreach (XmlNode section in xmlDocument.DocumentElement.SelectNodes("Models|Controls"))
            {
                TreeNode root = treeView.Nodes.Add(Caption(section));
                foreach (XmlNode item in section.SelectNodes("Model"))
                {
                    ModelTreeNode node = new ModelTreeNode();
                    node.Text = Caption(item);
                    node.XmlNode = item;
                    root.Nodes.Add(node);
                }
                // Model children are added before Control children, so within one section every
                // model comes first whatever the file order.
                foreach (XmlNode item in section.SelectNodes("Control"))
                {
                    ControlTreeNode node = new ControlTreeNode();
                    node.Text = Caption(item);
                    node.XmlNode = item;
                    root.Nodes.Add(node);
                }
            }
            treeView.ExpandAll();
            treeView.EndUpdate();
        }

        /// <summary>
        /// メニューXMLの要素の表示名：日本語訳、なければ名称
        /// </summary>
        public static string Caption(XmlNode node)
        {
            XmlAttribute namejp = node.Attributes["namejp"];
            // An empty namejp is treated like a missing one, so the name attribute is shown
            // instead.
            return namejp == null || namejp.Value.Length == 0 ? node.Attributes["name"].Value : namejp.Value;
        }
    }
}
