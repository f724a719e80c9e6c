/*
 * Unit tests of expression parsing. ExpressionParser turns a ${...} string into an Expression with
 * field type, container, name and options; Expression converts option strings; and RegexParser
 * finds or keeps the ${...} pieces in cell text. They use no files or forms.
 */
using ExcelDesigner.Core;
using ExcelDesigner.From.Common;
using Xunit;

namespace ExcelDesigner.Tests
{
    public class ParserTests
    {
        [Fact]
        public void ParseExpressionSetsTypeNameAndOptions()
        {
            Expression list = ExpressionParser.ParseExpression("${Detail.amount?liststart=true&distinct=true&compute=sum}");
            Assert.Equal(FieldType.ListStartField, list.FieldType);
            // A dotted name splits into container and field, and the container is lowercased;
            // liststart=true gives ListStartField.
            Assert.Equal("detail", list.Container);
            Assert.Equal("amount", list.FieldName);
            Assert.True(list.Distinct);
            Assert.Equal("sum", list.Compute);

            // Names such as MergeUp and PageNumber count as system fields even with liststart. A
            // listname option sets the container as written, without lowercasing.
            Assert.Equal(FieldType.SystemField, ExpressionParser.ParseExpression("${MergeUp?liststart=true}").FieldType);
            Assert.Equal(FieldType.FreeSystemField, ExpressionParser.ParseExpression("${PageNumber}").FieldType);
            Expression group = ExpressionParser.ParseExpression("${GroupHeader?listname=Detail&visible=false}");
            Assert.Equal(FieldType.ListField, group.FieldType);
            Assert.Equal("Detail", group.Container);
            Assert.False(group.Visible);
        }

        [Fact]
        public void OptionReadersConvertOrFallBack()
        {
            Expression expression = ExpressionParser.ParseExpression("${total?n=3&d=1.5&list=a,b、c&bad=x}");
            Assert.Equal(3, expression.GetIntOption("n"));
            // Options that don't convert give 0 rather than throwing: 1.5 is not an int, and x is
            // not a double.
            Assert.Equal(0, expression.GetIntOption("d"));
            Assert.Equal(1.5d, expression.GetDoubleOption("d"));
            Assert.Equal(0d, expression.GetDoubleOption("bad"));
            // A list option splits on both the ASCII comma and the ideographic comma 、, and a
            // missing option gives null.
            Assert.Equal(new object[] { "a", "b", "c" }, expression.GetArrayListOption("list").ToArray());
            Assert.Null(expression.GetArrayListOption("missing"));
        }

        [Fact]
        public void BadExpressionThrowsLocalizedError()
        {
            ReporterException error = Assert.Throws<ReporterException>(() => ExpressionParser.ParseExpression("$"));
            Assert.Equal("式「$」を解析できません。", error.Message);
        }

        [Fact]
        public void RegexParserFindsExpressions()
        {
            Assert.True(RegexParser.HasExpression("a${x}b"));
            // Braces without a $ right before them don't count, and null text gives false rather
            // than an exception.
            Assert.False(RegexParser.HasExpression("a{b}$"));
            Assert.False(RegexParser.HasExpression(null));
            Assert.Equal(new object[] { "${x}", "${y?q=1}" }, RegexParser.ParseExpressions("a${x}b${y?q=1}"));
            // Everything outside the expressions is dropped, and text with none becomes an empty
            // string.
            Assert.Equal("${a}${b}", RegexParser.ClearContentExceptExpression("Total ${a} of ${b}"));
            Assert.Equal(string.Empty, RegexParser.ClearContentExceptExpression("Total"));
        }
    }
}
