/*
 * Small Windows Forms helpers that build ${...} placeholder text and empty XML tags, pick the menu
 * description XML file for the current culture, and create model and control objects from class
 * names stored in XML node attributes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ExcelDesigner.From.Control;
using ExcelDesigner.From.Model;

namespace ExcelDesigner.From.Common
{
	/// <summary>
	/// WinForm处理中公用的工具类
	/// </summary>
	public class CommonUtil
	{

		/// <summary>
		/// 生成一个表达式
		/// </summary>
		/// <returns>创建好的表达式字符串</returns>
		public static String MakeExpression(String expressionName)
		{
			// "item1" becomes "${item1}", the form that ExpressionParser.ParseExpression reads
			// back.
			return "${"+expressionName+"}";
		}
		/// <summary>
		/// 获得当前区域的Menu定义文档文件名
		/// </summary>
		public static String GetLocaleMenuXmlFileName()
		{
			// Looks first in the startup folder for a culture-specific file such as
			// MyMenuExplan.ja-JP.xml and falls back to MyMenuExplan.xml; the fallback path is
			// returned whether or not that file exists.
			CultureInfo ci = CultureInfo.CurrentCulture;

			string strLocaleFile = string.Format("{0}\\MyMenuExplan.{1}.xml", System.Windows.Forms.Application.StartupPath ,ci.Name);
            FileInfo localeFile = new FileInfo(strLocaleFile);
            if (!localeFile.Exists)
            {
                
                strLocaleFile = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath,"MyMenuExplan.xml");
              
            }
            return strLocaleFile;
		
		}
		/// <summary>
		/// 生成一个Tag字符串
		/// </summary>
		public static String MakeTag(String tagName)
		{
			// "Row" gives "<Row></Row>".
			return string.Format("<{0}></{0}>", tagName);
		}
		/// <summary>
		/// 创建数据模型实例
		/// </summary>
		public BaseModel InstanceModel(XmlNode node)
		{

			if (node.Attributes == null || node.Attributes["modelclass"] == null)
			{

				return null;
			}

			// The type name must be fully qualified and defined in this same assembly; if the type
			// is not found or does not derive from BaseModel, the result is null.
			return this.GetType().Assembly.CreateInstance(node.Attributes["modelclass"].Value) as BaseModel;

		}

		/// <summary>
		/// 创建对应的显示控件实例
		/// </summary>
		public BaseControl InstanceControl(XmlNode node)
		{

			if (node.Attributes == null || node.Attributes["controlclass"] == null)
			{

				return null;
			}

			// Same rule as InstanceModel: an unknown type name, or a type that is not a
			// BaseControl, gives null.
			return this.GetType().Assembly.CreateInstance(node.Attributes["controlclass"].Value) as BaseControl;

		}
	}


}
