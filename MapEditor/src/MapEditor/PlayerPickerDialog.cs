/*
 * Borderless dialog that lets the user pick one player of a given list type by clicking a button.
 * The constructor filters the players from PlayerManager into m_lstPlayers and preselects the
 * first. Load builds one image button per player in rows of four and sizes the form to fit them.
 * Shown focuses the preselected button, or, with no players, shows a message and closes. A click
 * stores that button's player as SelectedPlayer and closes the dialog.
 */
using EditorBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MapEditor {
	public partial class PlayerPickerDialog : Form {
		private System.ComponentModel.Container components;
		private Player m_pSelectedPlayer;
		private readonly List<Player> m_lstPlayers;
		private EPlayerListType m_ePlayerListType;
		/// <summary>
		/// True while CreateButtons runs, so clicks during that time are ignored.
		/// </summary>
		private bool m_bIsCreatingButtons;
		public PlayerPickerDialog( EPlayerListType ePlayerListType ) {
			this.m_pSelectedPlayer = null;
			this.m_lstPlayers = new List<Player>();
			this.m_ePlayerListType = ePlayerListType;
			this.m_bIsCreatingButtons = false;
			bool bConstructed = false;
			try {
				this.InitializeComponent();
				this.CreatePlayerList();
				bConstructed = true;
			} finally {
				if( !bConstructed ) {
					base.Dispose( true );
				}
			}
		}
		public Player SelectedPlayer {
			get {
				return this.m_pSelectedPlayer;
			}
			set {
				// Only a non-null player that is already in the filtered list is accepted;
				// anything else leaves the selection as it was.
				if( value != null && this.m_lstPlayers.Contains( value ) == true ) {
					this.m_pSelectedPlayer = value;
				}
			}
		}
		private void ReleaseResources() {
			if( this.components != null ) {
				this.components.Dispose();
			}
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF( 6f, 13f );
			this.AutoScaleMode = AutoScaleMode.Font;
			base.AutoValidate = AutoValidate.EnableAllowFocusChange;
			base.ClientSize = new Size( 349, 163 );
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "PlayerPickerDialog";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "PlayerPickerDialog";
			base.Load += new EventHandler( this.OnFormLoading );
			base.Shown += new EventHandler( this.OnFormShown );
			this.ResumeLayout( false );
		}
		private void OnButtonClicked( object sender, EventArgs e ) {
			if( !this.m_bIsCreatingButtons ) {
				Button button = (Button)sender;
				if( button != null ) {
					// Each button's Tag holds the player it was built for.
					this.m_pSelectedPlayer = (Player)button.Tag;
					base.Close();
				}
			}
		}
		/// <summary>
		/// Lists the players of the map that this dialog's list type shows, and selects the first.
		/// </summary>
		private void CreatePlayerList() {
			this.m_lstPlayers.Clear();
			List<Player>.Enumerator playerEnumerator = (List<Player>.Enumerator)PlayerManager.Instance().GetPlayerList();
			while( playerEnumerator.MoveNext() ) {
				// Players that fail CanDisplayPlayer, null entries included, are left out.
				if( this.CanDisplayPlayer( playerEnumerator.Current ) ) {
					this.m_lstPlayers.Add( playerEnumerator.Current );
				}
			}
			// With no players nothing is selected and SelectedPlayer stays null; OnFormShown then
			// closes the dialog.
			if( this.m_lstPlayers.Count > 0 ) {
				this.m_pSelectedPlayer = this.m_lstPlayers[0];
			}
		}
		private void OnFormLoading( object sender, EventArgs e ) {
			this.CreateButtons();
		}
		private void OnFormShown( object sender, EventArgs e ) {
			if( this.m_lstPlayers.Count > 0 ) {
				IEnumerator enumerator = this.Controls.GetEnumerator();
				try {
					while( enumerator.MoveNext() ) {
						// Every control on the form is taken to be a player button, since
						// CreateButtons adds nothing else.
						Button button = (Button)enumerator.Current;
						if( button.Tag == this.m_pSelectedPlayer ) {
							button.Focus();
							break;
						}
					}
					return;
				} finally {
					if( enumerator is IDisposable ) {
						( enumerator as IDisposable ).Dispose();
					}
				}
			}
			// Reached only when the list is empty; for any other list the loop above returns.
			MessageBox.Show( "There are no players to display." );
			base.Close();
		}
		private void RemoveButtons() {
			IEnumerator enumerator = this.Controls.GetEnumerator();
			try {
				while( enumerator.MoveNext() ) {
					// Each button's image is detached and then disposed by the empty using block,
					// before the controls are cleared.
					Button button = (Button)(Control)enumerator.Current;
					if( button != null ) {
						Image image = button.Image;
						if( image != null ) {
							button.Image = null;
							using( image ) {
							}
						}
					}
				}
			} finally {
				if( enumerator is IDisposable ) {
					( enumerator as IDisposable ).Dispose();
				}
			}
			this.Controls.Clear();
		}
		private int CreateButtons() {
			int iButtonCount = 0;
			int iColumn = 0;
			int iTop = 2;
			this.m_bIsCreatingButtons = true;
			this.RemoveButtons();
			List<Player>.Enumerator playerEnumerator = this.m_lstPlayers.GetEnumerator();
			if( playerEnumerator.MoveNext() ) {
				do {
					Player pPlayer = playerEnumerator.Current;
					Button button = new Button();
					button.Size = new Size( 60, 85 );
					button.UseVisualStyleBackColor = true;
					button.ImageAlign = ContentAlignment.TopCenter;
					button.TextAlign = ContentAlignment.BottomCenter;
					button.Text = pPlayer.Name;
					button.Image = pPlayer.GenerateColouredProfileBitmap();
					button.Click += new EventHandler( this.OnButtonClicked );
					button.Tag = pPlayer;
					this.Controls.Add( button );
					// Buttons are 60 x 85 with a 2 pixel gap, so columns are 62 apart and rows 87
					// apart, starting 2 pixels in.
					button.Location = new Point( iColumn * 62 + 2, iTop );
					iColumn++;
					if( iColumn == 4 ) {
						iColumn = 0;
						iTop += 87;
					}
					iButtonCount++;
				} while( playerEnumerator.MoveNext() );
			}
			this.m_bIsCreatingButtons = false;
			// 250 pixels fits four columns: 4 * 62 + 2.
			base.Width = 250;
			// Rounds the count up to whole rows of four: 5 players give (5 + 3) / 4 = 2 rows, so
			// the height is 2 * 87 + 2 = 176 pixels.
			base.Height = ( iButtonCount + 3 ) / 4 * 87 + 2;
			return iButtonCount;
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		private bool CanDisplayPlayer( Player pPlayer ) {
			// ALL takes any non-null player; COMPUTER and HUMAN keep only the players whose
			// Control matches.
			return pPlayer != null && ( this.m_ePlayerListType == EPlayerListType.ALL || ( this.m_ePlayerListType == EPlayerListType.COMPUTER && pPlayer.Control == StrongholdBase.PlayerControl_e.COMPUTER ) || ( this.m_ePlayerListType == EPlayerListType.HUMAN && pPlayer.Control == StrongholdBase.PlayerControl_e.HUMAN ) );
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
