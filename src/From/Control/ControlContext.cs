/*
 * Carries the template type, template file name and save dialog into a control's Execute call. The
 * properties are plain get/set with no checks, so any of them may be null or unset.
 */
using ExcelDesigner.Parser;
using System.Windows.Forms;

namespace ExcelDesigner.From.Control
{
    public class ControlContext
    {
        private string templateFilename;
        private SaveFileDialog saveFileDialog;
        private TemplateType templateType;

        public TemplateType TemplateType
        {
            get { return templateType; }
            set { templateType = value; }
        }
        public SaveFileDialog SaveFileDialog
        {
            get { return saveFileDialog; }
            set { saveFileDialog = value; }
        }
        public string TemplateFilename
        {
            get { return templateFilename; }
            set { templateFilename = value; }
        }

    }
}
