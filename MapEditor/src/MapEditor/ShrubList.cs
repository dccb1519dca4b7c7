/*
 * Shows one toggle button per shrub definition and turns the checked one into the shape being
 * placed in the main form. SetupButtons rebuilds the buttons and checks the first, without
 * creating a shape while it does so. After that, each check change removes the current placing
 * shape; for the newly checked button, it then creates a shape from that button's definition and
 * hands it to MainForm. OnStartEditing recreates the shape for the remembered button, and
 * OnEndEditing removes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EditorBase;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace MapEditor {
	public class ShrubList : UserControl {
		private FlowLayoutPanel flowLayoutPanelButtons;
		private System.ComponentModel.Container components;
		/// <summary>
		/// True during SetupButtons, so checking the first button only records it instead of
		/// creating a placing shape.
		/// </summary>
		private bool m_bIsInitialising;
		/// <summary>
		/// Last checked button, kept so OnStartEditing can check it again; null after
		/// RemoveButtons.
		/// </summary>
		private RadioButton m_pSelectedRadioButton;
		public ShrubList() {
			this.m_bIsInitialising = false;
			this.m_pSelectedRadioButton = null;
			bool bConstructed = false;
			try {
				this.InitializeComponent();
				bConstructed = true;
			} finally {
				if( !bConstructed ) {
					base.Dispose( true );
				}
			}
		}
		public void SetupButtons() {
			this.m_bIsInitialising = true;
			this.RemoveButtons();
			IEnumerator<ShrubDefinition> enumerator = ShrubManager.Instance().GetShrubDefinitionList().GetEnumerator();
			try {
				while( enumerator.MoveNext() ) {
					this.AddButton( enumerator.Current );
				}
			} finally {
				if( enumerator != null ) {
					enumerator.Dispose();
				}
			}
			this.SelectButtonByIndex( 0 );
			this.UpdateLocalisationTags();
			this.m_bIsInitialising = false;
		}
		public void OnStartEditing() {
			RadioButton pSelectedButton = this.m_pSelectedRadioButton;
			if( pSelectedButton != null ) {
				// Unchecking and then checking again raises CheckedChanged twice, and the second
				// time creates a new placing shape for the same definition.
				pSelectedButton.Checked = false;
				this.m_pSelectedRadioButton.Checked = true;
			}
		}
		public void OnEndEditing() {
			this.RemoveCurrentPlacingShape();
		}
		public void UpdateLocalisationTags() {
			IEnumerator enumerator = this.flowLayoutPanelButtons.Controls.GetEnumerator();
			try {
				while( enumerator.MoveNext() ) {
					RadioButton radioButton = (RadioButton)enumerator.Current;
					ShrubDefinition shrubDefinition = (ShrubDefinition)radioButton.Tag;
					// Each definition refreshes its own localisation before its DisplayName
					// becomes the button text.
					if( shrubDefinition != null ) {
						shrubDefinition.UpdateLocalisationTag();
						radioButton.Text = shrubDefinition.DisplayName;
					}
				}
			} finally {
				if( enumerator is IDisposable ) {
					( enumerator as IDisposable ).Dispose();
				}
			}
		}
		private void ReleaseResources() {
			if( this.components != null ) {
				this.components.Dispose();
			}
		}
		private void InitializeComponent() {
			this.flowLayoutPanelButtons = new FlowLayoutPanel();
			this.SuspendLayout();
			this.flowLayoutPanelButtons.Dock = DockStyle.Fill;
			this.flowLayoutPanelButtons.Location = new Point( 0, 0 );
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Size = new Size( 252, 247 );
			this.flowLayoutPanelButtons.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF( 6f, 13f );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.flowLayoutPanelButtons );
			this.Name = "ShrubList";
			this.Size = new Size( 252, 247 );
			this.ResumeLayout( false );
		}
		private void OnRadioButtonChecked( object sender, EventArgs e ) {
			// Runs both for the button losing its check and for the one gaining it, so an old
			// placing shape is always removed first.
			this.RemoveCurrentPlacingShape();
			RadioButton radioButton = (RadioButton)sender;
			if( radioButton.Checked ) {
				if( !this.m_bIsInitialising ) {
					ShrubDefinition shrubDefinition = (ShrubDefinition)radioButton.Tag;
					if( shrubDefinition != null ) {
						ShrubShape shrubShape = ShrubManager.Instance().CreateShapeFromDefinition( shrubDefinition );
						if( shrubShape != null ) {
							MainForm.Instance().SetPlacingShape( shrubShape );
						}
					}
				}
				// Recorded even while initialising, so OnStartEditing later has a button to check
				// again.
				this.m_pSelectedRadioButton = radioButton;
			}
		}
		private void RemoveButtons() {
			this.flowLayoutPanelButtons.Controls.Clear();
			this.m_pSelectedRadioButton = null;
		}
		private void AddButton( ShrubDefinition pShrubDefinition ) {
			try {
				Bitmap previewImage = DevIL.DevIL.LoadBitmap( NativeGlobals.ResolveDataPath( pShrubDefinition.PreviewImageName ) );
				RadioButton radioButton = new RadioButton();
				radioButton.Appearance = Appearance.Button;
				radioButton.Size = new Size( 120, 50 );
				radioButton.Text = pShrubDefinition.DisplayName;
				radioButton.UseVisualStyleBackColor = true;
				radioButton.ImageAlign = ContentAlignment.MiddleLeft;
				radioButton.TextAlign = ContentAlignment.MiddleRight;
				radioButton.Image = previewImage;
				radioButton.CheckedChanged += new EventHandler( this.OnRadioButtonChecked );
				radioButton.Tag = pShrubDefinition;
				this.flowLayoutPanelButtons.Controls.Add( radioButton );
			} catch( Exception ex ) {
				MessageBox.Show( ex.Message );
			}
		}
		private void SelectButtonByIndex( int iIndex ) {
			// An empty panel, with no definitions, leaves nothing checked.
			if( iIndex < this.flowLayoutPanelButtons.Controls.Count ) {
				RadioButton radioButton = (RadioButton)this.flowLayoutPanelButtons.Controls[iIndex];
				if( radioButton != null ) {
					radioButton.Checked = true;
				}
			}
		}
		private void RemoveCurrentPlacingShape() {
			Shape placingShape = MainForm.Instance().GetPlacingShape();
			// Removes the shape from the scene as well as clearing it in MainForm.
			if( placingShape != null ) {
				ShapeManager.Instance().Remove( placingShape, default( ShapeRemovalMethod_e ) );
				MainForm.Instance().SetPlacingShape( null );
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool b ) {
			if( b ) {
				try {
					this.ReleaseResources();
				} finally {
					base.Dispose( true );
				}
			} else {
				base.Dispose( false );
			}
		}
	}
}
