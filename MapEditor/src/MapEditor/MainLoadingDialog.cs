/*
 * A borderless, half-transparent, topmost splash form showing a logo, an animated loading label
 * and a read-only log box. LoadingDialogRunner fills the box with SetText when it creates the
 * form, then adds text through AppendText, which keeps the view at the newest line. A timer adds
 * one dot to the label every 250 ms. Clicking the logo switches between the full form and a
 * logo-only strip, and the form is re-placed each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MapEditor
{
    public class MainLoadingDialog : Form
    {
        private PictureBox pictureBoxLogo;
        private Timer timerUpdate;
        private Label labelLoadingText;
        private TextBox textBoxProgress;
        private IContainer components;
        /// <summary>
        /// Step in the four-state dot cycle; the first tick moves it from 0 to 1.
        /// </summary>
        private int m_iTextIndex;
        /// <summary>
        /// True while the log box is shown at full height; it starts true to match the 533-pixel
        /// designer size.
        /// </summary>
        private bool m_bDetailedView;

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        public MainLoadingDialog()
        {
            this.m_iTextIndex = 0;
            this.m_bDetailedView = true;
            this.InitializeComponent();
            this.SetPositionToLowerMiddleOfScreen();
        }

        public void SetText(string pText)
        {
            this.textBoxProgress.Text = pText;
        }

        public void AppendText(string pText)
        {
            this.textBoxProgress.AppendText(pText);
            this.ScrollTextBoxToBottom();
        }

        public void ScrollTextBoxToBottom()
        {
            IntPtr hTextBox = this.textBoxProgress.Handle;
            // Sends the box's native handle a scroll request so the newest appended line stays in
            // view.
            SendMessage(hTextBox, 277u, (IntPtr)7, IntPtr.Zero);
        }

        public void ClearText()
        {
            this.textBoxProgress.Text = "";
        }

        public void SetPositionToLowerMiddleOfScreen()
        {
            int iScreenWidth = GetSystemMetrics(0);
            int iScreenHeight = GetSystemMetrics(1);
            // On a 1920x1080 screen with the 600x533 form: left is (1920-600)/2 = 660 and top is
            // 1080-533-100 = 447, so the bottom edge sits 100 pixels above the screen bottom.
            int iLeft = (iScreenWidth - base.Width) / 2;
            int iTop = iScreenHeight - base.Height - 100;
            this.SetDesktopLocation(iLeft, iTop);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainLoadingDialog));
            this.pictureBoxLogo = new PictureBox();
            this.timerUpdate = new Timer(this.components);
            this.labelLoadingText = new Label();
            this.textBoxProgress = new TextBox();
            ((ISupportInitialize)this.pictureBoxLogo).BeginInit();
            base.SuspendLayout();
            this.pictureBoxLogo.BackColor = Color.Black;
            this.pictureBoxLogo.Image = (Image)resources.GetObject("pictureBoxLogo.Image");
            this.pictureBoxLogo.Location = new Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(600, 172);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new EventHandler(this.OnPictureBoxClicked);
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 250;
            this.timerUpdate.Tick += new EventHandler(this.OnUpdateTimerTick);
            this.labelLoadingText.AutoSize = true;
            this.labelLoadingText.BackColor = Color.Black;
            this.labelLoadingText.ForeColor = Color.LightCyan;
            this.labelLoadingText.Location = new Point(26, 152);
            this.labelLoadingText.Name = "labelLoadingText";
            this.labelLoadingText.Size = new Size(54, 13);
            this.labelLoadingText.TabIndex = 1;
            this.labelLoadingText.Text = "Loading...";
            this.textBoxProgress.BackColor = Color.Black;
            this.textBoxProgress.BorderStyle = BorderStyle.None;
            this.textBoxProgress.Cursor = Cursors.Arrow;
            this.textBoxProgress.ForeColor = Color.LightCyan;
            this.textBoxProgress.Location = new Point(29, 173);
            this.textBoxProgress.Multiline = true;
            this.textBoxProgress.Name = "textBoxProgress";
            this.textBoxProgress.ReadOnly = true;
            this.textBoxProgress.Size = new Size(539, 358);
            this.textBoxProgress.TabIndex = 2;
            this.textBoxProgress.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.Black;
            this.ClientSize = new Size(600, 533);
            base.ControlBox = false;
            base.Controls.Add(this.textBoxProgress);
            base.Controls.Add(this.labelLoadingText);
            base.Controls.Add(this.pictureBoxLogo);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "MainLoadingDialog";
            this.Opacity = 0.5;
            base.StartPosition = FormStartPosition.Manual;
            base.TopMost = true;
            ((ISupportInitialize)this.pictureBoxLogo).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void OnUpdateTimerTick(object sender, EventArgs e)
        {
            // From 3 the index wraps to 0, so the label goes back to "Loading" with no dots.
            int iTextIndex = (this.m_iTextIndex + 1) % 4;
            this.m_iTextIndex = iTextIndex;
            switch (iTextIndex)
            {
                case 0:
                    this.labelLoadingText.Text = "Loading";
                    break;
                case 1:
                    this.labelLoadingText.Text = "Loading.";
                    break;
                case 2:
                    this.labelLoadingText.Text = "Loading..";
                    break;
                case 3:
                    this.labelLoadingText.Text = "Loading...";
                    break;
            }
        }

        private void OnPictureBoxClicked(object sender, EventArgs e)
        {
            if (this.m_bDetailedView)
            {
                // 172 is the logo's height, so only the picture stays visible.
                base.Height = 172;
                this.m_bDetailedView = false;
            }
            else
            {
                base.Height = 533;
                this.m_bDetailedView = true;
            }
            // The height has changed, so the top is recomputed to keep the same bottom margin.
            this.SetPositionToLowerMiddleOfScreen();
        }
    }
}
