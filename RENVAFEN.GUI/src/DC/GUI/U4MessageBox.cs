/*
 * Static helpers that show a message dialog through FormMessageBox.ShowMessageBox and return the
 * button the user chose. Each helper fixes the caption text and icon, and passes the message,
 * optional exception, buttons and default button through unchanged. All four default to Button1 as
 * the default button. Only ShowQuestion starts from Yes/No buttons; the others start from OK.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using RENVAFEN.GUI;

namespace DC.GUI
{
    public static class U4MessageBox
    {
        public static DialogResult ShowError(string message, Exception ex = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1)
        {
            return FormMessageBox.ShowMessageBox("Error", message, MessageBoxIcon.Error, buttons, defButton, ex);
        }

        public static DialogResult ShowWarning(string message, Exception ex = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1)
        {
            return FormMessageBox.ShowMessageBox("Warning", message, MessageBoxIcon.Warning, buttons, defButton, ex);
        }

        public static DialogResult ShowInfo(string message, Exception ex = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1)
        {
            return FormMessageBox.ShowMessageBox("Info", message, MessageBoxIcon.Information, buttons, defButton, ex);
        }

        /// <summary>
        /// With the default Yes/No buttons and Button1, Yes is the default, so pressing Enter
        /// answers Yes unless the caller passes Button2.
        /// </summary>
        public static DialogResult ShowQuestion(string message, Exception ex = null,
            MessageBoxButtons buttons = MessageBoxButtons.YesNo,
            MessageBoxDefaultButton defButton = MessageBoxDefaultButton.Button1)
        {
            return FormMessageBox.ShowMessageBox("Question", message, MessageBoxIcon.Question, buttons, defButton, ex);
        }
    }
}
