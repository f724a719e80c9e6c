using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
namespace ExcelDesigner.Core
{
    public class RegexParser
    {
        /// <summary>
        /// [\w]*(\$\{[^\{\$]*\})[\w]* -- HasExpression 格式，完全格式${}
        /// </summary>
        public const string regexStr = @"[\w]*(\$\{[^\{\$]*\})[\w]*";
        /// <summary>
        /// Matches ${ followed by any characters except { or $, up to the first }. For "a${x}b${y}"
        /// the matches are "${x}" and "${y}".
        /// </summary>
        public const string regexMatchStr = @"(\$\{[^\{\$]*\})";
        /// <summary>
        /// 是否存在表达式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HasExpression(string value)
        {
            // Cheap pre-check before the regex. Text of three characters or fewer, text with no $,
            // a last { at index 0, or a last } before index 3 returns false.
            if (value == null || value.Length <= 3 || value.IndexOf('$') < 0 || value.LastIndexOf('{') < 1 || value.LastIndexOf('}') < 3)
            {
                return false;
            }
            
            // The \w runs around the group are optional, so this succeeds whenever regexMatchStr
            // would match.
            return Regex.IsMatch(value, regexStr);
        }

        /// <summary>
        /// 解析表达式列表,每个表达式必须以${}包裹
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object[] ParseExpressions(string value)
        {
            ArrayList results = new ArrayList();
            Regex r = new Regex(regexMatchStr);
            MatchCollection match = r.Matches(value);
            foreach (Match m in match)
            {
                // Group 0 is the whole match, which here equals the ${...} group.
                results.Add(m.Groups[0].Value);
            }
            return results.ToArray();
        }

        /// <summary>
        /// 清理非表达式部分内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string ClearContentExceptExpression(string content)
        {
            // Expressions are joined with no separator. "Total ${a} of ${b}" gives "${a}${b}", and
            // text without an expression gives an empty string.
            if (RegexParser.HasExpression(content))
            {
                StringBuilder builder = new StringBuilder();
                object[] items = RegexParser.ParseExpressions(content);
                foreach (string item in items)
                {
                    builder.Append(item);
                }
                return builder.ToString();
            }
            return string.Empty;
        }

    }
}
