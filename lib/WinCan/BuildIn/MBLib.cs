/*
 * Shows an information message box captioned with the running application's name; a null text
 * shows as empty.
 */
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.WinCan.BuildIn
{
    /// <summary>Message boxes of the program.</summary>
    public static class MBLib
    {
        public static DialogResult InfoMsg(string text)
        {
            return MessageBox.Show(text ?? "", clsCore.RunningAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
