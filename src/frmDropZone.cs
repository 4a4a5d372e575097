/*
 * Shows a small borderless, top-most, semi-transparent window near the bottom-right corner of the
 * primary screen's working area, where the user can drag a file. When a drag enters, it shows a
 * tooltip and accepts text or file data. Dropping files hides the window and raises OnFileDropped
 * with the first path. A 5-second timer calls Init again and again, so the window keeps returning
 * to its corner until CleanUp stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaTra
{
	public class frmDropZone : Form
	{
		public event FileDropped OnFileDropped;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			tmrWatchMove = new Timer(components);
			tooltipDummy = new Label();
			Tips = new ToolTip(components);
			lblCountDown = new Label();
			SuspendLayout();
			tmrWatchMove.Interval = 5000;
			tmrWatchMove.Tick += tmrWatchMove_Tick;
			tooltipDummy.AutoSize = true;
			tooltipDummy.Location = new Point(116, 110);
			tooltipDummy.Name = "tooltipDummy";
			tooltipDummy.Size = new Size(0, 13);
			tooltipDummy.TabIndex = 0;
			Tips.SetToolTip(tooltipDummy, "Upload with ZallaTra");
			lblCountDown.AutoSize = true;
			lblCountDown.Font = new Font("Tahoma", 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCountDown.ForeColor = SystemColors.Highlight;
			lblCountDown.Location = new Point(12, 50);
			lblCountDown.Name = "lblCountDown";
			lblCountDown.Size = new Size(227, 24);
			lblCountDown.TabIndex = 1;
			lblCountDown.Text = "Drag Image File Here";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			ClientSize = new Size(250, 125);
			Controls.Add(lblCountDown);
			Controls.Add(tooltipDummy);
			FormBorderStyle = FormBorderStyle.None;
			Name = "frmDropZone";
			Opacity = 0.45;
			Text = "frmDopZone";
			TopMost = true;
			Load += frmDropZone_Load;
			ResumeLayout(false);
			PerformLayout();
		}

		public frmDropZone(NotifyIcon icon)
		{
			InitializeComponent();
			this.icon = icon;
			Visible = false;
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
			FormBorderStyle = FormBorderStyle.None;
			Text = "";
			ShowInTaskbar = false;
			AllowDrop = true;
			DragDrop += frmDropZone_DragDrop;
			DragEnter += frmDropZone_DragEnter;
			DragLeave += frmDropZone_DragLeave;
			// The timer runs from construction onward. Each 5000 ms tick calls Init, which moves
			// the window back to its corner.
			tmrWatchMove.Enabled = true;
			SendToBack();
			Init();
		}

		/// <summary>
		/// CleanUp only stops the timer; it does not dispose the form.
		/// </summary>
		public void CleanUp()
		{
			tmrWatchMove.Enabled = false;
		}

		private void hook_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void hook_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void AcceptDrag()
		{
			Opacity = 0.3;
		}

		private void DontAcceptDrag()
		{
			Opacity = 0.0;
		}

		private void hook_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void frmDropZone_DragEnter(object sender, DragEventArgs e)
		{
			// The hidden zero-width label is moved to (5, 5) so the tooltip appears near the
			// window's top-left corner.
			tooltipDummy.Location = new Point(5, 5);
			Tips.Show("Upload with ZallaTra", tooltipDummy);
			Visible = true;
			// Text and file data both get the Link effect. Any other data gets None, which blocks
			// the drop.
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Link;
				return;
			}
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Link;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		private void frmDropZone_DragLeave(object sender, EventArgs e)
		{
			Tips.Hide(tooltipDummy);
		}

		private void frmDropZone_DragDrop(object sender, DragEventArgs e)
		{
			// Drops that carry no file list are ignored, and the window stays as it is.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				Tips.Hide(tooltipDummy);
				Visible = false;
				if (OnFileDropped != null)
				{
					// When several files are dropped, only the first path is passed on.
					OnFileDropped(((string[])e.Data.GetData(DataFormats.FileDrop, false))[0]);
				}
			}
		}

		private void frmDropZone_Load(object sender, EventArgs e)
		{
			Init();
		}

		private void Init()
		{
			Size = new Size(250, 125);
			// With a 1920x1040 working area at (0, 0), the 250x125 window is placed at (1660, 905).
			Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - Width - 10, Screen.PrimaryScreen.WorkingArea.Bottom - Height - 10);
		}

		private void tmrWatchMove_Tick(object sender, EventArgs e)
		{
			Init();
		}

		private IContainer components;

		private Label lblCountDown;

		private NotifyIcon icon;

		private Label tooltipDummy;

		private ToolTip Tips;

		private Timer tmrWatchMove;

		/// <summary>
		/// Handlers receive one full file path per drop.
		/// </summary>
		public delegate void FileDropped(string fileName);
	}
}
