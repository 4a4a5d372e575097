using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZallaTra
{
    public static class Helpers
    {
        public static void CopyToClipboard(string text)
        {
            Clipboard.SetText(text);
        }

        /// <summary>
        /// Opens a web or mail address: through the shell on Windows, through xdg-open elsewhere
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                Process.Start(url);
            else
                Process.Start("xdg-open", url);
        }
    }
}
