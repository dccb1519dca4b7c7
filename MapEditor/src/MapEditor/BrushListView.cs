/*
 * Shows the nine terrain brushes as a list and passes the chosen one to a terrain shape. All
 * instances share one native brush list. Each constructor counts itself in, the first terrain
 * handed to any list loads the brushes, and disposing the last counted list unloads them. Setting
 * TerrainObject builds the items. After that, each selection change, from the user or from Select,
 * sets the terrain's ActiveBrush to the pointer for the selected index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EditorBase;
using System.Collections;

namespace MapEditor {
	public partial class BrushListView : ListView {
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Native brush list shared by all instances; null means it is not loaded, and every brush
		/// lookup checks that first.
		/// </summary>
		private static unsafe TerrainBrush* s_pBrushList;
		/// <summary>
		/// Number of live lists; ReleaseResources unloads the brushes when this count drops to
		/// zero.
		/// </summary>
		private static int s_iBrushListRefCount;
		/// <summary>
		/// Index of the chosen brush, -1 until a selection is applied; ActiveBrush returns null for
		/// anything outside 0 to 8.
		/// </summary>
		private int m_iActiveBrush;
		private TerrainShape m_pTerrainObject;
		/// <summary>
		/// Localisation keys of the brushes, in the order of the native brush list: round, square and
		/// diamond outlines, each soft, medium and hard.
		/// </summary>
		private static readonly string[] s_astrBrushTags = new string[] {
			"PANEL_GENERIC_BRUSH_ROUND_SOFT", "PANEL_GENERIC_BRUSH_ROUND_MEDIUM", "PANEL_GENERIC_BRUSH_ROUND_HARD",
			"PANEL_GENERIC_BRUSH_SQUARE_SOFT", "PANEL_GENERIC_BRUSH_SQUARE_MEDIUM", "PANEL_GENERIC_BRUSH_SQUARE_HARD",
			"PANEL_GENERIC_BRUSH_DIAMOND_SOFT", "PANEL_GENERIC_BRUSH_DIAMOND_MEDIUM", "PANEL_GENERIC_BRUSH_DIAMOND_HARD"
		};
		/// <summary>
		/// English names, used as item text when no valid language is loaded; they are in the same
		/// order as the tags.
		/// </summary>
		private static readonly string[] s_astrBrushNames = new string[] {
			"Round Soft", "Round Medium", "Round Hard",
			"Square Soft", "Square Medium", "Square Hard",
			"Diamond Soft", "Diamond Medium", "Diamond Hard"
		};
		public BrushListView() {
			this.m_iActiveBrush = -1;
			bool bConstructed = false;
			// If setup throws, the finally block disposes the base control before the exception
			// goes on.
			try {
				this.InitializeComponent();
				BrushListView.s_iBrushListRefCount++;
				this.BorderStyle = BorderStyle.None;
				this.Alignment = ListViewAlignment.Left;
				bConstructed = true;
			} finally {
				if( !bConstructed ) {
					base.Dispose( true );
				}
			}
		}
		public void UpdateLocalisationTags() {
			LocalisationManager localisationManager = LocalisationManager.Instance();
			// Without a valid language the items keep the English names that Setup gave them.
			if( localisationManager.HasValidLanguage() ) {
				IEnumerator enumerator = this.Items.GetEnumerator();
				try {
					while( enumerator.MoveNext() ) {
						ListViewItem listViewItem = (ListViewItem)enumerator.Current;
						// Each item's Tag holds its localisation key, which Setup sets.
						listViewItem.Text = localisationManager.GetString( ( string )listViewItem.Tag );
					}
				} finally {
					if( enumerator is IDisposable ) {
						(enumerator as IDisposable).Dispose();
					}
				}
			}
		}
		public TerrainShape TerrainObject {
			set {
				this.m_pTerrainObject = value;
				// Setting null only forgets the terrain; the items and the loaded brushes stay.
				if( value != null ) {
					this.Setup();
				}
			}
			get {
				return this.m_pTerrainObject;
			}
		}
		public unsafe TerrainBrush* ActiveBrush {
			get {
				if( BrushListView.IsBrushLoaded() == true ) {
					if( this.m_iActiveBrush >= 0 && this.m_iActiveBrush < 9 ) {
						// The brush address is the list start plus the index times 8 bytes, so
						// index 2 lies 16 bytes in.
						return (TerrainBrush*)(this.m_iActiveBrush * 8+(unchecked((long)BrushListView.s_pBrushList)));
					}
				}
				return null;
			}
		}
		public unsafe void UpdateSelection() {
			// When the selection is emptied, as between Clear and Add in Select, the previous
			// brush stays active.
			if( this.TerrainObject != null && base.SelectedIndices.Count >= 1 && BrushListView.IsBrushLoaded() == true ) {
				this.m_iActiveBrush = base.SelectedIndices[0];
				this.m_pTerrainObject.ActiveBrush = this.ActiveBrush;
			}
		}
		public void Select( int iIndex ) {
			// The uint cast rejects negative indices too: -1 becomes 4294967295, which is above 8.
			if( BrushListView.IsBrushLoaded() == true && ( uint )iIndex <= 8u ) {
				base.SelectedIndices.Clear();
				base.SelectedIndices.Add( iIndex );
				// Pushes the brush to the terrain here as well as through the selection event.
				this.UpdateSelection();
			}
		}
		public static unsafe TerrainBrush* GetBrushByIndex( int iIndex ) {
			TerrainBrush* result;
			if( BrushListView.IsBrushLoaded() == true && ( uint )iIndex <= 8u ) {
				result = (TerrainBrush*)(iIndex * 8+(unchecked((long)BrushListView.s_pBrushList)));
			} else {
				result = null;
			}
			return result;
		}
		/// <summary>
		/// The first list to get a terrain loads the shared brushes. The items are built once and the
		/// first brush is selected; a later terrain takes over the current selection.
		/// </summary>
		private unsafe void Setup() {
			if( !BrushListView.IsBrushLoaded() ) {
				// The brushes load only once for all lists; a list set up later reuses the shared
				// pointer.
				BrushListView.s_pBrushList = TerrainBrush.LoadBrushList();
			}
			// Items are built only the first time; a later terrain gets the brush that is already
			// selected.
			if( this.Items.Count == 0 ) {
				for( int i = 0; i < TerrainBrush.BRUSH_COUNT; i++ ) {
					ListViewItem listViewItem = new ListViewItem( BrushListView.s_astrBrushNames[i] );
					listViewItem.Tag = BrushListView.s_astrBrushTags[i];
					this.Items.Add( listViewItem );
				}
				this.UpdateLocalisationTags();
				this.Select( 0 );
			} else {
				this.UpdateSelection();
			}
		}
		private static unsafe void UnloadBrushes() {
			if( BrushListView.IsBrushLoaded() ) {
				TerrainBrush.UnloadBrushList( BrushListView.s_pBrushList );
				BrushListView.s_pBrushList = null;
			}
		}
		private void ReleaseResources() {
			// Balances the count taken in the constructor; the last list to go frees the native
			// brushes.
			BrushListView.s_iBrushListRefCount--;
			if( BrushListView.s_iBrushListRefCount == 0 ) {
				BrushListView.UnloadBrushes();
			}
			if( this.components != null ) {
				this.components.Dispose();
			}
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			this.Dock = DockStyle.Fill;
			this.Size = new Size( 214, 227 );
			this.SelectedIndexChanged += new EventHandler( this.OnBrushSelectionChanged );
			this.ResumeLayout( false );
		}
		private void OnBrushSelectionChanged( object sender, EventArgs e ) {
			this.UpdateSelection();
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		private static unsafe bool IsBrushLoaded() {
			return BrushListView.s_pBrushList != null;
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool b ) {
			// Only the disposing path touches the shared count and the native list; finalization
			// just passes on to the base class.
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
		static unsafe BrushListView() {
			BrushListView.s_pBrushList = null;
			BrushListView.s_iBrushListRefCount = 0;
		}
	}
}
