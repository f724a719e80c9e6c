/*
 * Static helpers that show modal Windows Forms message boxes with localized captions for
 * information, error, confirmation and warning.
 */
using System.Windows.Forms;

namespace ExcelDesigner.From.Common
{
    public class CMessageBox
    {
        /// <summary>
        /// Here message is a resource key, not display text; ShowErrorMessage, ShowConfirmBox and
        /// ShowWarningBox instead take text that is already ready to show.
        /// </summary>
        public static void ShowMessage(string message)
        {
            MessageBox.Show(CommonFunction.GetLocalString(message), CommonFunction.GetLocalString("MSG_Information"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, CommonFunction.GetLocalString("MSG_Information"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 確認用のダイアログ(Yes,No)
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static DialogResult ShowConfirmBox(string message)
        {
            return MessageBox.Show(message, CommonFunction.GetLocalString("MSG_Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 確認用のダイアログ(Yes,No,Cancel)
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static DialogResult ShowConfirmYesNoCancelBox(string message)
        {
            // Like ShowMessage, this looks message up as a resource key; the caller reads Yes, No
            // or Cancel from the returned DialogResult.
            return MessageBox.Show(CommonFunction.GetLocalString(message), CommonFunction.GetLocalString("MSG_Confirm"),
                
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        /// <summary>
        /// 警告用のダイアログ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public static DialogResult ShowWarningBox(string message)
        {
            return MessageBox.Show(message, CommonFunction.GetLocalString("MSG_Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
