using System;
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

        public static Bitmap Filled(Color color)
        {
            Bitmap image = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }
    }
}
