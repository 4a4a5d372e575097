/*
 * Clicks a button on the error form and counts the files that appear in the Reports folder. A
 * report server running beside the tests must write those files. Send returns how many new files
 * one click produced.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZallaTra.Tests
{
    /// <summary>
    /// Needs the report stand-in that the README starts, keeping its reports in Reports
    /// </summary>
    public class ErrorTests
    {
        const string Reports = "/tmp/zallatra/reports";

        static int Send(string button)
        {
            int before = Directory.GetFiles(Reports).Length;
            using (frmError form = new frmError(new NotifyIcon()) { Error = new InvalidOperationException("snap <failed>") })
            {
                form.Show();
                ((Button)form.Controls[button]).PerformClick();
            }
            return Directory.GetFiles(Reports).Length - before;
        }

        [Fact]
        public void SendPostsTheErrorToTheReportServer()
        {
            Assert.Equal(1, Send("btnSend"));

            string report = File.ReadAllText(Directory.GetFiles(Reports).OrderBy(File.GetLastWriteTime).Last());
            // The report must start with the exception's type and message, with the message's
            // angle brackets written as HTML entities.
            Assert.StartsWith("System.InvalidOperationException: snap &lt;failed&gt;", report);
        }

        [Fact]
        public void DontSendPostsNothing()
        {
            Assert.Equal(0, Send("btnDontSend"));
        }
    }
}
