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
    /// copies it and shows it in a balloon; the shares then open their page for it
    /// </summary>
    public class FTPUploadIntent : Intent
    {
        private readonly string shareAddress;

        public FTPUploadIntent()
        {
        }

        /// <summary>
        /// A share uploads, then opens this address with the link in place of {0}
        /// </summary>
        protected FTPUploadIntent(string shareAddress)
        {
            this.shareAddress = shareAddress;
        }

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
                    if (shareAddress != null)
                        Helpers.OpenUrl(string.Format(shareAddress, Uri.EscapeDataString(url)));
                    program.RefreshHistory();
                }),
                (request, percentage) => program.OnUIThread(delegate
                {
                    program.TrayIcon.Text = "Uploading " + percentage + "%";
                }));
        }
    }

    public class EmailShareIntent : FTPUploadIntent
    {
        public EmailShareIntent() : base("mailto:?body={0}")
        {
        }
    }

    public class FacebookShareIntent : FTPUploadIntent
    {
        public FacebookShareIntent() : base("https://www.facebook.com/sharer/sharer.php?u={0}")
        {
        }
    }

    public class TwitterShareIntent : FTPUploadIntent
    {
        public TwitterShareIntent() : base("https://twitter.com/intent/tweet?url={0}")
        {
        }
    }

    public class RedditShareIntent : FTPUploadIntent
    {
        public RedditShareIntent() : base("https://www.reddit.com/submit?url={0}")
        {
        }
    }
}
