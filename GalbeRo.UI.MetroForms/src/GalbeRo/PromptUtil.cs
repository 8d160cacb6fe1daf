using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo
{
    /// <summary>
    /// Message boxes: a prompt, a warning, an error.
    /// </summary>
    public static class PromptUtil
    {
        public static DialogResult Prompt(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Information);
        }

        public static DialogResult Warn(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Warning);
        }

        public static DialogResult Error(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Error);
        }

        /// <summary>
        /// An error shown as a note over the owner that goes by itself.
        /// </summary>
        public static void ErrorX(Control owner, string text)
        {
            PromptUtilX.ErrorX(owner, text);
        }
    }
}
