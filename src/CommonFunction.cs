/*
 * Looks up a localized message string by its resource key in the project's resources.
 */
using System.Text;

namespace ExcelDesigner
{
    public class CommonFunction
    {
        public static string GetLocalString(string strMessage)
        {
            return ExcelDesigner.Properties.Resources.ResourceManager.GetString(strMessage);
        }
    }
}
