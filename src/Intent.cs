using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// The action chosen in frmHUB; the program runs it on the hub's FinalImage
    /// </summary>
    public abstract class Intent
    {
        public abstract void Run(Image image, Program program);
    }

    public class ClipboardIntent : Intent
    {
        public override void Run(Image image, Program program)
        {
            Clipboard.SetImage(image);
        }
    }

    public class SaveIntent : Intent
    {
        public override void Run(Image image, Program program)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG image|*.png", DefaultExt = "png" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    image.Save(dialog.FileName, ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// Uploads the image as PNG to the FTP folder, then adds its public address to the history,
    /// copies it and shows it in a balloon
    /// </summary>
    public class FTPUploadIntent : Intent
    {
        public override void Run(Image image, Program program)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                Upload(program, ms.ToArray(), DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".png");
            }
        }

        public void Upload(Program program, byte[] data, string fileName)
        {
            // FTPServer calls back on pool threads, so the tray and menu are touched on the UI
            // thread.
            FTPServer.UploadDataAsync(new Uri(SettingsRequest.FtpAddress + fileName), data, Program.Timeout,
                (request, response, result, error) => program.OnUIThread(delegate
                {
                    program.TrayIcon.Text = "ZallaTra";
                    if (error != null)
                    {
                        program.ShowError(error);
                        return;
                    }
                    string url = Program.PublicUrl(fileName);
                    program.History.MenuItems.Add(new HistoryMenuItem(fileName, url));
                    Helpers.CopyToClipboard(url);
                    program.TrayIcon.ShowBalloonTip(1000, "Uploaded", url, ToolTipIcon.Info);
                    Uploaded(url);
                    program.RefreshHistory();
                }),
                (request, percentage) => program.OnUIThread(delegate
                {
                    program.TrayIcon.Text = "Uploading " + percentage + "%";
                }));
        }

        protected virtual void Uploaded(string url)
        {
        }
    }

    public class EmailShareIntent : FTPUploadIntent
    {
        protected override void Uploaded(string url)
        {
            Helpers.OpenUrl("mailto:?body=" + Uri.EscapeDataString(url));
        }
    }

    public class FacebookShareIntent : FTPUploadIntent
    {
        protected override void Uploaded(string url)
        {
            Helpers.OpenUrl("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString(url));
        }
    }

    public class TwitterShareIntent : FTPUploadIntent
    {
        protected override void Uploaded(string url)
        {
            Helpers.OpenUrl("https://twitter.com/intent/tweet?url=" + Uri.EscapeDataString(url));
        }
    }

    public class RedditShareIntent : FTPUploadIntent
    {
        protected override void Uploaded(string url)
        {
            Helpers.OpenUrl("https://www.reddit.com/submit?url=" + Uri.EscapeDataString(url));
        }
    }
}
