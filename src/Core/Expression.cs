/*
 * Turns a placeholder written in a template cell, in the form ${name?key=value&...}, into an
 * Expression object. The object records which field the placeholder names, what kind of field it
 * is, and its options. ParseExpression cuts off the leading two characters and the closing one,
 * removes half-width and full-width spaces, and splits off the option part at '?'. It then
 * classifies the name as a single field, a list field (container.field), or one of the reserved
 * names in FieldNames. Options are kept as raw strings in Options, and some of them also set typed
 * properties. The Get*Option helpers read options back, falling back to 0 or null.
 */
using System;
using System.Collections.Specialized;
using System.Collections;
using ExcelDesigner.From.Common;

namespace ExcelDesigner.Core
{
    /// <summary>
    /// 表达式解析类
    /// </summary>
    public class Expression
    {
        private string _fieldName;
        private FieldType _fieldType;
        private string _container;
        private bool _distinct;
        private string _compute;
        private bool _visible = true;
        /// <summary>
        /// 列可见性
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        /// <summary>
        /// Every key=value pair from the option part is stored here as written, including pairs
        /// that also set a typed property; if a key is repeated, reading it by name returns all its
        /// values joined by commas.
        /// </summary>
        public NameValueCollection Options = new NameValueCollection();

        /// <summary>
        /// オプションの値を実数型で返します
        /// </summary>
        public double GetDoubleOption(string optionName)
        {
            // A missing key yields 0 rather than an error, and a value that cannot be converted,
            // such as "abc", also ends up as 0 through the catch.
            Object optionV = this.Options[optionName];
            if (optionV == null)
            {
                return 0d;
            }

            try
            {
                return Convert.ToDouble(optionV);
            }
            catch
            {
                return 0d;
            }
        }

        /// <summary>
        /// Splits an option value on both ASCII commas and ideographic commas: "a,b、c" gives the
        /// three items a, b and c, and "a,,b" keeps an empty middle item. Returns null, not an
        /// empty list, when the option is absent or empty.
        /// </summary>
        public ArrayList GetArrayListOption(string optionName)
        {
            string optionV = this.Options[optionName];
            if (optionV == null || optionV.Length == 0)
            {
                return null;
            }
            ArrayList result = new ArrayList();
            string[] strArrayList = optionV.Split(new char[] { ',', '、' });
            foreach (string strItem in strArrayList)
            {
                result.Add(strItem);
            }
            return result;
        }

        /// <summary>
        /// オプションの値を整数型で返します
        /// </summary>
        public int GetIntOption(string optionName)
        {
            // Same fallback rule as GetDoubleOption; Convert.ToInt32 throws on a string such as
            // "3.5", so that value returns 0 rather than being rounded.
            object optionV = this.Options[optionName];
            if (optionV == null)
            {
                return 0;
            }

            try
            {
                return Convert.ToInt32(optionV);
            }
            catch
            {
                return 0;
            }
        }

        public string Compute
        {
            get { return _compute; }
            set { _compute = value; }
        }
        public bool Distinct
        {
            get { return _distinct; }
            set { _distinct = value; }
        }

        /// <summary>
        /// For dotted names this holds the part before the dot, lower-cased; for GroupHeader and
        /// GroupFooter the listname option can replace it, and that value is not lower-cased.
        /// </summary>
        public string Container
        {
            get { return _container; }
            set { _container = value; }
        }

        public FieldType FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }


        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }
    }

    /// <summary>
    /// 置換表達式の解析を実現します。
    /// </summary>
    public class ExpressionParser
    {

        /// <summary>
        /// 式を解析して、データモデルに設定
        /// </summary>
        public static Expression ParseExpression(string strExpression)
        {
            Expression expression = new Expression();
            try
            {
                //${item1?b=3&a=4&{item2.field1.liststart=true}&listend=true}
                string content = strExpression.Substring(2, strExpression.Length - 3).Replace(" ", "").Replace("　", "");
                // Only the first '?' separates the name from the options; a second '?' starts a
                // third piece, which is ignored.
                string[] strItems = content.Split('?');

                // IndexOf > 0 means a dot that is not the first character: "order.price" gives
                // container "order" and field "price". Text after a second dot is dropped, and a
                // name starting with a dot stays a single field.
                if (strItems[0].IndexOf('.') > 0)
                {
                    expression.FieldType = FieldType.ListField;
                    string[] itemKeys = strItems[0].Split('.');

                    expression.Container = itemKeys[0].ToLower();
                    expression.FieldName = itemKeys[1];
                }
                else
                {
                    expression.FieldType = FieldType.SingleField;
                    expression.FieldName = strItems[0];
                }
                // Reserved names override the type chosen above even when a container prefix was
                // given, and the match is case-sensitive. GroupHeader and GroupFooter become list
                // fields even without a dot.
                switch (expression.FieldName)
                {
                    case FieldNames.MergeUp:
                    case FieldNames.MergeLeft:
                        expression.FieldType = FieldType.SystemField;
                        break;
                    case FieldNames.PageBreak:
                        expression.FieldType = FieldType.SystemField;
                        break;

                    case FieldNames.AutoBinding:
                    case FieldNames.TemplateBase:
                        expression.FieldType = FieldType.SystemField;
                        break;
                    case FieldNames.PageNumber:
                        expression.FieldType = FieldType.FreeSystemField;
                        break;
                    case FieldNames.GroupHeader:
                    case FieldNames.GroupFooter:
                        expression.FieldType = FieldType.ListField;
                        break;
                }
                if (strItems.Length > 1)
                {
                    string[] strOptions = strItems[1].Trim().Split('&');

                    foreach (string opt in strOptions)
                    {

                        // An option without '=' is skipped and not stored.
                        if (opt.IndexOf("=") >= 0)
                        {
                            // Splits on every '=', so "a=b=c" keeps only "b" as the value, while
                            // "a=" stores an empty value.
                            string[] optKeyValue = opt.Split('=');
                            expression.Options.Add(optKeyValue[0], optKeyValue[1]);
                            // Option names are matched case-sensitively and applied in the order
                            // written, so when both liststart=true and listend=true appear, the
                            // later one decides the type.
                            switch (optKeyValue[0])
                            {
                                case "liststart":
                                    // System fields keep their type, so ${MergeUp?liststart=true}
                                    // stays a system field, whereas PageNumber (FreeSystemField)
                                    // and group fields can still be turned into list start or list
                                    // end fields.
                                    if (optKeyValue[1] == "true" && expression.FieldType != FieldType.SystemField)
                                    {
                                        expression.FieldType = FieldType.ListStartField;
                                    }
                                    break;

                                case "listend":
                                    if (optKeyValue[1] == "true" && expression.FieldType != FieldType.SystemField)
                                    {
                                        expression.FieldType = FieldType.ListEndField;
                                    }
                                    break;
                                case "distinct":
                                    // Any value other than exactly "true" or "false" leaves
                                    // Distinct unchanged.
                                    if (optKeyValue[1] == "true")
                                    {
                                        expression.Distinct = true;

                                    }
                                    else if (optKeyValue[1] == "false")
                                    {
                                        expression.Distinct = false;

                                    }
                                    break;
                                case "compute":
                                    expression.Compute = optKeyValue[1];
                                    break;
                                case "visible":
                                    // Only the literal "false" hides the column; otherwise
                                    // visibility keeps its default of true.
                                    if (optKeyValue[1] == "false")
                                    {
                                        expression.Visible = false;
                                    }
                                    break;
                                case "listname":
                                    // Only group header and footer fields take listname, since
                                    // they are written without a dotted container.
                                    if (expression.FieldName == FieldNames.GroupHeader || expression.FieldName == FieldNames.GroupFooter)
                                    {
                                        expression.Container = optKeyValue[1];
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure during parsing, such as an index out of range, is replaced by the
                // single localized MSG_0001 message formatted with the original expression text,
                // and the underlying exception is not kept.
                throw new ReporterException(string.Format(CommonFunction.GetLocalString("MSG_0001"), strExpression));
            }
            return expression;

        }
    }


    /// <summary>
    /// 置換フィイルド名の定義を提供します。
    /// </summary>
    public class FieldNames
    {
        /// <summary>
        /// 集計フィイルド名の定義を提供します。
        /// </summary>
        public static class Options
        {

            /// <summary>
            /// 集計結果の開始座標X
            /// </summary>
            public const string StartX="startx";
            /// <summary>
            /// 集計結果の開始座標Y
            /// </summary>
            public const string StartY="starty";
            /// <summary>
            /// 集計結果の終了座標X
            /// </summary>
            public const string EndX="endx";
            /// <summary>
            /// 集計結果の終了座標Y
            /// </summary>
            public const string EndY="endy";
        }

        /// <summary>
        /// グループヘッダ
        /// </summary>
        public const string GroupHeader = "GroupHeader";
        /// <summary>
        /// グループフッタ
        /// </summary>
        public const string GroupFooter = "GroupFooter";
        /// <summary>
        /// 自動バインディング
        /// </summary>
        public const string AutoBinding = "AutoBinding";
        /// <summary>
        /// テンプレート基準
        /// </summary>
        public const string TemplateBase = "TemplateBase";
        /// <summary>
        /// 上のセルに結合
        /// </summary>
        public const string MergeUp = "MergeUp";
        /// <summary>
        /// 左のセルに結合
        /// </summary>
        public const string MergeLeft = "MergeLeft";
        /// <summary>
        /// 自動改ページ
        /// </summary>
        public const string PageBreak = "PageBreak";
        /// <summary>
        /// 頁コード
        /// </summary>
        public const string PageNumber = "PageNumber";
        /// <summary>
        /// 基準位置の定義
        /// </summary>
        public const string TEMPLATE_BASE_CELL = "A1";
    }
}
