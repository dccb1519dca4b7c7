/*
 * Dialog that starts a map upload once it is first displayed and hands its label and progress bar
 * to the upload code, which gets the whole dialog. Close is also the form's cancel button.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// Shows how far a map upload has got: the upload's progress callback fills in the bar and the
    /// label (StrongholdEngine.Module1.UploadProgressCallback).
    /// </summary>
    public class UploadMapDialog : Form
    {
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Button buttonClose;

        public UploadMapDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accessors give code holding the dialog its otherwise private controls.
        /// </summary>
        public Label GetLabel()
        {
            return labelProgress;
        }

        public ProgressBar GetProgressBar()
        {
            return progressBarUpload;
        }

        /// <summary>
        /// Uploads the map's saved file once the dialog is up; the transfer's progress callback
        /// repaints the dialog as it goes. A failed upload is told in the label.
        /// </summary>
        private void OnDialogShown(object sender, EventArgs e)
        {
            try
            {
                StrongholdEngine.Module1.UploadMap(this, MainForm.Instance().MapPath);
            }
            catch (Exception ex)
            {
                // Catching here keeps the error from escaping the Shown handler; the dialog stays
                // open, showing the message.
                labelProgress.Text = ex.Message;
            }
        }

        /// <summary>
        /// Shown is wired here, so the upload starts only after the form first appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(12, 12);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(300, 13);
            this.labelProgress.TabIndex = 0;
            this.labelProgress.Text = "Uploading map";
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(12, 32);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(300, 23);
            this.progressBarUpload.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(237, 64);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // UploadMapDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(324, 99);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBarUpload);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadMapDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Map";
            this.Shown += new System.EventHandler(this.OnDialogShown);
            this.ResumeLayout(false);
        }
    }
}
