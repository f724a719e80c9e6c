/*
 * Declares empty virtual Execute overloads for Word and Excel, so a subclass that overrides
 * neither one does nothing when run.
 */
using Word = Microsoft.Office.Interop.Word;
using Excel =Microsoft.Office.Interop.Excel;

namespace ExcelDesigner.From.Control
{
    public class BaseControl
    {

        public virtual void Execute(Word.ApplicationClass wordApp, Word.Document wordDoc, ControlContext context)
        {
        }
        public virtual void Execute(Excel.Application excelApp, Excel.Workbook ExcelDoc, ControlContext context)
        {
        }
    }
}
