/*
 * Shows an image in a scroll panel, lets the user draw shapes over it with a set of tools, and
 * ends with a chosen action. Mouse events from the panel's inner box go to the tool picked by
 * ToolIndex, which works on this form and its GraphicsList; each repaint draws that list over the
 * image. The colour and width buttons replace the static currentPen shared by all instances and
 * restyle the selected shapes. Each action button stores an Intent and sets DialogResult to OK,
 * which closes the form when it was shown with ShowDialog. The caller then reads ChosenIntent and
 * FinalImage, which burns the shapes into the image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

/// The main hub
namespace ZallaTra
{
    /// <summary>
    /// Editor window in which a snap is annotated and an action for it is chosen
    /// </summary>
    public class frmHUB : Form
    {
        /// <summary>
        /// Builds the scroll panel around the given image and hooks its inner box's mouse and paint
        /// events to this form, so tools get positions in the inner box's coordinates. The tools
        /// array is filled at the slot each ToolNum value names, and the pointer tool is active at
        /// start.
        /// </summary>
        public frmHUB(Image image)
        {
            InitializeComponent();

            m_panel = new ScrollPanel();
            m_panel.Dock = DockStyle.Fill;
            m_panel.PanelImage = image;
            m_panel.InternalBox.MouseDown += new MouseEventHandler(InternalBox_MouseDown);
            m_panel.InternalBox.Paint += new PaintEventHandler(InternalBox_Paint);
            m_panel.InternalBox.MouseUp += new MouseEventHandler(InternalBox_MouseUp);
            m_panel.InternalBox.MouseMove += new MouseEventHandler(InternalBox_MouseMove);
            panelFill.Controls.Add(m_panel);
            // Shows the image size until the first mouse move replaces it with the size and the
            // cursor position.
            StatusLabel.Text = image.Size.ToString();
            chosenIntent = null;

            tools[(int)ToolNum.POINTER] = new PointerTool();
            tools[(int)ToolNum.RECT] = new RectangleTool();
            tools[(int)ToolNum.ARROW] = new ArrowTool();
            tools[(int)ToolNum.TEXT] = new TextTool();
            tools[(int)ToolNum.PENCIL] = new PenTool();
            tools[(int)ToolNum.CROP] = new CropTool();

            ToolIndex = ToolNum.POINTER;

            graphicsList = new GraphicsList();
            // currentPen is static, so this resets the colour to red for every open editor while
            // keeping whatever width was last chosen.
            currentPen.Color = Color.Red;
        }

        /// <summary>
        /// Performs the crop operation of the editor
        /// </summary>
        public void Crop()
        {
            // Index 0 is taken as the crop shape: the cast below expects the first entry of the
            // list to be a DrawCrop.
            DrawObject obj = graphicsList[0];

            if (obj != null)
            {
                Rectangle r = ((DrawCrop)obj).Rectangle;

                // The image is cut before the shapes are adjusted. Every shape is then given the
                // crop origin, so each stays on what it marked. For example, a crop at (100, 50)
                // hands FixForCrop the values 100 and 50.
                m_panel.CropImage(r.X, r.Y, r.Width, r.Height);

                // The crop shape itself is skipped, since it is removed below rather than moved.
                for (int i = 0; i < graphicsList.Count; i++)
                {
                    DrawObject dobj = graphicsList[i];
                    if (dobj.GetType() != typeof(DrawCrop))
                        dobj.FixForCrop(r.X, r.Y);
                }
            }

            // The entry at index 0 is deleted whether or not it was null, then Refresh repaints
            // the cropped image with the shifted shapes.
            graphicsList.DeleteAtIndex(0);
            Refresh();
        }


        #region private

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHUB));
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.ToolHubStrip = new System.Windows.Forms.ToolStrip();
            this.tabBtnWidth = new System.Windows.Forms.ToolStripButton();
            this.tabBtnHand = new System.Windows.Forms.ToolStripButton();
            this.tabBtnPencil = new System.Windows.Forms.ToolStripButton();
            this.tabBtnRect = new System.Windows.Forms.ToolStripButton();
            this.tabBtnArrow = new System.Windows.Forms.ToolStripButton();
            this.tabBtnText = new System.Windows.Forms.ToolStripButton();
            this.tabBtnCrop = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panelFill = new System.Windows.Forms.Panel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFocusDummy = new System.Windows.Forms.Label();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tabBtnColor = new ZallaTra.ColorPickerToolStripButton();
            this.MainHubStrip = new ZallaTra.SSToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.tabButtonClipboard = new System.Windows.Forms.ToolStripButton();
            this.tabBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tabBtnEmail = new System.Windows.Forms.ToolStripButton();
            this.tabBtnFacebook = new System.Windows.Forms.ToolStripButton();
            this.tabBtnTwitter = new System.Windows.Forms.ToolStripButton();
            this.tabBtnReddit = new System.Windows.Forms.ToolStripButton();
            this.tabBtnUpload = new System.Windows.Forms.ToolStripButton();
            this.StatusStrip.SuspendLayout();
            this.ToolHubStrip.SuspendLayout();
            this.MainHubStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            resources.ApplyResources(this.StatusStrip, "StatusStrip");
            this.StatusStrip.Name = "StatusStrip";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // ToolHubStrip
            // 
            this.ToolHubStrip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ToolHubStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolHubStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tabBtnColor,
            this.tabBtnWidth,
            this.tabBtnHand,
            this.tabBtnPencil,
            this.tabBtnRect,
            this.tabBtnArrow,
            this.tabBtnText,
            this.tabBtnCrop,
            this.toolStripLabel1});
            resources.ApplyResources(this.ToolHubStrip, "ToolHubStrip");
            this.ToolHubStrip.Name = "ToolHubStrip";
            this.ToolHubStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tabBtnWidth
            // 
            resources.ApplyResources(this.tabBtnWidth, "tabBtnWidth");
            this.tabBtnWidth.Image = global::ZallaTra.Properties.Resources.tabBtnWidth_Image;
            this.tabBtnWidth.Name = "tabBtnWidth";
            this.tabBtnWidth.Click += new System.EventHandler(this.tabBtnWidth_Click);
            // 
            // tabBtnHand
            // 
            resources.ApplyResources(this.tabBtnHand, "tabBtnHand");
            this.tabBtnHand.Image = global::ZallaTra.Properties.Resources.tabBtnHand_Image;
            this.tabBtnHand.Name = "tabBtnHand";
            this.tabBtnHand.Click += new System.EventHandler(this.tabBtnHand_Click);
            // 
            // tabBtnPencil
            // 
            resources.ApplyResources(this.tabBtnPencil, "tabBtnPencil");
            this.tabBtnPencil.Image = global::ZallaTra.Properties.Resources.tabBtnPencil_Image;
            this.tabBtnPencil.Name = "tabBtnPencil";
            this.tabBtnPencil.Click += new System.EventHandler(this.tabBtnPencil_Click);
            // 
            // tabBtnRect
            // 
            resources.ApplyResources(this.tabBtnRect, "tabBtnRect");
            this.tabBtnRect.Image = global::ZallaTra.Properties.Resources.tabBtnRect_Image;
            this.tabBtnRect.Name = "tabBtnRect";
            this.tabBtnRect.Click += new System.EventHandler(this.tabBtnRect_Click);
            // 
            // tabBtnArrow
            // 
            resources.ApplyResources(this.tabBtnArrow, "tabBtnArrow");
            this.tabBtnArrow.Image = global::ZallaTra.Properties.Resources.tabBtnArrow_Image;
            this.tabBtnArrow.Name = "tabBtnArrow";
            this.tabBtnArrow.Click += new System.EventHandler(this.tabBtnArrow_Click);
            // 
            // tabBtnText
            // 
            resources.ApplyResources(this.tabBtnText, "tabBtnText");
            this.tabBtnText.Image = global::ZallaTra.Properties.Resources.tabBtnText_Image;
            this.tabBtnText.Name = "tabBtnText";
            this.tabBtnText.Click += new System.EventHandler(this.tabBtnText_Click);
            // 
            // tabBtnCrop
            // 
            resources.ApplyResources(this.tabBtnCrop, "tabBtnCrop");
            this.tabBtnCrop.Image = global::ZallaTra.Properties.Resources.tabBtnCrop_Image;
            this.tabBtnCrop.Name = "tabBtnCrop";
            this.tabBtnCrop.Click += new System.EventHandler(this.tabBtnCrop_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Image = global::ZallaTra.Properties.Resources.editor_logo;
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // panelFill
            // 
            resources.ApplyResources(this.panelFill, "panelFill");
            this.panelFill.Name = "panelFill";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // lblFocusDummy
            // 
            resources.ApplyResources(this.lblFocusDummy, "lblFocusDummy");
            this.lblFocusDummy.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusDummy.Name = "lblFocusDummy";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // tabBtnColor
            // 
            resources.ApplyResources(this.tabBtnColor, "tabBtnColor");
            this.tabBtnColor.Image = global::ZallaTra.Properties.Resources.tabBtnColor_Image;
            this.tabBtnColor.Name = "tabBtnColor";
            this.tabBtnColor.Click += new System.EventHandler(this.tabBtnColor_Click);
            // 
            // MainHubStrip
            // 
            this.MainHubStrip.AlwaysDrawStroke = false;
            resources.ApplyResources(this.MainHubStrip, "MainHubStrip");
            this.MainHubStrip.BackColor = System.Drawing.Color.White;
            this.MainHubStrip.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(234)))), ((int)(((byte)(244)))));
            this.MainHubStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainHubStrip.ImageScalingSize = new System.Drawing.Size(64, 64);
            this.MainHubStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.tabButtonClipboard,
            this.tabBtnSave,
            this.tabBtnEmail,
            this.tabBtnFacebook,
            this.tabBtnTwitter,
            this.tabBtnReddit,
            this.tabBtnUpload});
            this.MainHubStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.MainHubStrip.Name = "MainHubStrip";
            this.MainHubStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MainHubStrip.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(195)))), ((int)(((byte)(228)))));
            // 
            // toolStripButton4
            // 
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ZallaTra.Properties.Resources.Space;
            this.toolStripButton4.Name = "toolStripButton4";
            // 
            // tabButtonClipboard
            // 
            resources.ApplyResources(this.tabButtonClipboard, "tabButtonClipboard");
            this.tabButtonClipboard.Name = "tabButtonClipboard";
            this.tabButtonClipboard.Click += new System.EventHandler(this.tabButtonClipboard_Click);
            // 
            // tabBtnSave
            // 
            resources.ApplyResources(this.tabBtnSave, "tabBtnSave");
            this.tabBtnSave.Name = "tabBtnSave";
            this.tabBtnSave.Click += new System.EventHandler(this.tabBtnSave_Click);
            // 
            // tabBtnEmail
            // 
            resources.ApplyResources(this.tabBtnEmail, "tabBtnEmail");
            this.tabBtnEmail.Name = "tabBtnEmail";
            this.tabBtnEmail.Click += new System.EventHandler(this.tabBtnEmail_Click);
            // 
            // tabBtnFacebook
            // 
            resources.ApplyResources(this.tabBtnFacebook, "tabBtnFacebook");
            this.tabBtnFacebook.Name = "tabBtnFacebook";
            this.tabBtnFacebook.Click += new System.EventHandler(this.tabBtnFacebook_Click);
            // 
            // tabBtnTwitter
            // 
            resources.ApplyResources(this.tabBtnTwitter, "tabBtnTwitter");
            this.tabBtnTwitter.Name = "tabBtnTwitter";
            this.tabBtnTwitter.Click += new System.EventHandler(this.tabBtnTwitter_Click);
            // 
            // tabBtnReddit
            // 
            resources.ApplyResources(this.tabBtnReddit, "tabBtnReddit");
            this.tabBtnReddit.Name = "tabBtnReddit";
            this.tabBtnReddit.Click += new System.EventHandler(this.tabBtnReddit_Click);
            // 
            // tabBtnUpload
            // 
            resources.ApplyResources(this.tabBtnUpload, "tabBtnUpload");
            this.tabBtnUpload.Name = "tabBtnUpload";
            this.tabBtnUpload.Click += new System.EventHandler(this.tabBtnUpload_Click);
            // 
            // frmHUB
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.ToolHubStrip);
            this.Controls.Add(this.MainHubStrip);
            this.Controls.Add(this.lblFocusDummy);
            this.Controls.Add(this.StatusStrip);
            this.Name = "frmHUB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHUB_FormClosing);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ToolHubStrip.ResumeLayout(false);
            this.ToolHubStrip.PerformLayout();
            this.MainHubStrip.ResumeLayout(false);
            this.MainHubStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Releases the designer's component container before the base form does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens a colour picker; on OK the shared pen is replaced by one in the new colour at the
        /// old width, and every selected shape takes the colour too. Cancel changes nothing.
        /// </summary>
        private void tabBtnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dc = new ColorDialog();

            if (dc.ShowDialog() == DialogResult.OK)
            {
                currentPen = new Pen(new SolidBrush(dc.Color), currentPen.Width);

                foreach (DrawObject d in GraphicsList.GetSelected())
                    d.Color = dc.Color;

                Refresh();
            }
        }

        #region generate Tools
        
        /// <summary>
        /// Each tool button only switches ToolIndex; the next mouse events go to the matching entry
        /// of tools.
        /// </summary>
        private void tabBtnHand_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.POINTER;
        }

        private void tabBtnPencil_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.PENCIL;
        }

        private void tabBtnRect_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.RECT;
        }

        private void tabBtnArrow_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.ARROW;
        }

        private void tabBtnText_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.TEXT;
        }

        private void tabBtnCrop_Click(object sender, EventArgs e)
        {
            ToolIndex = ToolNum.CROP;
        }

        #endregion
        /// <summary>
        /// The width dialog is seeded with the current width truncated to an int, so a width of
        /// 10.7 shows as 10. On OK the pen is rebuilt at the new width with the same colour, and
        /// selected shapes take the new width.
        /// </summary>
        private void tabBtnWidth_Click(object sender, EventArgs e)
        {
            using (frmWidthSelect wselect = new frmWidthSelect((int)currentPen.Width))
            {
                if (wselect.ShowDialog() == DialogResult.OK)
                {
                    currentPen = new Pen(new SolidBrush(currentPen.Color), wselect.PenWidth);

                    foreach (DrawObject d in GraphicsList.GetSelected())
                        d.PenWidth = wselect.PenWidth;

                    Refresh();
                }
            }
        }

        #region Picker List Action Buttons
        
        /// <summary>
        /// Saves Image to Clipboard
        /// </summary>
        private void tabButtonClipboard_Click(object sender, EventArgs e)
        {
             // Each action button follows the same two steps: store the Intent, then set
             // DialogResult to OK so the caller can act on ChosenIntent once the form closes.
             chosenIntent = new ClipboardIntent();
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Saves image to file
        /// </summary>
        private void tabBtnSave_Click(object sender, EventArgs e)
        {
            chosenIntent = new SaveIntent();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Starts email client
        /// </summary>
        private void tabBtnEmail_Click(object sender, EventArgs e)
        {
            // Goes through the ChosenIntent property, which sets the same field the other buttons
            // set directly.
            ChosenIntent = new EmailShareIntent();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shares image on Facebook
        /// </summary>
        private void tabBtnFacebook_Click(object sender, EventArgs e)
        {
            chosenIntent = new FacebookShareIntent();
            DialogResult = DialogResult.OK;
        }

        #region email/tweet/etc launcher code setup...do the same for your social network of choice to allow easy sharing
        /// <summary>
        /// Shares image on Twitter
        /// </summary>
        private void tabBtnTwitter_Click(object sender, EventArgs e)
        {
            chosenIntent = new TwitterShareIntent();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shares image on Reddit
        /// </summary>
        private void tabBtnReddit_Click(object sender, EventArgs e)
        {
            chosenIntent = new RedditShareIntent();
            DialogResult = DialogResult.OK;
        }

        #region FTP openers
        /// <summary>
        /// For FTP sharing.
        /// </summary>
        private void tabBtnUpload_Click(object sender, EventArgs e)
        {
            chosenIntent = new FTPUploadIntent();
            DialogResult = DialogResult.OK;
        }
        #endregion

        #endregion

        /// <summary>
        /// Only a close started by the user asks for confirmation, and any answer but Yes cancels
        /// it. Closes for other reasons pass without a prompt.
        /// </summary>
        private void frmHUB_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
                if (MessageBox.Show("Do you wish to discard this snap", "ZallaTra", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    e.Cancel = true;
        }

        #endregion





        #region Mousey Things

        /// <summary>
        /// Only left-button presses reach the active tool; presses of other buttons are ignored.
        /// </summary>
        private void InternalBox_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
                tools[(int)ToolIndex].OnMouseDown(this, e);
        }

        private void InternalBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Updates the status bar with the image size and the cursor position on the inner box
            // on every move.
            StatusLabel.Text = String.Format("{0}, {1}", m_panel.PanelImage.Size, e.Location);
            // Moves with no button held are passed on as well, so a tool can react to hovering;
            // drags with other buttons are not passed on.
            if(e.Button == MouseButtons.Left || e.Button == MouseButtons.None)
                tools[(int)ToolIndex].OnMouseMove(this, e);
        }

        private void InternalBox_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
                tools[(int)ToolIndex].OnMouseUp(this, e);
        }

        /// <summary>
        /// Delete removes every selected shape and repaints, but only when at least one shape is
        /// selected. The key is not consumed here: the base handler still runs and its result is
        /// returned.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (keyData == Keys.Delete && graphicsList.SelectionCount > 0)
            {
                GraphicsList.DeleteSelection();

                Refresh();
            }

            return base.ProcessCmdKey(ref msg, keyData); 
        }

        #endregion


        #region Graphics things
        /// <summary>
        /// Shapes are drawn over the image on each repaint of the inner box; nothing is drawn when
        /// the list is null, which the public setter allows.
        /// </summary>
        private void InternalBox_Paint(object sender, PaintEventArgs e)
        {
            if (graphicsList != null)
                graphicsList.Draw(e.Graphics);
        }
        #endregion
        #endregion

        #region public
        /// <summary>
        /// Returns the graphics list, set a new one in here
        /// to change the graphics list
        /// </summary>
        public GraphicsList GraphicsList
        {
            get { return graphicsList; }
            set { graphicsList = value; }
        }

        /// <summary>
        /// Returns the final image (for saving or clipboard)
        /// it has annotations burned into it
        /// </summary>
        public Image FinalImage
        {
            // Selection is cleared first so selection marks are not drawn into the picture. The
            // shapes are then drawn onto the panel's own image, which is changed in place and
            // returned; reading the property again draws the shapes onto it a second time.
            get
            {
                graphicsList.UnselectAll();
                using (Graphics g = Graphics.FromImage(m_panel.PanelImage))
                    graphicsList.Draw(g);

                return m_panel.PanelImage;
            }
        }

        /// <summary>
        /// The action the user chose to perform with the image
        /// </summary>
        public Intent ChosenIntent
        {
            get { return chosenIntent; }
            set { chosenIntent = value; }
        }
        #endregion

        #region Properties
        #region drawing props
        /// <summary>
        /// Tool List
        /// </summary>
        public enum ToolNum : int
        {
            /// <summary>
            /// Each value is an index into tools, so a new tool needs a value here, a larger array
            /// and an entry in the constructor.
            /// </summary>
            POINTER = 0x0,
            RECT = 0x1,
            ARROW = 0x2,
            TEXT = 0x3,
            PENCIL = 0x4,
            CROP = 0x5,
        };
        #endregion
        #endregion
        #region private props

        private ColorPickerToolStripButton tabBtnColor;
        private SSToolStrip MainHubStrip;
        private ToolStripButton tabButtonClipboard;
        private ToolStripButton tabBtnSave;
        private ToolStripButton tabBtnEmail;
        private ToolStripButton tabBtnFacebook;
        private ToolStripButton tabBtnTwitter;
        private ToolStripButton tabBtnReddit;
        private ToolStripButton tabBtnUpload;
        private ToolStripButton toolStripButton4;

        /// <summary>
        /// Set to null by the constructor and stays null until an action button is pressed.
        /// </summary>
        private Intent chosenIntent;
        private IContainer components;
        private GraphicsList graphicsList;
        public Label lblFocusDummy;

        /// <summary>
        /// Holds the image being edited; Crop and FinalImage both work on its PanelImage.
        /// </summary>
        private ScrollPanel m_panel;

        public Panel panelFill;
        private Panel panelLeft;
        private Panel panelTop;
        private ToolStripStatusLabel StatusLabel;
        private StatusStrip StatusStrip;
        private ToolStripButton tabBtnArrow;
        private ToolStripButton tabBtnCrop;
        private ToolStripButton tabBtnHand;
        private ToolStripButton tabBtnPencil;
        private ToolStripButton tabBtnRect;
        private ToolStripButton tabBtnText;
        private ToolStripButton tabBtnWidth;
        /// <summary>
        /// Shared by every editor; starts red at width 10, and the colour and width buttons replace
        /// it rather than change it.
        /// </summary>
        public static Pen currentPen = new Pen(new SolidBrush(Color.Red), 10);
        private ToolStrip ToolHubStrip;
        /// <summary>
        /// Sized to the six ToolNum values and indexed by casting ToolIndex to int.
        /// </summary>
        private Tool[] tools = new Tool[6];
        /// <summary>
        /// Holds the active tool's index into tools; the tool buttons and the constructor set it.
        /// </summary>
        public ToolNum ToolIndex;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripLabel toolStripLabel1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        #endregion
    };
}
