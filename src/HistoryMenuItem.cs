/*
 * A menu entry for one stored URL, shown under the given title, with a View child that opens the
 * URL and a Copy child that puts it on the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Web;
using System.Timers;

namespace ZallaTra
{
    internal class HistoryMenuItem : MenuItem
    {
        public string URL { get; set; }
        public HistoryMenuItem(string title, string url) : base(title) 
        {
            this.URL = url;
            var viewItem = new MenuItem("View");
            viewItem.Click += viewItem_Click;
            var copyItem = new MenuItem("Copy");
            copyItem.Click += copyItem_Click;
            this.MenuItems.Add(viewItem);
            this.MenuItems.Add(copyItem);
        }

        void copyItem_Click(object sender, EventArgs e)
        {
            // Clipboard failures, such as a null or empty URL or a clipboard held by another
            // program, are ignored so the click does not throw.
            try
            {
                Clipboard.SetText(this.URL);
            }
            catch { /* Do nothing */}
        }

        void viewItem_Click(object sender, EventArgs e)
        {
            // Hands the URL to the desktop, which opens it with the default handler.
            Helpers.OpenUrl(this.URL);
        }
    }
}
