/*
 * Overrides the Excel Execute to show CreateControlForm modally and dispose it when it closes. Any
 * exception is shown as an error message and not rethrown. The Word overload stays the inherited
 * no-op.
 */
using System;
using Common = ExcelDesigner.From.Common;
using Excel =Microsoft.Office.Interop.Excel;
using ExcelDesigner.From.Common;

namespace ExcelDesigner.From.Control
{
    class CreateControl : BaseControl
    {
        public override void Execute(Excel.Application excelApp, Excel.Workbook ExcelDoc, ControlContext context)
        {
            base.Execute(excelApp, ExcelDoc, context);
            try
            {
                using (CreateControlForm createControlForm = new CreateControlForm())
                {
                    createControlForm.ShowDialog();
                }
            }
            catch (Exception e)
            {
                CMessageBox.ShowErrorMessage(e.Message);
            }
        }
    }
}
