using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZallaTra.Tests
{
    /// <summary>
    /// Runs the message loop until a condition holds, and raises the events that a user's
    /// mouse and drops raise
    /// </summary>
    static class Ui
    {
        public static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Points $BROWSER, where xdg-open hands addresses, at a script that writes them to the
        /// file returned
        /// </summary>
        public static string Browser()
        {
            string opened = Path.GetTempFileName();
            File.WriteAllText(opened + ".sh", "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + opened + ".sh").WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", opened + ".sh");
            return opened;
        }

        public static Bitmap Filled(Color color)
        {
            Bitmap image = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }
    }
}
