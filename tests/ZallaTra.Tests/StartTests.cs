using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZallaTra.Tests
{
    public class StartTests
    {
        [Fact]
        public void SnapOpensTheEditorOnTheScreenAndRunsTheChosenAction()
        {
            Program program = new Program();
            Size editing = Size.Empty;
            Clipboard.SetText("none");
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Closed after the tick, so that the timer ticks again while the hub closes.
                    if (form is frmHUB && ((frmHUB)form).ChosenIntent == null)
                    {
                        editing = ((frmHUB)form).FinalImage.Size;
                        ((frmHUB)form).ChosenIntent = new ClipboardIntent();
                        form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.OK; });
                    }
                    // Under Mono the hub asks whether to discard the snap when it closes.
                    else if (form.Text == "ZallaTra")
                        form.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            program.Snap();
            timer.Stop();

            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, editing);
            // Mono's clipboard offers the image to other programs as an X pixmap, and gives no
            // image back to this one.
            Assert.True(Clipboard.ContainsImage());
            program.TrayIcon.Dispose();
        }

        [Fact]
        public void TickingTheNagBoxKeepsItAway()
        {
            using (frmNag nag = new frmNag())
            {
                nag.Show();
                ((CheckBox)nag.Controls["cbDontNag"]).Checked = true;
                nag.Close();
            }
            Assert.False(AppSettings.AllowedToNag);
            AppSettings.AllowedToNag = true;
        }
    }
}
