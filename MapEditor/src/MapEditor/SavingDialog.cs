/*
 * Shows a topmost save log with a progress caption, keeping at most one dialog registered in
 * s_pActiveDialog: constructing one closes the previous one on its own thread, and closing clears
 * the slot only if it still holds that dialog. SetState picks the caption and whether OK is
 * enabled; each timer tick rebuilds the label from that caption plus a cycling run of dots, and
 * AppendText adds coloured text at the end of the log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.ExceptionServices;

using EditorBase;

namespace MapEditor
{
	public class SavingDialog : System.Windows.Forms.Form
	{
		public enum EState
		{
			SAVING,
			PREPARING_REPORT,
			FINISHED
		}

		public enum ETextContext
		{
			GOOD,
			BAD,
			NEUTRAL
		}
		
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.Timer timerUpdate;
		private System.ComponentModel.IContainer components;
		
		static private SavingDialog	    s_pActiveDialog = null;
		private EState					m_eState;

		private int						m_iTextIndex;
		private string					m_pBaseProgressText;
		private bool					m_bAppendDotsToProgressText;

		public SavingDialog()
		{
			m_eState						= EState.SAVING;

			m_iTextIndex					= 0;
			m_bAppendDotsToProgressText		= true;

			bool isDone = false;
			try
			{
                InitializeComponent();
            
				// Only one dialog instance is allowed.
				if (s_pActiveDialog != null)
				{
					// Close previous dialog.
					s_pActiveDialog.Invoke(new MethodInvoker(s_pActiveDialog.Close));
				}

				// Make this dialog active.
				s_pActiveDialog = this;
				isDone = true;
			}
			finally
			{
				if (!isDone)
				{
					this.Dispose();
				}
			}
		}

		public void SetState(EState eState)
		{
			m_eState			= eState;

            switch(eState) 
            { 
            case EState.SAVING:
				m_pBaseProgressText				= "Saving in Progress";
				m_bAppendDotsToProgressText		= true;
                break;
            case EState.PREPARING_REPORT:
				m_pBaseProgressText				= "Preparing Report";
				m_bAppendDotsToProgressText		= true;
                break;
            case EState.FINISHED:
				m_pBaseProgressText				= "Save Finished";
				m_bAppendDotsToProgressText		= false;
                break;
            default:
                break;
            }

			// The form has no control box, so OK is the only way to close it, and only once the
			// state is FINISHED.
			buttonOK.Enabled = (eState == EState.FINISHED);
		}

		public void AppendText(string pText, ETextContext eContext)
		{
			if (pText != null)
			{
				// An empty selection at the end makes SelectionColor and SelectedText act as a
				// coloured insertion; an unlisted context keeps the previous colour.
				richTextBoxLog.Select(richTextBoxLog.TextLength, 0);
				if (eContext == ETextContext.GOOD)
				{
					richTextBoxLog.SelectionColor = System.Drawing.Color.Green;
				}
				else if (eContext == ETextContext.BAD)
				{
					richTextBoxLog.SelectionColor = System.Drawing.Color.Red;
				}
				else if (eContext == ETextContext.NEUTRAL)
				{
					richTextBoxLog.SelectionColor = System.Drawing.Color.Black;
				}

				richTextBoxLog.SelectedText = pText;
				// Repaints at once so each line shows without waiting for the message loop.
				richTextBoxLog.Refresh();
			}
		}

		static public SavingDialog GetActiveDialog()
		{
			return s_pActiveDialog;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block runs base disposal even when disposing the components throws.
				try
				{
					// managed resources
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new System.Windows.Forms.Button();
			this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
			this.labelProgress = new System.Windows.Forms.Label();
			this.timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(527, 423);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnOK);
			// 
			// richTextBoxLog
			// 
			this.richTextBoxLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBoxLog.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.richTextBoxLog.Location = new System.Drawing.Point(12, 37);
			this.richTextBoxLog.Name = "richTextBoxLog";
			this.richTextBoxLog.ReadOnly = true;
			this.richTextBoxLog.Size = new System.Drawing.Size(590, 380);
			this.richTextBoxLog.TabIndex = 1;
			this.richTextBoxLog.Text = "";
			// 
			// labelProgress
			// 
			this.labelProgress.AutoSize = true;
			this.labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgress.Location = new System.Drawing.Point(12, 9);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(111, 16);
			this.labelProgress.TabIndex = 2;
			this.labelProgress.Text = "Save in Progress";
			// 
			// timerUpdate
			// 
			this.timerUpdate.Enabled = true;
			this.timerUpdate.Tick += new System.EventHandler(this.OnUpdateTimerTick);
			// 
			// SavingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(614, 452);
			this.ControlBox = false;
			this.Controls.Add(this.labelProgress);
			this.Controls.Add(this.richTextBoxLog);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximumSize = new System.Drawing.Size(620, 480);
			this.MinimumSize = new System.Drawing.Size(620, 480);
			this.Name = "SavingDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Log";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Shown += new System.EventHandler(this.OnDialogShown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void OnDialogShown(object sender, EventArgs e)
		{
			SetState(EState.SAVING);
		}

		private void OnOK(object sender, System.EventArgs e)
		{
			Close();
		}

		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A dialog replaced by a newer one fails this test, so its late close leaves the newer
			// registration intact.
			if (s_pActiveDialog == this)
			{
				s_pActiveDialog = null;
			}
		}

		private void OnUpdateTimerTick(object sender, System.EventArgs e)
		{
			labelProgress.Text = m_pBaseProgressText;
			if (m_bAppendDotsToProgressText)
			{
				// The count runs 1 to 9 then wraps to 0: at 3 the caption ends in three dots, and
				// after 9 it shows with none.
				m_iTextIndex = ((m_iTextIndex + 1) % 10);
				for (int i=0; i<m_iTextIndex; ++i)
				{
					labelProgress.Text += ".";
				}
			}
		}
	}
}
