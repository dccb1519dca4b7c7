/*
 * Shows the camera system's nodes as a list of numbered icons and edits them in place: a node is
 * added from the current camera controller view, removed, marked as the startup node, or applied
 * back to the camera by double-click. The node list and the startup index live in the CameraSystem
 * reached through MainForm, and list item i always stands for node i. Every edit goes through
 * RefreshNodeList, which rebuilds the items and chooses a selection. Scene load, scene unload and
 * the panel becoming visible each refresh or clear the list.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EditorBase;
using Editor.Helper;

namespace MapEditor
{
	///////////////////////////////////////////////////////////////////////////////

	public partial class CameraPanel : UserControl
	{
		/// <summary>
		/// Selection rule RefreshNodeList applies after rebuilding the list: the first node, the
		/// last node, or the one already selected.
		/// </summary>
		private enum ESelectionMode
		{
			FIRST,
			LAST,
			CURRENT
		};

		private System.Windows.Forms.Button buttonAddCameraNode;
		private System.Windows.Forms.ListView listViewCameraNodes;
		private System.Windows.Forms.Button buttonRemoveCameraNode;
		private System.Windows.Forms.Button buttonSetAsStartupNode;
		/// <summary>
		/// Icon 0 is the normal camera image and icon 1 marks the startup node, as RefreshNodeList
		/// chooses per item.
		/// </summary>
		private System.Windows.Forms.ImageList imageListLarge;
		private System.Windows.Forms.Button buttonResetCameraPosition;
		/// <summary>
		/// Owns imageListLarge, so Dispose releases the image list with it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		///////////////////////////////////////////////////////////////////////////

		public CameraPanel()
		{
			// Flag records whether InitializeComponent finished, so the finally block knows
			// whether to release a half-built control.
			bool bInitialised = false;
			try
			{
				InitializeComponent();
				bInitialised = true;
			}
			finally
			{
				if (!bInitialised)
				{
					// Only reached when InitializeComponent threw; the exception still propagates
					// after the control is disposed.
					base.Dispose(true);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////

		public void OnSceneLoaded()
		{
			// A newly loaded scene has no meaningful prior selection, so the first node is
			// selected.
			RefreshNodeList(ESelectionMode.FIRST);
		}

		///////////////////////////////////////////////////////////////////////////

		public void UpdateLocalisationTags()
		{
			LocalisationManager pInst = LocalisationManager.Instance();
			// Without a valid language the buttons keep their designer text.
			if (pInst.HasValidLanguage())
			{
				//  Update all tagged items on this panel
				buttonAddCameraNode.Text = pInst.GetString((string)buttonAddCameraNode.Tag);
				// Each Tag holds the localisation key set in InitializeComponent, and the cast
				// expects a string there.
				buttonRemoveCameraNode.Text = pInst.GetString((string)buttonRemoveCameraNode.Tag);
				buttonSetAsStartupNode.Text = pInst.GetString((string)buttonSetAsStartupNode.Tag);
				buttonResetCameraPosition.Text = pInst.GetString((string)buttonResetCameraPosition.Tag);
			}
		}
	
		///////////////////////////////////////////////////////////////////////////

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraPanel));
            this.buttonAddCameraNode = new System.Windows.Forms.Button();
            this.listViewCameraNodes = new System.Windows.Forms.ListView();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.buttonRemoveCameraNode = new System.Windows.Forms.Button();
            this.buttonSetAsStartupNode = new System.Windows.Forms.Button();
            this.buttonResetCameraPosition = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAddCameraNode
            // 
            this.buttonAddCameraNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.buttonAddCameraNode.Location = new System.Drawing.Point(3, 3);
            this.buttonAddCameraNode.Name = "buttonAddCameraNode";
            this.buttonAddCameraNode.Size = new System.Drawing.Size(173, 50);
            this.buttonAddCameraNode.TabIndex = 14;
            this.buttonAddCameraNode.Tag = "PANEL_CAMERA_ADD_CAMERA_NODE";
            this.buttonAddCameraNode.Text = "Add Camera Node";
            this.buttonAddCameraNode.UseVisualStyleBackColor = true;
            this.buttonAddCameraNode.Click += new System.EventHandler(this.OnAddCameraNodeClicked);
            // 
            // listViewCameraNodes
            // 
            this.listViewCameraNodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.listViewCameraNodes.HideSelection = false;
            this.listViewCameraNodes.LargeImageList = this.imageListLarge;
            this.listViewCameraNodes.Location = new System.Drawing.Point(3, 59);
            this.listViewCameraNodes.MultiSelect = false;
            this.listViewCameraNodes.Name = "listViewCameraNodes";
            this.listViewCameraNodes.Size = new System.Drawing.Size(173, 211);
            this.listViewCameraNodes.TabIndex = 15;
            this.listViewCameraNodes.UseCompatibleStateImageBehavior = false;
            this.listViewCameraNodes.DoubleClick += new System.EventHandler(this.OnListViewDoubleClicked);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "Camera_48x48.png");
            this.imageListLarge.Images.SetKeyName(1, "Camera01_48x48_Startup.png");
            // 
            // buttonRemoveCameraNode
            // 
            this.buttonRemoveCameraNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.buttonRemoveCameraNode.Location = new System.Drawing.Point(3, 276);
            this.buttonRemoveCameraNode.Name = "buttonRemoveCameraNode";
            this.buttonRemoveCameraNode.Size = new System.Drawing.Size(173, 50);
            this.buttonRemoveCameraNode.TabIndex = 16;
            this.buttonRemoveCameraNode.Tag = "PANEL_CAMERA_REMOVE_CAMERA_NODE";
            this.buttonRemoveCameraNode.Text = "Remove Camera Node";
            this.buttonRemoveCameraNode.UseVisualStyleBackColor = true;
            this.buttonRemoveCameraNode.Click += new System.EventHandler(this.OnRemoveCameraNodeClicked);
            // 
            // buttonSetAsStartupNode
            // 
            this.buttonSetAsStartupNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.buttonSetAsStartupNode.Location = new System.Drawing.Point(3, 332);
            this.buttonSetAsStartupNode.Name = "buttonSetAsStartupNode";
            this.buttonSetAsStartupNode.Size = new System.Drawing.Size(173, 50);
            this.buttonSetAsStartupNode.TabIndex = 17;
            this.buttonSetAsStartupNode.Tag = "PANEL_CAMERA_SET_AS_STARTUP_NODE";
            this.buttonSetAsStartupNode.Text = "Set As Startup Node";
            this.buttonSetAsStartupNode.UseVisualStyleBackColor = true;
            this.buttonSetAsStartupNode.Click += new System.EventHandler(this.OnSetAsStartupNodeClicked);
            // 
            // buttonResetCameraPosition
            // 
            this.buttonResetCameraPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.buttonResetCameraPosition.Location = new System.Drawing.Point(3, 388);
            this.buttonResetCameraPosition.Name = "buttonResetCameraPosition";
            this.buttonResetCameraPosition.Size = new System.Drawing.Size(173, 50);
            this.buttonResetCameraPosition.TabIndex = 18;
            this.buttonResetCameraPosition.Tag = "PANEL_CAMERA_RESET_CAMERA_POSITION";
            this.buttonResetCameraPosition.Text = "Reset Camera Position";
            this.buttonResetCameraPosition.UseVisualStyleBackColor = true;
            this.buttonResetCameraPosition.Click += new System.EventHandler(this.OnSetCameraPositionButtonClicked);
            // 
            // CameraPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonResetCameraPosition);
            this.Controls.Add(this.buttonSetAsStartupNode);
            this.Controls.Add(this.buttonRemoveCameraNode);
            this.Controls.Add(this.listViewCameraNodes);
            this.Controls.Add(this.buttonAddCameraNode);
            this.Name = "CameraPanel";
            this.Size = new System.Drawing.Size(179, 482);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.ResumeLayout(false);
        }

		///////////////////////////////////////////////////////////////////////////

		private void OnVisibilityChanged(object sender, EventArgs e)
		{
			// Refresh only when the panel becomes visible, keeping the current selection so
			// reopening the panel does not move it.
			if (this.Visible)
			{
				RefreshNodeList(ESelectionMode.CURRENT);
			}
		}

		///////////////////////////////////////////////////////////////////////////

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal; base disposal runs on both
            // paths, even if releasing components throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

		///////////////////////////////////////////////////////////////////////////

		public unsafe void OnSceneUnloading()
		{
			// Camera nodes belong to the map being closed.
			CameraSystem* pCameraSystem = MainForm.Instance().GetCameraSystem();
			pCameraSystem->Nodes.Clear();
			// -1 stands for no startup node, so no list index matches it when icons are chosen.
			pCameraSystem->m_iStartupNode = -1;
			// Cleared directly rather than through RefreshNodeList, since there are no nodes left
			// to list.
			listViewCameraNodes.Items.Clear();
		}

		///////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Rebuilds the list from the camera system's nodes, numbered from 1; the startup node has
		/// its own icon. CURRENT keeps the selected index, or the last node when it is gone.
		/// </summary>
		private unsafe void RefreshNodeList(ESelectionMode eSelectionMode)
		{
			// Read before Items.Clear, which drops the selection; with nothing selected it starts
			// at 0.
			int iSelected = (listViewCameraNodes.SelectedIndices.Count > 0) ? listViewCameraNodes.SelectedIndices[0] : 0;
			listViewCameraNodes.Items.Clear();

			CameraSystem* pCameraSystem = MainForm.Instance().GetCameraSystem();
			int iNodeCount = pCameraSystem->Nodes.Count;
			for (int i = 0; i < iNodeCount; i++)
			{
				// Item i shows node i with the label i + 1, and the other handlers index Nodes by
				// the selected item index.
				listViewCameraNodes.Items.Add((i + 1).ToString(), (i == pCameraSystem->m_iStartupNode) ? 1 : 0);
			}

			if (eSelectionMode == ESelectionMode.FIRST)
			{
				iSelected = 0;
			}
			else if (eSelectionMode == ESelectionMode.LAST)
			{
				// With no nodes this gives -1, so nothing gets selected.
				iSelected = iNodeCount - 1;
			}
			// Keeps the index in range after a removal. For example, with node 2 of 3 selected and
			// removed, 2 nodes remain and Math.Min(2, 1) selects the new last node.
			iSelected = Math.Min(iSelected, iNodeCount - 1);

			// A negative index only happens with an empty list.
			if (iSelected >= 0)
			{
				listViewCameraNodes.Items[iSelected].Selected = true;
			}
		}

		///////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// The camera controller of the loaded scene; IsNull when no scene is loaded.
		/// </summary>
		private ScrollingCamController GetCameraController()
		{
			IntPtr pController = IntPtr.Zero;
			if (MainForm.Instance().IsSceneLoaded())
			{
				pController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380);
			}
			return pController.AsNative<ScrollingCamController>();
		}

		///////////////////////////////////////////////////////////////////////////

		private unsafe void OnAddCameraNodeClicked(object sender, EventArgs e)
		{
			// The node keeps the view as it is now.
			ScrollingCamController pController = GetCameraController();
			if (!pController.IsNull)
			{
				CameraSystem.Node pNode = new CameraSystem.Node();
				pNode.X = pController.Target->x;
				pNode.Y = pController.Target->y;
				pNode.Z = pController.Target->z;
				// Distance, yaw and pitch are stored with the target so a double-click can restore
				// the whole view.
				pNode.Distance = pController.Distance;
				pNode.Yaw = pController.Yaw;
				pNode.Pitch = pController.Pitch;
				MainForm.Instance().GetCameraSystem()->Nodes.Add(pNode);

				// The new node was appended, so LAST selects it.
				RefreshNodeList(ESelectionMode.LAST);
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private unsafe void OnListViewDoubleClicked(object sender, EventArgs e)
		{
			// The view jumps to the double-clicked node.
			ScrollingCamController pController = GetCameraController();
			if (!pController.IsNull && listViewCameraNodes.SelectedIndices.Count > 0)
			{
				// The selected item index is used directly as the node index, because the list is
				// built in node order.
				CameraSystem.Node pNode = MainForm.Instance().GetCameraSystem()->Nodes[listViewCameraNodes.SelectedIndices[0]];
				pController.Target->x = pNode.X;
				pController.Target->y = pNode.Y;
				pController.Target->z = pNode.Z;
				pController.Distance = pNode.Distance;
				// The controller only turns by an angle, so it is turned by the difference.
				pController.RotateCamera(pNode.Yaw - pController.Yaw);
				// Pitch is applied the same way. For example, with the node at pitch 20 and the
				// camera at 35, the target rotates by -15.
				pController.RotateTarget(pNode.Pitch - pController.Pitch);
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private unsafe void OnRemoveCameraNodeClicked(object sender, EventArgs e)
		{
			if (listViewCameraNodes.SelectedIndices.Count > 0)
			{
				int iIndex = listViewCameraNodes.SelectedIndices[0];
				CameraSystem* pCameraSystem = MainForm.Instance().GetCameraSystem();
				// Later nodes shift down one place, so the startup index is corrected below.
				pCameraSystem->Nodes.RemoveAt(iIndex);

				// The startup node stays on the same node, or becomes none when that node is gone.
				if (pCameraSystem->m_iStartupNode == iIndex)
				{
					pCameraSystem->m_iStartupNode = -1;
				}
				else if (pCameraSystem->m_iStartupNode > iIndex)
				{
					// For example, with startup node 4 and node 1 removed, the startup becomes 3
					// and still refers to the same node.
					pCameraSystem->m_iStartupNode--;
				}

				// CURRENT keeps the same position, which now selects the node that followed, or
				// the new last node when the removed node was last.
				RefreshNodeList(ESelectionMode.CURRENT);
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private unsafe void OnSetAsStartupNodeClicked(object sender, EventArgs e)
		{
			if (listViewCameraNodes.SelectedIndices.Count > 0)
			{
				// A single index is kept, so this replaces any earlier startup node, and the
				// refresh moves the startup icon.
				MainForm.Instance().GetCameraSystem()->m_iStartupNode = listViewCameraNodes.SelectedIndices[0];
				RefreshNodeList(ESelectionMode.CURRENT);
			}
		}

		///////////////////////////////////////////////////////////////////////////

		private void OnSetCameraPositionButtonClicked(object sender, EventArgs e)
		{
			// Acts only on the camera; the nodes and the list are left unchanged.
			MainForm.Instance().ResetCameraPosition();
		}

		///////////////////////////////////////////////////////////////////////////
	}

	///////////////////////////////////////////////////////////////////////////////
}
