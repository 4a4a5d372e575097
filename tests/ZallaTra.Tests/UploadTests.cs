/*
 * Integration tests that run the upload, email and history features against live FTP and web
 * servers, then check the clipboard, the history menu, the uploaded bytes and the error dialog.
 * Most tests build a Program, start an intent or raise an event, poll with Ui.WaitFor until the
 * asynchronous result appears, and dispose the tray icon at the end. The failure test swaps the
 * static FTP address and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZallaTra.Tests
{
    /// <summary>
    /// Needs the FTP server and the web server on its folder that the README starts
    /// </summary>
    public class UploadTests
    {
        /// <summary>
        /// OfType skips any history entries that are not HistoryMenuItem, and the URL must match
        /// exactly.
        /// </summary>
        static bool InHistory(Program program, string url)
        {
            return program.History.MenuItems.OfType<HistoryMenuItem>().Any(item => item.URL == url);
        }

        [Fact]
        public void UploadSendsThePngCopiesItsAddressAndAddsItToHistory()
        {
            Program program = new Program();
            // A known non-address value means the wait below cannot pass on an address left by an
            // earlier test.
            Clipboard.SetText("none");

            new FTPUploadIntent().Run(Ui.Filled(Color.Red), program);
            // The upload finishes asynchronously, so this polls until the clipboard holds a public
            // address and that same address appears in the history.
            Ui.WaitFor(() => Clipboard.GetText().StartsWith(SettingsRequest.PublicUrl) && InHistory(program, Clipboard.GetText()));

            // Downloading the file back over HTTP and checking the centre pixel proves the
            // uploaded content, not just the address.
            using (Bitmap uploaded = new Bitmap(new MemoryStream(new WebClient().DownloadData(Clipboard.GetText()))))
                Assert.Equal(Color.Red.ToArgb(), uploaded.GetPixel(100, 100).ToArgb());
            program.TrayIcon.Dispose();
        }

        [Fact]
        public void ProgressIsTheShareSentBeforeEachChunk()
        {
            List<int> reports = new List<int>();
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);

            FTPServer.UploadDataAsync(new Uri(SettingsRequest.FtpAddress + "progress.bin"), new byte[1500], 10000,
                (request, response, result, e) => { error = e; done.Set(); },
                (request, percentage) => reports.Add(percentage));

            // The callback stores its exception, so a failed upload fails the test here instead of
            // only timing out.
            Assert.True(done.WaitOne(20000));
            Assert.Null(error);
            // The reports start at 0, before anything is sent, and end at 100.
            Assert.Equal(new[] { 0, 68, 100 }, reports);
        }

        [Fact]
        public void FailedUploadOpensTheErrorDialog()
        {
            string address = SettingsRequest.FtpAddress;
            // Nothing normally listens on port 1 of the loopback address, so the upload should
            // fail to connect.
            SettingsRequest.FtpAddress = "ftp://127.0.0.1:1/";
            try
            {
                Program program = new Program();
                Exception shown = null;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                // The timer runs on the UI thread, picks up the error dialog once it opens,
                // records its exception and closes it.
                timer.Tick += delegate
                {
                    frmError form = Application.OpenForms.OfType<frmError>().FirstOrDefault();
                    if (form != null)
                    {
                        shown = form.Error;
                        form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();

                new FTPUploadIntent().Run(Ui.Filled(Color.Red), program);
                Ui.WaitFor(() => shown != null);
                timer.Stop();
                Assert.IsType<WebException>(shown);
                program.TrayIcon.Dispose();
            }
            finally
            {
                // FtpAddress is static, so it is restored even when an assertion throws.
                SettingsRequest.FtpAddress = address;
            }
        }

        [Fact]
        public void EmailShareOpensAMailWithTheLink()
        {
            // The stub browser must be in place before the intent hands the mailto address to
            // xdg-open.
            string opened = Ui.Browser();
            Program program = new Program();

            new EmailShareIntent().Run(Ui.Filled(Color.Red), program);
            Ui.WaitFor(() => File.ReadAllText(opened).StartsWith("mailto:"));

            // The mail body must be the escaped address that the upload put on the clipboard.
            Assert.Equal("mailto:?body=" + Uri.EscapeDataString(Clipboard.GetText()), File.ReadAllText(opened).Trim());
            program.TrayIcon.Dispose();
        }

        [Fact]
        public void HistoryItemViewOpensItsAddressAndCopyCopiesIt()
        {
            string opened = Ui.Browser();
            HistoryMenuItem item = new HistoryMenuItem("a.png", "http://127.0.0.1:8000/a.png");

            // The first submenu entry opens the address in the stub browser, and the second copies
            // it.
            item.MenuItems[0].PerformClick();
            Ui.WaitFor(() => File.ReadAllText(opened).Length > 0);
            item.MenuItems[1].PerformClick();

            Assert.Equal("http://127.0.0.1:8000/a.png", File.ReadAllText(opened).Trim());
            Assert.Equal("http://127.0.0.1:8000/a.png", Clipboard.GetText());
        }

        [Fact]
        public void FileDroppedOnTheDropZoneIsUploadedUnderItsOwnName()
        {
            Program program = new Program();
            string name = "dropped-" + Guid.NewGuid().ToString("N") + ".txt";
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file, "dropped");
            // Takes the last drop zone, on the assumption that it belongs to the Program just
            // created.
            frmDropZone zone = Application.OpenForms.OfType<frmDropZone>().Last();

            // Raises the drop through reflection with a file-drop payload, the same data a user's
            // drag would carry.
            Ui.Raise(zone, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            Ui.WaitFor(() => InHistory(program, Program.PublicUrl(name)));

            Assert.Equal("dropped", new WebClient().DownloadString(Program.PublicUrl(name)));
            // The zone is still visible after handling the drop.
            Assert.True(zone.Visible);
            program.TrayIcon.Dispose();
        }
    }
}
