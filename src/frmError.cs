/*
 * Shows a dialog that reports an exception. The caller sets Error before the form loads. On Load,
 * the report text is built from Error, and for a WebException the server's response body is added.
 * The user can expand the details to a height of 575 or collapse them to 200, copy the text, or
 * cancel. Sending posts the HTML-encoded text as a form field named "error" to
 * SettingsRequest.ErrorReportPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace ZallaTra
{
	public class frmError : Form
	{
		public frmError(NotifyIcon ni)
		{
			InitializeComponent();
			Size = new Size(Width, 200);
			icon = ni;
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			var text = HttpUtility.HtmlEncode(errorBody);
			var dictionary = new Dictionary<string, string> { { "error", text } };
			var postFormBuilder = new PostFormBuilder();
			postFormBuilder.AddFields(dictionary);
			postFormBuilder.End();
			// UploadData blocks until the post finishes. If it throws, neither the balloon nor the
			// OK result is reached.
			new WebClient { Headers = { { HttpRequestHeader.ContentType, postFormBuilder.ContentType } } }.UploadData(SettingsRequest.ErrorReportPath, postFormBuilder.GetBytes());
			icon.ShowBalloonTip(1000, "Success", "The error has been reported and will be investigated by our developers", ToolTipIcon.Info);
			// When the dialog is shown modally, setting DialogResult closes it.
			DialogResult = DialogResult.OK;
		}

		private void btnDontSend_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btnHide_Click(object sender, EventArgs e)
		{
			Size = new Size(Width, 200);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void frmError_Load(object sender, EventArgs e)
		{
			GetErrorBody();
		}

		private string GetErrorBody()
		{
			if (Error != null)
			{
				errorBody = Error.ToString();
				// The exact-type check means exceptions derived from WebException get no response
				// body added.
				if (Error.GetType() == typeof(WebException))
				{
					try
					{
						// Any failure here, including a null Response, is caught, and a note is
						// added in place of the response body.
						using (WebResponse response = ((WebException)Error).Response)
						using (StreamReader reader = new StreamReader(response.GetResponseStream()))
							errorBody = errorBody + "\n\n" + reader.ReadToEnd();
					}
					catch
					{
						errorBody += "\n\nCould not append webexception data";
					}
				}
			}
			else
			{
				errorBody = "Error was null. This should not happen, restart the app.";
			}
			return errorBody;
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(frmError));
			btnSend = new Button();
			lblMainText = new Label();
			lblSubText = new Label();
			lblCopyError = new LinkLabel();
			llErrorDetails = new LinkLabel();
			rtbErrorDetails = new RichTextBox();
			btnHide = new Button();
			btnDontSend = new Button();
			SuspendLayout();
			btnSend.ForeColor = Color.Black;
			resources.ApplyResources(btnSend, "btnSend");
			btnSend.Name = "btnSend";
			btnSend.UseVisualStyleBackColor = true;
			btnSend.Click += btnSend_Click;
			resources.ApplyResources(lblMainText, "lblMainText");
			lblMainText.Name = "lblMainText";
			resources.ApplyResources(lblSubText, "lblSubText");
			lblSubText.Name = "lblSubText";
			resources.ApplyResources(lblCopyError, "lblCopyError");
			lblCopyError.Name = "lblCopyError";
			lblCopyError.TabStop = true;
			lblCopyError.LinkClicked += lblCopyError_LinkClicked;
			resources.ApplyResources(llErrorDetails, "llErrorDetails");
			llErrorDetails.Name = "llErrorDetails";
			llErrorDetails.TabStop = true;
			llErrorDetails.LinkClicked += llErrorDetails_LinkClicked;
			resources.ApplyResources(rtbErrorDetails, "rtbErrorDetails");
			rtbErrorDetails.Name = "rtbErrorDetails";
			btnHide.ForeColor = Color.Black;
			resources.ApplyResources(btnHide, "btnHide");
			btnHide.Name = "btnHide";
			btnHide.UseVisualStyleBackColor = true;
			btnHide.Click += btnHide_Click;
			resources.ApplyResources(btnDontSend, "btnDontSend");
			btnDontSend.Name = "btnDontSend";
			btnDontSend.UseVisualStyleBackColor = true;
			btnDontSend.Click += btnDontSend_Click;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnDontSend);
			Controls.Add(btnHide);
			Controls.Add(rtbErrorDetails);
			Controls.Add(llErrorDetails);
			Controls.Add(lblCopyError);
			Controls.Add(lblSubText);
			Controls.Add(lblMainText);
			Controls.Add(btnSend);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "frmError";
			Load += frmError_Load;
			ResumeLayout(false);
			PerformLayout();
		}

		private void lblCopyError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Helpers.CopyToClipboard(errorBody);
		}

		/// <summary>
		/// The text box is filled only when the details are expanded.
		/// </summary>
		private void llErrorDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Size = new Size(Width, 575);
			rtbErrorDetails.Text = errorBody;
		}

		private Button btnDontSend;

		private Button btnHide;

		private Button btnSend;

		private IContainer components;

		/// <summary>
		/// Stays empty until Load builds it, so copying before Load yields an empty string.
		/// </summary>
		private string errorBody = string.Empty;

		public Exception Error;

		private NotifyIcon icon;

		private LinkLabel lblCopyError;

		private Label lblMainText;

		private Label lblSubText;

		private LinkLabel llErrorDetails;

		private RichTextBox rtbErrorDetails;
	}
}
