/*
 * Static wrappers over MessageBox.Show that return the button the user chose. The owner overloads
 * tie the box to the given window; ShowMessage has no owner and no caption.
 */
using System.Windows.Forms;

namespace App.Messaging
{
    class MessageBoxHelper
    {
        public static DialogResult ShowMessage(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult ShowMessageWithButtons(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult ShowMessageWithButtonsAndIcon(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
