using System;
using System.Windows.Forms;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Helpers shared by the readers and the dialogs.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Files larger than this (in bytes) are shown in freeware mode by an unlicensed copy.
        /// </summary>
        public static long FileSizeLimitInFreewareMode = 1024 * 1024;

        /// <summary>
        /// Counts the lines read in freeware mode; every tenth one is replaced by the hint.
        /// </summary>
        static int freewareLineCount = 0;

        public static string FreewareModeHint
        {
            get
            {
                return "*** Freeware mode: files larger than " + (FileSizeLimitInFreewareMode / 1024).ToString() +
                    " KB show this hint in place of every tenth line. Enter a license on the License tab of the Options. ***";
            }
        }

        /// <summary>
        /// Decides line by line whether this line is replaced by the hint.
        /// </summary>
        public static bool ShowFreewareModeHint()
        {
            freewareLineCount = (freewareLineCount + 1) % 10;
            return freewareLineCount == 0;
        }

        public static void ShowSimpleErrorDialog(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool IsInt(string text)
        {
            int value;
            return int.TryParse(text, out value);
        }
    }
}
