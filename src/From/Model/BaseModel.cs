/*
 * Inserts field expressions, built from an options form, into a Word selection or into the
 * selected Excel cells. GetExpression turns the form's FieldName and option controls into a ${...}
 * string. It draws automatic IDs from the counters on the shared ModelContext, so they advance
 * with each expression built. In Excel, the context's OutPutType decides whether the text goes
 * into text boxes over the cells or into the cell values. Because one expression is built per
 * unmerged cell and per merged area, each gets its own ID when the ID options are set to auto.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ExcelDesigner.Parser;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Common = ExcelDesigner.From.Common;

namespace ExcelDesigner.From.Model
{
    public class BaseModel
    {
        /// <summary>
        /// Types a single expression at the Word selection, so auto IDs advance only once.
        /// </summary>
        public virtual void Execute(Word.ApplicationClass wordApp, Word.Document wordDoc
            , Common.OptionsSetting opSettingForm, ModelContext context)
        {
            wordApp.Selection.TypeText(GetExpression(opSettingForm, context));
        }
        public virtual void Execute(Excel.Application ExcelApp, Excel.Workbook ExcelDoc
            , Common.OptionsSetting opSettingForm, ModelContext context)
        {
            Excel.Worksheet ws;
            // Merged areas that already have their expression, by the row and column of their
            // top-left cell.
            HashSet<Tuple<int, int>> appliedAreas = new HashSet<Tuple<int, int>>();

            // SHARP places text boxes over the cells and leaves the cell values untouched; any
            // other output type writes the expression into the cells themselves.
            if (OutPutType.SHARP.Equals(context.OutPutType))
            {
                ws = ExcelApp.ActiveSheet as Excel.Worksheet;

                // Within a merged area every member cell is visited, row by row, so the cells of
                // areas side by side come in turn. Only the first one visited in each area gets a
                // text box. For example, a 2x3 merge yields one text box for its 6 cells.
                foreach (Excel.Range cell in ExcelApp.ActiveWindow.RangeSelection.Cells)
                {
                    if (cell.MergeCells)
                    {
                        // Add returns false for an area already recorded, so the later cells of
                        // the same merge are skipped.
                        if (appliedAreas.Add(Tuple.Create(cell.MergeArea.Row, cell.MergeArea.Column)))
                        {
                            // The box is offset 1 point right and down and is 1 point smaller each
                            // way, and its border is hidden below. The unmerged branch uses the
                            // exact cell bounds and keeps the default border.
                            Excel.Shape txtShape = ws.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, cell.MergeArea.Left + 1f, cell.MergeArea.Top + 1f, cell.MergeArea.Width - 1f, cell.MergeArea.Height - 1f);
                            txtShape.TextFrame2.TextRange.Text = GetExpression(opSettingForm, context);
                            txtShape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        }
                    }
                    else
                    {
                        Excel.Shape txtShape = ws.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, cell.Left, cell.Top, cell.Width, cell.Height);
                        txtShape.TextFrame2.TextRange.Text = GetExpression(opSettingForm, context);
                    }
                }
            }
            else
            {
                // The same as above, but the expression is written to the value of the first cell
                // visited in each merged area.
                foreach (Excel.Range cell in ExcelApp.ActiveWindow.RangeSelection.Cells)
                {
                    if (cell.MergeCells)
                    {
                        if (appliedAreas.Add(Tuple.Create(cell.MergeArea.Row, cell.MergeArea.Column)))
                        {
                            cell.Value2 = GetExpression(opSettingForm, context);
                        }
                    }
                    else
                    {
                        cell.Value2 = GetExpression(opSettingForm, context);
                    }
                }
            }
        }

        /// <summary>
        /// Builds ${FieldName?name=value&amp;...}, taking options in panel order. For example,
        /// resultID auto, maxLength 100 and isRequired 1 with context.ResultID 5 give
        /// ${textBox?resultID=5&amp;isRequired=1} for textBox, and ResultID is left at 6.
        /// </summary>
        private string GetExpression(Common.OptionsSetting opSettingForm, ModelContext context)
        {
            StringBuilder expression = new StringBuilder();

            string strWeek = CommonFunction.GetLocalString("INF_Week");
            // These two names return fixed multi-part expressions and ignore every option, so they
            // never take IDs from the context. The second one ends with the localized week text.
            if (opSettingForm.FieldName == "multiControl1")
            {
                return "${multicontrol?text=201#{textBox?resultid=8001&stringlen=1&inputMode=1}年#{textBox?resultid=8002&stringlen=1&inputMode=1}月#{textBox?resultid=8003&stringlen=1&inputMode=1}日}";
            }
            else if (opSettingForm.FieldName == "multiControl2")
            {
                return "${multicontrol?text=201#{textBox?resultid=9001&stringlen=1&inputMode=1}年#{textBox?resultid=9002&stringlen=1&inputMode=1}月#{textBox?resultid=9003&stringlen=1&inputMode=1}日#{textBox?resultid=9004&stringlen=1&inputMode=0}" + strWeek + "}";
            }
            expression.Append("${").Append(opSettingForm.FieldName).Append("?");

            // Each control in the panel is cast to OptionControl, so a control of any other type
            // there throws InvalidCastException. Options with an empty value are left out.
            foreach (Common.OptionControl option in opSettingForm.optionsPanel.Controls)
            {
                if (option.OptionValue != string.Empty)
                {
                    // Only the value auto draws the next counter; any other resultID value is
                    // copied as typed.
                    if ("resultID".Equals(option.OptionName) && "auto".Equals(option.OptionValue))
                    {
                        int currentID = GetNextID(context);
                        expression.Append(option.OptionName).Append("=").Append(currentID.ToString()).Append("&");
                        continue;
                    }
                    if ("groupID".Equals(option.OptionName) && "auto".Equals(option.OptionValue))
                    {
                        int groupID = GetNextGroupID(context);
                        expression.Append(option.OptionName).Append("=").Append(groupID.ToString()).Append("&");
                        continue;
                    }
                    // The checks below leave an option out when it holds the listed value, so only
                    // values that differ from these are written.
                    if ("isRequired".Equals(option.OptionName) && "0".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("inputMode".Equals(option.OptionName) && "0".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("maxLength".Equals(option.OptionName) && "100".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("border".Equals(option.OptionName) && "0".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("doUnit".Equals(option.OptionName) && "1".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("synchronous".Equals(option.OptionName) && "1".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    if ("defaultZone".Equals(option.OptionName) && "東京都".Equals(option.OptionValue))
                    {
                        continue;
                    }
                    expression.Append(option.OptionName).Append("=").Append(option.OptionValue).Append("&");
                }


            }

            // Removes the trailing '&', or the '?' when no option was kept, so a textBox with no
            // options gives ${textBox}.
            string strExpression = expression.ToString().TrimEnd('&', '?');
            strExpression += "}";
            return strExpression;
        }

        /// <summary>
        /// Post-increment returns the current ResultID and leaves the counter one higher, so the
        /// next call gets the following number.
        /// </summary>
        private int GetNextID(ModelContext context)
        {
            return context.ResultID++;
        }

        /// <summary>
        /// Works like GetNextID, but on GroupID.
        /// </summary>
        private int GetNextGroupID(ModelContext context)
        {
            return context.GroupID++;
        }

    }
}
