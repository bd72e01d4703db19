/*
 * Static helpers that report errors and ask yes/no questions through modal Windows Forms message
 * boxes. Each helper rejects null text by throwing a plain Exception before anything is shown.
 */
using System;
using System.Windows.Forms;

namespace SDCardProjectLibrary.Common.Utils
{
    public class Logging
    {
        public static void informUser(string message, string caption)
        {
            if (message == null)
            { throw new Exception("Failed creating message box. Invalid message."); }
            if (caption == null)
            { throw new Exception("Failed creating mesage box. Invalid caption."); }

            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void informUser(Exception ex)
        {
            if (ex == null)
            { throw new Exception("Failed showing message box. Invalid exception object."); }

            // Shows only the exception's message, not its type or stack trace, under a fixed
            // caption.
            MessageBox.Show(ex.Message, "Calisma Zamani Hatasi", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool askUser(string question, string caption)
        {
            if (question == null)
            { throw new Exception("Failed showing message box. Invalid question string."); }
            if (caption == null)
            { throw new Exception("Failed showing message box. Invalid caption string."); }

            DialogResult result = MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only a Yes answer returns true.
            return (result == DialogResult.Yes);
        }
    }
}
