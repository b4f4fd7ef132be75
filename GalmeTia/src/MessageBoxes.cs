using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// The studio's information box: the text and caption (already read through
    /// ASResourceProvider by the caller) with one OK button.
    /// </summary>
    public sealed class OKMessageBox
    {
        public static DialogResult Show(string sText)
        {
            return MessageBox.Show(sText);
        }

        public static DialogResult Show(string sText, string sCaption)
        {
            return MessageBox.Show(sText, sCaption, MessageBoxButtons.OK);
        }

        /// <summary>
        /// With bError set the box carries the error icon.
        /// </summary>
        public static DialogResult Show(string sText, string sCaption, bool bError)
        {
            return MessageBox.Show(sText, sCaption, MessageBoxButtons.OK,
                bError ? MessageBoxIcon.Error : MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window wndOwner, string sText, string sCaption)
        {
            return MessageBox.Show(wndOwner, sText, sCaption, MessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// The studio's question box with Yes and No; returns DialogResult.Yes or DialogResult.No.
    /// </summary>
    public sealed class YesNoMessageBox
    {
        public static DialogResult Show(string sText, string sCaption)
        {
            return MessageBox.Show(sText, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// The studio's question box with Yes, No and Cancel; returns the button pressed
    /// (Cancel when the box is closed).
    /// </summary>
    public sealed class YesNoCancelMessageBox
    {
        public static DialogResult Show(string sText, string sCaption)
        {
            return MessageBox.Show(sText, sCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
