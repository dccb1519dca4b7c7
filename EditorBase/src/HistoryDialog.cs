/*
 * Shows a tool window that lists the actions of an EditorActionStack. The list is rebuilt whenever
 * the stack raises StackModified and again each time the window is shown. Undone actions appear
 * first, in red, ahead of the actions still on the stack, and each entry gets an icon chosen by
 * its IconIndex.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EditorBase
{
	public class HistoryDialog : Form
	{
        private System.Windows.Forms.ImageList imageList1;

		private EditorActionStack m_pStack;
        private System.Windows.Forms.ListView historyListView;
		private System.ComponentModel.IContainer components;

		public HistoryDialog(EditorActionStack pStack)
		{
			//Required for Windows Form Designer support
			InitializeComponent();
			m_pStack = pStack;

			//Wire up events
			m_pStack.StackModified += new System.EventHandler(UpdateList);
		}
		
		public void UpdateList(object pSender, EventArgs pArgs)
		{
			// Clear empties the view, so each call rebuilds the whole list rather than appending
			// to it.
			historyListView.Clear();

			IEnumerator pEnumerator;

			System.Collections.Generic.List<EditorAction> pActionList = new System.Collections.Generic.List<EditorAction>();
			for(pEnumerator=m_pStack.UndoneStack.GetEnumerator(); pEnumerator.MoveNext();)
			{
				EditorAction pAction = (EditorAction)pEnumerator.Current;
				pActionList.Add(pAction);
			}
			// The undone actions are copied into a list only so that their enumeration order can
			// be reversed before display.
			pActionList.Reverse();

			foreach(EditorAction pAction in pActionList)
			{
				ListViewItem pItem = historyListView.Items.Add(pAction.Description);
				pItem.ForeColor = Color.Red;
				// IconIndex indexes imageList1, which holds four images at indices 0 to 3; the
				// base EditorAction returns 0.
				pItem.StateImageIndex = pAction.IconIndex;
			}

			// The actions still on Stack follow, in the stack's own enumeration order and the
			// default colour.
			for(pEnumerator=m_pStack.Stack.GetEnumerator(); pEnumerator.MoveNext();)
			{
				EditorAction pAction = (EditorAction)pEnumerator.Current;
				ListViewItem pItem = historyListView.Items.Add(pAction.Description);
				pItem.StateImageIndex = pAction.IconIndex;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryDialog));
			this.historyListView = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// historyListView
			// 
			this.historyListView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
			this.historyListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.historyListView.GridLines = true;
			this.historyListView.LargeImageList = this.imageList1;
			this.historyListView.Location = new System.Drawing.Point(0, 0);
			this.historyListView.Name = "historyListView";
			this.historyListView.Size = new System.Drawing.Size(239, 275);
			this.historyListView.SmallImageList = this.imageList1;
			this.historyListView.StateImageList = this.imageList1;
			this.historyListView.TabIndex = 0;
			this.historyListView.UseCompatibleStateImageBehavior = false;
			this.historyListView.View = System.Windows.Forms.View.List;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "shape_square_add.png");
			this.imageList1.Images.SetKeyName(1, "shape_square_edit.png");
			this.imageList1.Images.SetKeyName(2, "shape_square_delete.png");
			this.imageList1.Images.SetKeyName(3, "world_edit.png");
			// 
			// HistoryDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(239, 275);
			this.Controls.Add(this.historyListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "HistoryDialog";
			this.Text = "History";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.HistoryDialog_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the list when the window first appears, before any StackModified event may have
		/// fired.
		/// </summary>
		private void HistoryDialog_Shown(object sender, EventArgs e)
		{
			this.UpdateList(sender, e);
		}
	}
}
