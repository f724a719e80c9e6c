/*
 * Holds the state BaseModel shares across calls: the template type, the output mode that picks
 * text boxes or cell values in Excel, and the ResultID and GroupID counters that auto options read
 * and advance. Reusing one instance keeps IDs rising; the counters start at 0 unless set.
 */
using ExcelDesigner.Parser;
using System.Collections;

namespace ExcelDesigner.From.Model
{
    public class ModelContext
    {
        private Hashtable bufferedList;
        private TemplateType templateType;
        private int resultID;
        private int groupID;
        private OutPutType outPutType;

        public TemplateType TemplateType
        {
            get { return templateType; }
            set { templateType = value; }
        }
        public Hashtable BufferedList
        {
            get { return bufferedList; }
            set { bufferedList = value; }
        }
        public int ResultID
        {
            get { return resultID; }
            set { resultID = value; }
        }
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }
        public OutPutType OutPutType
        {
            get { return outPutType; }
            set { outPutType = value; }
        }
    }
}
