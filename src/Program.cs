/*
 * Runs as a tray application with no main form. Main may show the nag dialog first, then builds
 * the tray icon, the menu and the drop zone, and Application.Run keeps the message loop going
 * until Exit. Snaps and dropped files both lead to uploads whose callbacks come back through
 * OnUIThread, which queues them onto the drop zone's thread. RefreshHistory rebuilds the History
 * submenu from the server's listing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZallaTra
{
    /// <summary>
    /// The tray program: its icon and menu, the drop zone, the snap and the upload history
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Passed as the time limit to the FTPServer calls here and to those made by the upload
        /// intent.
        /// </summary>
        public const int Timeout = 30000;

        public NotifyIcon TrayIcon { get; private set; }
        public MenuItem History { get; private set; }
        private frmDropZone dropZone;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            if (AppSettings.AllowedToNag)
            {
                frmNag nag = new frmNag();
                nag.ShowDialog();
                if (nag.Action == frmNag.FirstRunAction.CREATE)
                    Helpers.OpenUrl(SettingsRequest.SignUpUrl);
                else if (nag.Action == frmNag.FirstRunAction.LOGIN)
                    Helpers.OpenUrl(SettingsRequest.LoginUrl);
            }

            Program program = new Program();
            // Exceptions that escape UI event handlers go to the error dialog. The handler is
            // hooked after the Program exists, so ShowError has its tray icon.
            Application.ThreadException += (sender, e) => program.ShowError(e.Exception);
            // Runs with no form, so the loop keeps going after dialogs close and ends when the
            // Exit item calls Application.Exit.
            Application.Run();
        }

        public Program()
        {
            History = new MenuItem("History");
            TrayIcon = new NotifyIcon();
            TrayIcon.Icon = SystemIcons.Application;
            TrayIcon.Text = "ZallaTra";
            TrayIcon.ContextMenu = new ContextMenu(new MenuItem[]
            {
                new MenuItem("Snap", delegate { Snap(); }),
                History,
                new MenuItem("Exit", delegate { TrayIcon.Visible = false; Application.Exit(); })
            });
            TrayIcon.Visible = true;

            // The drop zone must exist before RefreshHistory runs, because that method's callback
            // marshals through it via OnUIThread.
            dropZone = new frmDropZone(TrayIcon);
            dropZone.OnFileDropped += dropZone_OnFileDropped;
            dropZone.Show();
            RefreshHistory();
        }

        public static string PublicUrl(string fileName)
        {
            return SettingsRequest.PublicUrl + Uri.EscapeDataString(fileName);
        }

        public void OnUIThread(MethodInvoker action)
        {
            // BeginInvoke queues the action and returns at once, so pool-thread callers do not
            // wait. It needs the drop zone's window handle, which Show in the constructor creates.
            dropZone.BeginInvoke(action);
        }

        public void ShowError(Exception error)
        {
            using (frmError form = new frmError(TrayIcon) { Error = error })
                form.ShowDialog();
        }

        /// <summary>
        /// Fills the History menu from the FTP folder's listing; a failed listing leaves it as it was
        /// </summary>
        public void RefreshHistory()
        {
            FTPServer.DownloadFileList(new Uri(SettingsRequest.FtpAddress), Timeout, (request, response, result, error) =>
            {
                if (error == null)
                    OnUIThread(delegate
                    {
                        // Clearing first keeps the menu in step with the listing. For example,
                        // "a.png\r\nb.png\r\n" splits into two entries, and the empty pieces
                        // between \r and \n are dropped.
                        History.MenuItems.Clear();
                        foreach (string name in result.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                            History.MenuItems.Add(new HistoryMenuItem(name, PublicUrl(name)));
                    });
            }, null);
        }

        /// <summary>
        /// Captures the primary screen and opens it in the editor, then runs the chosen action
        /// </summary>
        public void Snap()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // Sized to the primary screen's bounds, so only that screen is captured.
            Bitmap image = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(image))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);

            using (frmHUB hub = new frmHUB(image))
            {
                // If the dialog is cancelled or no action was chosen, the capture goes unused. The
                // hub is disposed in either case.
                if (hub.ShowDialog() == DialogResult.OK && hub.ChosenIntent != null)
                    hub.ChosenIntent.Run(hub.FinalImage, this);
            }
        }

        private void dropZone_OnFileDropped(string fileName)
        {
            // Uploads under the dropped file's own name after reading the whole file into memory,
            // then shows the drop zone again.
            new FTPUploadIntent().Upload(this, File.ReadAllBytes(fileName), Path.GetFileName(fileName));
            dropZone.Show();
        }
    }
}
