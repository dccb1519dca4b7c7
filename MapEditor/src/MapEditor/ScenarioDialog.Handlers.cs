/*
 * Event handlers and load/save helpers for the scenario dialog, which copies values between its
 * controls and the settings objects held by the ScenarioEditor singleton. When the form is shown,
 * the Load methods and PopulateEventGrid fill the controls from the model. When it closes, the
 * Save methods write map settings, starting goods, availability and briefing settings back. Event
 * grid rows are not part of that save; each key, button or double-click is routed to
 * EditRowOnEventGrid or DeleteRowOnEventGrid by row index. Most control-change handlers refresh
 * dependent display with an Update method, then call OnScenarioChanged so the scenario is flagged
 * as modified.
 */
namespace MapEditor
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using WeifenLuo.WinFormsUI.Docking;
	using MapEditor.Scenario;

	
	public partial class ScenarioDialog : System.Windows.Forms.Form
	{
		// ---------- ScenarioDialog event handlers -------------------------

		// Key event
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape only calls Close, and Close raises FormClosing, so OnFormClosing still saves
			// the controls; pressing Escape keeps the edits rather than discarding them.
			if( e.KeyCode == Keys.Escape )
			{
				Close();
			}
		}

		// Events tab events
		private void OnEventGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// CurrentRow is null when the grid has no rows or no current cell, so this guard must
			// run before anything reads CurrentRow.Index below.
			if( dataGridViewEvents.CurrentRow == null )
			{
				return;
			}
			if( e.KeyCode == Keys.Return )
			{
				// Marking the key handled stops the grid from also acting on it, for example Enter
				// moving the current cell down a row before the edit opens.
				e.Handled = true;
				EditRowOnEventGrid( dataGridViewEvents.CurrentRow.Index );
			}
			else if( e.KeyCode == Keys.Delete )
			{
				// Handled is set before deleting, so only DeleteRowOnEventGrid decides what is
				// removed and the grid's own Delete handling does not run as well.
				e.Handled = true;
				DeleteRowOnEventGrid( dataGridViewEvents.CurrentRow.Index );
			}
		}
		/// <summary>
		/// e.RowIndex is passed through unchanged, so a double-click on the header row arrives as
		/// -1 and EditRowOnEventGrid receives that value.
		/// </summary>
		private void OnEventCellDoubleClicked(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			EditRowOnEventGrid( e.RowIndex );
		}
		private void OnNewEventButtonClicked(object sender, System.EventArgs e)
		{
			// The index equals the current event count, one past the last existing event. For
			// example, with 3 events in rows 0 to 2 this passes 3, an index that refers to no
			// existing event.
			int newEventIndex = ScenarioEditor.Instance().GetEventCount();
			EditRowOnEventGrid( newEventIndex );
		}
		private void OnEditEventButtonClicked(object sender, System.EventArgs e)
		{
			// Without a current row there is nothing to edit, so the click does nothing.
			if( dataGridViewEvents.CurrentRow != null )
				EditRowOnEventGrid( dataGridViewEvents.CurrentRow.Index );
		}
		private void OnRemoveAllEventsButtonClicked(object sender, System.EventArgs e)
		{
			// Both strings are looked up by key through LocalisationManager, so the prompt appears
			// in the current UI language.
			string confirmation_message = LocalisationManager.Instance().GetString("DIALOG_SCENARIO_CONFIRM_REMOVE_ALL_EVENTS");
			string confirmation_box_title = LocalisationManager.Instance().GetString("GENERIC_CONFIRM_REMOVAL");
			// Only a Yes answer removes events; No leaves the scenario untouched and does not call
			// OnScenarioChanged.
			if( System.Windows.Forms.MessageBox.Show( confirmation_message, confirmation_box_title, MessageBoxButtons.YesNo ) == DialogResult.Yes )
			{
				// The outer check is needed because a do-while runs its body at least once, and
				// deleting row 0 of an empty list must not happen.
				if( ScenarioEditor.Instance().GetEventCount() > 0 )
				{
					do
					{
						// Row 0 is deleted each time because every deletion shifts the remaining
						// events up one place. With 3 events this runs three times, each at index
						// 0. The loop ends only because each call lowers GetEventCount by one.
						DeleteRowOnEventGrid( 0 );			
					} while( ScenarioEditor.Instance().GetEventCount() > 0 );
				}
			}
		}
		private void OnRemoveEventButtonClicked(object sender, System.EventArgs e)
		{
			// Like the edit button, this acts only on the current row and does nothing when none
			// is selected.
			if( dataGridViewEvents.CurrentRow != null )
				DeleteRowOnEventGrid( dataGridViewEvents.CurrentRow.Index );
		}
		private void OnFormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			// All four Save calls run on every close, whatever the reason, so the model always
			// matches the controls afterwards. Events are not saved here because they are changed
			// in the model row by row.
			SaveMapSettings();
			SaveStartingGoods();
			SaveAvailability();
			SaveBriefingSettings();
		}
		private void OnFormShown( object sender, System.EventArgs e )
		{
			// Map settings load first, and LoadMapSettings ends with UpdateMapType, so the
			// map-type-dependent controls are set before the other pages are filled.
			LoadMapSettings();
			LoadStartingGoods();
			LoadAvailability();
			// The event grid is filled from the model alone; no control on the other pages feeds
			// it.
			PopulateEventGrid();
			LoadBriefingSettings();
		}

		// Availability: Starting Goods, Units, Structures and Buttons
		private void OnSelectAllFoodClicked(object sender, System.EventArgs e)
		{
			// Each Select All and Unselect All pair passes true or false to the same EnableAll
			// method, then flags the scenario as modified, since a bulk change is an edit just
			// like a single tick.
			EnableAllFood( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllFoodClicked(object sender, System.EventArgs e)
		{
			EnableAllFood( false );
			OnScenarioChanged();
		}
		private void OnSelectAllWeaponsClicked(object sender, System.EventArgs e)
		{
			EnableAllWeapons( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllWeaponsClicked(object sender, System.EventArgs e)
		{
			EnableAllWeapons( false );
			OnScenarioChanged();
		}
		private void OnSelectAllDefencesClicked(object sender, System.EventArgs e)
		{
			EnableAllDefences( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllDefencesClicked(object sender, System.EventArgs e)
		{
			EnableAllDefences( false );
			OnScenarioChanged();
		}
		private void OnSelectAllTownClicked(object sender, System.EventArgs e)
		{
			EnableAllTown( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllTownClicked(object sender, System.EventArgs e)
		{
			EnableAllTown( false );
			OnScenarioChanged();
		}
		private void OnSelectAllCastleClicked(object sender, System.EventArgs e)
		{
			EnableAllCastle( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllCastleClicked(object sender, System.EventArgs e)
		{
			EnableAllCastle( false );
			OnScenarioChanged();
		}
		private void OnSelectAllBarracksClicked(object sender, System.EventArgs e)
		{
			EnableAllBarracks( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllBarracksClicked(object sender, System.EventArgs e)
		{
			EnableAllBarracks( false );
			OnScenarioChanged();
		}
		private void OnSelectAllSiegeCampClicked(object sender, System.EventArgs e)
		{
			EnableAllSiegeCamp( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllSiegeCampClicked(object sender, System.EventArgs e)
		{
			EnableAllSiegeCamp( false );
			OnScenarioChanged();
		}
		private void OnSelectAllCanBuyClicked(object sender, System.EventArgs e)
		{
			EnableAllCanBuy( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllCanBuyClicked(object sender, System.EventArgs e)
		{
			EnableAllCanBuy( false );
			OnScenarioChanged();
		}
		private void OnSelectAllCanSellClicked(object sender, System.EventArgs e)
		{
			EnableAllCanSell( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllCanSellClicked(object sender, System.EventArgs e)
		{
			EnableAllCanSell( false );
			OnScenarioChanged();
		}
		private void OnSelectAllBuildingToolsClicked(object sender, System.EventArgs e)
		{
			EnableAllBuildingTools( true );
			OnScenarioChanged();
		}
		private void OnUnselectAllBuildingToolsClicked(object sender, System.EventArgs e)
		{
			EnableAllBuildingTools( false );
			OnScenarioChanged();
		}
		private void OnMapTypeChanged(object sender, System.EventArgs e)
		{
			// Switching between radio buttons raises this event on both the button being unchecked
			// and the one being checked. Acting only when the sender is checked makes
			// UpdateMapType and OnScenarioChanged run once per switch instead of twice.
			if( ((RadioButton)sender).Checked == true )
			{
				UpdateMapType();
				OnScenarioChanged();
			}
		}
		private void OnStartingGoodsTreasuryChanged(object sender, System.EventArgs e)
		{
			// Each starting-goods handler refreshes the display for its own building, then flags
			// the change. The values reach the model only through SaveStartingGoods when the
			// dialog closes.
			UpdateStartingGoodsTreasury();
			OnScenarioChanged();
		}
		private void OnStartingGoodsStockpileChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsStockpile();
			OnScenarioChanged();
		}
		private void OnStartingGoodsGranaryChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsGranary();
			OnScenarioChanged();
		}
		private void OnStartingGoodsInnChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsInn();
			OnScenarioChanged();
		}
		private void OnStartingGoodsArmouryChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsArmoury();
			OnScenarioChanged();
		}
		private void OnStartingGoodsKeepChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsKeep();
			OnScenarioChanged();
		}
		private void OnStartingGoodsChurchChanged(object sender, System.EventArgs e)
		{
			UpdateStartingGoodsChurch();
			OnScenarioChanged();
		}
		private void OnAvailabilityChanged(object sender, System.EventArgs e)
		{
			// Availability checkboxes need no immediate update, because SaveAvailability reads
			// every box on close. This handler only flags the scenario as modified.
			OnScenarioChanged();
		}
		private void OnMissionBriefingScreenshotButtonClicked(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if( dialog != null )
			{
				// The filter alternates description and pattern, giving five single-extension
				// image choices. Only the first entry is selected when the dialog opens.
				dialog.Filter = "JPEG files|*.jpg|BMP files|*.bmp|GIF files|*.gif|PNG files|*.png|TIFF files|*.tif";
				dialog.Title = LocalisationManager.Instance().GetString("DIALOG_SCENARIO_PICK_SCREENSHOT_IMAGE");
				dialog.CheckFileExists = true;
				// The picker opens in the folder stored under the LastSaveFolder setting.
				dialog.InitialDirectory = AppSettings.GetSettingString("LastSaveFolder");
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					Bitmap img = new Bitmap( dialog.FileName );
					// Both dimensions must be at most 1024 pixels, inclusive. A 1024×768 image
					// passes, but a 1025×600 image fails and shows the warning instead.
					if( ( img != null ) &&
						( img.Width <= 1024 ) &&
						( img.Height <= 1024 ) )
					{
						// The same Bitmap instance is shown in the dialog and stored as
						// SnapshotBitmap on the mission briefing, so the preview and the model
						// refer to one object.
						SetScreenshotImage( img );
						ScenarioEditor.Instance().GetMissionBriefing().SnapshotBitmap = img;
						OnScenarioChanged();
					}
					else
					{
						// A rejected image leaves the current screenshot and the modified flag
						// unchanged.
						MessageBox.Show( LocalisationManager.Instance().GetString("DIALOG_SCENARIO_IMAGE_WARNING") );
					}
				}
			}
		}
		/// <summary>
		/// This follows the same pick, size-check and store sequence as the screenshot handler, but
		/// stores into SetArtImage and the briefing's ArtBitmap.
		/// </summary>
		private void OnMissionBriefingArtButtonClicked(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if( dialog != null )
			{
				dialog.Filter = "JPEG files|*.jpg|BMP files|*.bmp|GIF files|*.gif|PNG files|*.png|TIFF files|*.tif";
				dialog.Title = LocalisationManager.Instance().GetString("DIALOG_SCENARIO_PICK_ART_IMAGE");
				dialog.CheckFileExists = true;
				dialog.InitialDirectory = AppSettings.GetSettingString("LastSaveFolder");
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					Bitmap img = new Bitmap( dialog.FileName );
					if( ( img != null ) &&
						( img.Width <= 1024 ) &&
						( img.Height <= 1024 ) )
					{
						SetArtImage( img );
						// The picture from the file is assigned as the briefing's ArtBitmap, the
						// same object passed to SetArtImage above.
						ScenarioEditor.Instance().GetMissionBriefing().ArtBitmap = img;
						OnScenarioChanged();
					}
					else
					{
						MessageBox.Show( LocalisationManager.Instance().GetString("DIALOG_SCENARIO_IMAGE_WARNING") );
					}
				}
			}
		}

		
		private void UpdateVisibilityForGeneralPublic()
		{
			// In release mode the game type group and the Historical map-type radio button are
			// hidden. Nothing in this method makes them visible again, and outside release mode
			// their visibility is left as it is.
			if( MainForm.Instance().IsInReleaseMode() == true )
			{
				// Hide the game type group and the Historical Scenario radio button
				groupBoxGameType.Visible = false;
				radioButtonScenarioTypeHistorical.Visible = false;
			}
		}
		
		/// <summary>
		/// Copies the map page controls into the shared MapSettings object. In each radio group the
		/// first checked button, in the order tested here, decides the value. If none is checked,
		/// the earlier value in the settings is kept.
		/// </summary>
		private void SaveMapSettings()
		{
			MapSettings settings = ScenarioEditor.Instance().GetMapSettings();

			// Map type
			if( radioButtonScenarioTypeMission.Checked )
			{
				settings.MapType = MapSettings.EMapType.MISSION;
			}
			else if( radioButtonScenarioTypeMultiplayer.Checked )
			{
				settings.MapType = MapSettings.EMapType.MULTIPLAYER;
			}
			else if( radioButtonScenarioTypeFreebuild.Checked )
			{
				settings.MapType = MapSettings.EMapType.FREEBUILD;
			}
			else if( radioButtonScenarioTypeHistorical.Checked )
			{
				settings.MapType = MapSettings.EMapType.HISTORICAL;
			}
			
			// Mission type
			if( radioButtonMissionMilitary.Checked )
			{
				settings.MissionType = MapSettings.EMissionType.MILITARY;
			}
			else if( radioButtonMissionEconomic.Checked )
			{
				settings.MissionType = MapSettings.EMissionType.ECONOMIC;
			}

			// Multiplayer Settings
			settings.MultiplayerBalanced = radioButtonMultiplayerBalanced.Checked;
			if( radioButtonMultiplayerLastManStanding.Checked )
			{
				settings.MultiplayerGameType = MapSettings.EMultiplayerGameType.LAST_MAN_STANDING;
			}
			else if( radioButtonMultiplayerKingOfTheHill.Checked )
			{
				settings.MultiplayerGameType = MapSettings.EMultiplayerGameType.KING_OF_THE_HILL;
			}
			else if( radioButtonMultiplayerCaptureTheFlag.Checked )
			{
				settings.MultiplayerGameType = MapSettings.EMultiplayerGameType.CAPTURE_THE_FLAG;
			}
			else if( radioButtonMultiplayerCoronation.Checked )
			{
				settings.MultiplayerGameType = MapSettings.EMultiplayerGameType.CORONATION;
			}

			// Freebuild Settings
			settings.FreebuildRandomEventsEnabled = checkBoxFreebuildRandomEvents.Checked;
		}
		
		/// <summary>
		/// Each radio button is set from an equality test, so exactly one button per group ends up
		/// checked when the stored value matches one of them. A value that matches none leaves
		/// every button in that group unchecked.
		/// </summary>
		private void LoadMapSettings()
		{
			MapSettings settings = ScenarioEditor.Instance().GetMapSettings();

			// Map type
			radioButtonScenarioTypeMission.Checked = ( settings.MapType == MapSettings.EMapType.MISSION );
			radioButtonScenarioTypeMultiplayer.Checked = ( settings.MapType == MapSettings.EMapType.MULTIPLAYER );
			radioButtonScenarioTypeFreebuild.Checked = ( settings.MapType == MapSettings.EMapType.FREEBUILD );
			radioButtonScenarioTypeHistorical.Checked = ( settings.MapType == MapSettings.EMapType.HISTORICAL );
			
			// Mission type
			radioButtonMissionMilitary.Checked = ( settings.MissionType == MapSettings.EMissionType.MILITARY );
			radioButtonMissionEconomic.Checked = ( settings.MissionType == MapSettings.EMissionType.ECONOMIC );
			
			// Multiplayer settings
			radioButtonMultiplayerBalanced.Checked = ( settings.MultiplayerBalanced == true );
			// Balanced and Unbalanced are set from opposite tests on the same bool, so exactly one
			// of the two is always checked after loading.
			radioButtonMultiplayerUnbalanced.Checked = ( settings.MultiplayerBalanced == false );
			radioButtonMultiplayerLastManStanding.Checked = ( settings.MultiplayerGameType == MapSettings.EMultiplayerGameType.LAST_MAN_STANDING );
			radioButtonMultiplayerKingOfTheHill.Checked = ( settings.MultiplayerGameType == MapSettings.EMultiplayerGameType.KING_OF_THE_HILL );
			radioButtonMultiplayerCaptureTheFlag.Checked = ( settings.MultiplayerGameType == MapSettings.EMultiplayerGameType.CAPTURE_THE_FLAG );
			radioButtonMultiplayerCoronation.Checked = ( settings.MultiplayerGameType == MapSettings.EMultiplayerGameType.CORONATION );

			// Freebuild settings		
			checkBoxFreebuildRandomEvents.Checked = settings.FreebuildRandomEventsEnabled;
			
			// UpdateMapType runs after all radio buttons are set, so it sees the loaded map type
			// rather than whatever was selected before.
			UpdateMapType();
		}
		

		/// <summary>
		/// Each goods slot index from 0 to 27 is paired with one control, 28 slots in all.
		/// LoadStartingGoods uses the same index-to-control pairing, and the two must be changed
		/// together or values will swap places. Decimal.ToInt32 truncates toward zero, so a value
		/// of 12.7 would be stored as 12.
		/// </summary>
		private void SaveStartingGoods()
		{
			StartingGoods goods = ScenarioEditor.Instance().GetStartingGoods();
			
			goods.SetGoods( 0 , Decimal.ToInt32( numericUpDownGold.Value ) );
			goods.SetGoods( 1 , Decimal.ToInt32( numericUpDownHonour.Value ) );
			goods.SetGoods( 2 , Decimal.ToInt32( numericUpDownWood.Value ) );
			goods.SetGoods( 3 , Decimal.ToInt32( numericUpDownStone.Value ) );
			goods.SetGoods( 4 , Decimal.ToInt32( numericUpDownIron.Value ) );
			goods.SetGoods( 5 , Decimal.ToInt32( numericUpDownPitch.Value ) );
			goods.SetGoods( 6 , Decimal.ToInt32( numericUpDownWheat.Value ) );
			goods.SetGoods( 7 , Decimal.ToInt32( numericUpDownFlour.Value ) );
			goods.SetGoods( 8 , Decimal.ToInt32( numericUpDownHops.Value ) );
			goods.SetGoods( 9 , Decimal.ToInt32( numericUpDownWool.Value ) );
			goods.SetGoods( 10 , Decimal.ToInt32( numericUpDownApples.Value ) );
			goods.SetGoods( 11 , Decimal.ToInt32( numericUpDownCheese.Value ) );
			goods.SetGoods( 12 , Decimal.ToInt32( numericUpDownMeat.Value ) );
			goods.SetGoods( 13 , Decimal.ToInt32( numericUpDownBread.Value ) );
			goods.SetGoods( 14 , Decimal.ToInt32( numericUpDownAle.Value ) );
			goods.SetGoods( 15 , Decimal.ToInt32( numericUpDownSpears.Value ) );
			goods.SetGoods( 16 , Decimal.ToInt32( numericUpDownPikes.Value ) );
			goods.SetGoods( 17 , Decimal.ToInt32( numericUpDownBows.Value ) );
			goods.SetGoods( 18 , Decimal.ToInt32( numericUpDownCrossbows.Value ) );
			goods.SetGoods( 19 , Decimal.ToInt32( numericUpDownSwords.Value ) );
			goods.SetGoods( 20 , Decimal.ToInt32( numericUpDownMaces.Value ) );
			goods.SetGoods( 21 , Decimal.ToInt32( numericUpDownArmour.Value ) );
			goods.SetGoods( 22 , Decimal.ToInt32( numericUpDownVenison.Value ) );
			goods.SetGoods( 23 , Decimal.ToInt32( numericUpDownHoney.Value ) );			
			goods.SetGoods( 24 , Decimal.ToInt32( numericUpDownClothes.Value ) );
			goods.SetGoods( 25 , Decimal.ToInt32( numericUpDownWine.Value ) );
			goods.SetGoods( 26 , Decimal.ToInt32( numericUpDownVegetable.Value ) );
			goods.SetGoods( 27 , Decimal.ToInt32( numericUpDownCandles.Value ) );			
		}
		
		/// <summary>
		/// Setting NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies
		/// outside the control's Minimum to Maximum range. Every stored amount must therefore fit
		/// its control's range, or loading stops at that slot.
		/// </summary>
		private void LoadStartingGoods()
		{
			StartingGoods goods = ScenarioEditor.Instance().GetStartingGoods();
			
			numericUpDownGold.Value = goods.GetGoods( 0 );
			numericUpDownHonour.Value = goods.GetGoods( 1 );
			numericUpDownWood.Value = goods.GetGoods( 2 );
			numericUpDownStone.Value = goods.GetGoods( 3 );
			numericUpDownIron.Value = goods.GetGoods( 4 );
			numericUpDownPitch.Value = goods.GetGoods( 5 );
			numericUpDownWheat.Value = goods.GetGoods( 6 );
			numericUpDownFlour.Value = goods.GetGoods( 7 );
			numericUpDownHops.Value = goods.GetGoods( 8 );
			numericUpDownWool.Value = goods.GetGoods( 9 );
			numericUpDownApples.Value = goods.GetGoods( 10 );
			numericUpDownCheese.Value = goods.GetGoods( 11 );
			numericUpDownMeat.Value = goods.GetGoods( 12 );
			numericUpDownBread.Value = goods.GetGoods( 13 );
			numericUpDownAle.Value = goods.GetGoods( 14 );
			numericUpDownSpears.Value = goods.GetGoods( 15 );
			numericUpDownPikes.Value = goods.GetGoods( 16 );
			numericUpDownBows.Value = goods.GetGoods( 17 );
			numericUpDownCrossbows.Value = goods.GetGoods( 18 );
			numericUpDownSwords.Value = goods.GetGoods( 19 );
			numericUpDownMaces.Value = goods.GetGoods( 20 );
			numericUpDownArmour.Value = goods.GetGoods( 21 );
			numericUpDownVenison.Value = goods.GetGoods( 22 );
			numericUpDownHoney.Value = goods.GetGoods( 23 );
			numericUpDownClothes.Value = goods.GetGoods( 24 );
			numericUpDownWine.Value = goods.GetGoods( 25 );
			numericUpDownVegetable.Value = goods.GetGoods( 26 );
			numericUpDownCandles.Value = goods.GetGoods( 27 );

			// The per-building displays are refreshed only after all 28 values are in place, so
			// each one reads the final amounts rather than a partly loaded mix.
			UpdateStartingGoodsTreasury();
			UpdateStartingGoodsStockpile();
			UpdateStartingGoodsGranary();
			UpdateStartingGoodsInn();
			UpdateStartingGoodsArmoury();
			UpdateStartingGoodsKeep();
			UpdateStartingGoodsChurch();
		}
		
		/// <summary>
		/// Writes every availability checkbox into the shared Availability object on every save,
		/// whether or not it changed. Each line pairs one Bitfield constant with one checkbox. That
		/// pairing is the only link between them, so it must stay in step with LoadAvailability.
		/// </summary>
		private void SaveAvailability()
		{
			Availability availability = ScenarioEditor.Instance().GetAvailability();
		
			// Resources
			availability.EnableItem( Bitfield.EBIT_WOOD_CAMP , checkBoxWoodCamp.Checked );
			availability.EnableItem( Bitfield.EBIT_QUARRY , checkBoxQuarry.Checked );
			availability.EnableItem( Bitfield.EBIT_IRON_MINE , checkBoxIronMine.Checked );
			availability.EnableItem( Bitfield.EBIT_PITCH_RIG , checkBoxPitchRig.Checked );
			availability.EnableItem( Bitfield.EBIT_APPLE_FARM , checkBoxAppleFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_DAIRY_FARM , checkBoxDairyFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_PIG_FARM , checkBoxPigFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_WHEAT_FARM , checkBoxWheatFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_WINDMILL , checkBoxWindmill.Checked );
			availability.EnableItem( Bitfield.EBIT_BAKERY , checkBoxBakery.Checked );
			availability.EnableItem( Bitfield.EBIT_HOPS_FARM , checkBoxHopsFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_BREWERY , checkBoxBrewery.Checked );
			availability.EnableItem( Bitfield.EBIT_CHANDLER , checkBoxChandler.Checked );
			// The bit and checkbox names here do not match word for word. The pairing written on
			// this line is what connects them, not the names.
			availability.EnableItem( Bitfield.EBIT_HORSE_MILL , checkBoxOxTether.Checked );
			
			availability.EnableItem( Bitfield.EBIT_POLETURNER , checkBoxPoleturner.Checked );
			availability.EnableItem( Bitfield.EBIT_WEAPONSMITH , checkBoxWeaponsmith.Checked );
			availability.EnableItem( Bitfield.EBIT_FLETCHER , checkBoxFletcher.Checked );
			availability.EnableItem( Bitfield.EBIT_ARTILLATOR , checkBoxArtilator.Checked );
			availability.EnableItem( Bitfield.EBIT_FORGER , checkBoxForger.Checked );
			availability.EnableItem( Bitfield.EBIT_BLACKSMITH , checkBoxBlacksmith.Checked );
			availability.EnableItem( Bitfield.EBIT_ARMORER , checkBoxArmourer.Checked );
			availability.EnableItem( Bitfield.EBIT_ARMOURY , checkBoxArmoury.Checked );
			
			availability.EnableItem( Bitfield.EBIT_HUNTERS , checkBoxHuntersPost.Checked );
			availability.EnableItem( Bitfield.EBIT_SHEEP_FARM , checkBoxSheepFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_TAILOR , checkBoxTailors.Checked );
			availability.EnableItem( Bitfield.EBIT_APIARY , checkBoxApiary.Checked );
			availability.EnableItem( Bitfield.EBIT_VEG_FARM , checkBoxVegetableFarm.Checked );
			availability.EnableItem( Bitfield.EBIT_VINEYARD , checkBoxVinyard.Checked );
			
			// Weapons and Defences
			availability.EnableItem( Bitfield.EBIT_BARRACKS , checkBoxBarracks.Checked );
			availability.EnableItem( Bitfield.EBIT_ENGINEER , checkBoxEngineersGuild.Checked );
			availability.EnableItem( Bitfield.EBIT_STABLE , checkBoxStable.Checked );
			availability.EnableItem( Bitfield.EBIT_SIEGE_CAMP , checkBoxSiegeCamp.Checked );
			availability.EnableItem( Bitfield.EBIT_WAR_DOGS , checkBoxWarDogs.Checked );
			availability.EnableItem( Bitfield.EBIT_OIL_SMELTER , checkBoxOilSmelter.Checked );
			
			// These five bits are each paired with a differently named checkbox. Keep each pair
			// together when editing.
			availability.EnableItem( Bitfield.EBIT_CATAPULT_1 , checkBoxMangonel.Checked );
			availability.EnableItem( Bitfield.EBIT_CATAPULT_2 , checkBoxBallista.Checked );
			availability.EnableItem( Bitfield.EBIT_CATAPULT_H , checkBoxHarpoon.Checked );
			availability.EnableItem( Bitfield.EBIT_CATAPULT_M , checkBoxHayBaleThrower.Checked );
			availability.EnableItem( Bitfield.EBIT_CATAPULT_O , checkBoxRollingLogs.Checked );
			
			availability.EnableItem( Bitfield.EBIT_STAKE_TRAP , checkBoxStakeTrap.Checked );
			availability.EnableItem( Bitfield.EBIT_MANTRAP , checkBoxManTrap.Checked );
			availability.EnableItem( Bitfield.EBIT_BRAZIER , checkBoxBrazier.Checked );
			availability.EnableItem( Bitfield.EBIT_HOARDING , checkBoxHoarding.Checked );
			availability.EnableItem( Bitfield.EBIT_BEACON_TOWER , checkBoxBeaconTower.Checked );
			
			// Structures
			availability.EnableItem( Bitfield.EBIT_PALISADE , checkBoxWoodenWall.Checked );
			availability.EnableItem( Bitfield.EBIT_WOODEN_FLOOR , checkBoxWoodenPlatform.Checked );
			availability.EnableItem( Bitfield.EBIT_WOODEN_TOWER , checkBoxWoodenTower.Checked );
			availability.EnableItem( Bitfield.EBIT_GATE , checkBoxWoodenGate.Checked );
			
			availability.EnableItem( Bitfield.EBIT_STONE_WALL , checkBoxStoneWall.Checked );
			availability.EnableItem( Bitfield.EBIT_CURTAIN_1 , checkBoxCurtainWall.Checked );
			availability.EnableItem( Bitfield.EBIT_CURTAIN_2 , checkBoxBastions.Checked );
			availability.EnableItem( Bitfield.EBIT_TOWN_GATE , checkBoxTownGate.Checked );
			availability.EnableItem( Bitfield.EBIT_CASTLE_GATE , checkBoxMainGate.Checked );
			availability.EnableItem( Bitfield.EBIT_BARBICAN , checkBoxBarbican.Checked );
			availability.EnableItem( Bitfield.EBIT_MOATCORNER , checkBoxMoat.Checked );
			availability.EnableItem( Bitfield.EBIT_PITTCORNER , checkBoxPitchDitch.Checked );
			
			availability.EnableItem( Bitfield.EBIT_WATCH_TOWER , checkBoxWatchTower.Checked );
			availability.EnableItem( Bitfield.EBIT_SQUARE_TOWER , checkBoxSquareTower.Checked );
			availability.EnableItem( Bitfield.EBIT_ROUND_TOWER , checkBoxRoundTower.Checked );
			availability.EnableItem( Bitfield.EBIT_ENGINEER_TOWER , checkBoxEngineTower.Checked );
			availability.EnableItem( Bitfield.EBIT_GREAT_TOWER , checkBoxGreatTower.Checked );
			availability.EnableItem( Bitfield.EBIT_ROYAL_TOWER , checkBoxRoyalTower.Checked );
			availability.EnableItem( Bitfield.EBIT_STAIRS , checkBoxStairs.Checked );
			availability.EnableItem( Bitfield.EBIT_GATE_KEEP , checkBoxCurtainGateHouse.Checked );
			
			availability.EnableItem( Bitfield.EBIT_INN , checkBoxInn.Checked );
			availability.EnableItem( Bitfield.EBIT_CHURCH , checkBoxChurch.Checked );
			availability.EnableItem( Bitfield.EBIT_HOVEL , checkBoxHovel.Checked );
			availability.EnableItem( Bitfield.EBIT_MARKET , checkBoxMarket.Checked );
			availability.EnableItem( Bitfield.EBIT_APOTH , checkBoxApothecary.Checked );
			availability.EnableItem( Bitfield.EBIT_WELL , checkBoxWell.Checked );
			availability.EnableItem( Bitfield.EBIT_STATUE , checkBoxStatues.Checked );
			availability.EnableItem( Bitfield.EBIT_MONUMENT , checkBoxMonuments.Checked );
			availability.EnableItem( Bitfield.EBIT_PUNISH1 , checkBoxPunishments1.Checked );
			availability.EnableItem( Bitfield.EBIT_PUNISH2 , checkBoxPunishments2.Checked );
			availability.EnableItem( Bitfield.EBIT_REWARD , checkBoxRewards.Checked );
			availability.EnableItem( Bitfield.EBIT_GARDEN , checkBoxGardens.Checked );
			availability.EnableItem( Bitfield.EBIT_DECORATION , checkBoxDecorations.Checked );
			availability.EnableItem( Bitfield.EBIT_BANNER , checkBoxBanners.Checked );
			
			// Units
			availability.EnableItem( Bitfield.EBIT_PEASANT , checkBoxPeasants.Checked );
			availability.EnableItem( Bitfield.EBIT_RECRUIT , checkBoxMenAtArms.Checked );
			availability.EnableItem( Bitfield.EBIT_BOWMAN , checkBoxArchers.Checked );
			availability.EnableItem( Bitfield.EBIT_CROSSBOWMAN , checkBoxCrossbowmen.Checked );
			availability.EnableItem( Bitfield.EBIT_MACEMAN , checkBoxMacemen.Checked );
			availability.EnableItem( Bitfield.EBIT_PIKEMAN , checkBoxPikemen.Checked );
			availability.EnableItem( Bitfield.EBIT_SWORDMAN , checkBoxSwordsmen.Checked );
			availability.EnableItem( Bitfield.EBIT_RANGER , checkBoxRangers.Checked );
			availability.EnableItem( Bitfield.EBIT_KNIGHT , checkBoxKnights.Checked );
			
			availability.EnableItem( Bitfield.EBIT_LADDERMAN , checkBoxLaddermen.Checked );
			availability.EnableItem( Bitfield.EBIT_SAPPER , checkBoxSappers.Checked );
			availability.EnableItem( Bitfield.EBIT_CATAPULT , checkBoxCatapults.Checked );
			availability.EnableItem( Bitfield.EBIT_TREBUCHET , checkBoxTrebuchets.Checked );
			availability.EnableItem( Bitfield.EBIT_SIEGE_TOWER , checkBoxSiegeTowers.Checked );
			availability.EnableItem( Bitfield.EBIT_BATTERING_RAM , checkBoxBatteringRams.Checked );
			availability.EnableItem( Bitfield.EBIT_MANTLET , checkBoxMantlets.Checked );
			availability.EnableItem( Bitfield.EBIT_FIRECART , checkBoxBurningCarts.Checked );
			
			// Markets
			availability.EnableItem( Bitfield.EBIT_BUY_WOOD , checkBoxBuyWood.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_STONE , checkBoxBuyStone.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_IRON , checkBoxBuyIron.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_PITCH , checkBoxBuyPitch.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_WHEAT , checkBoxBuyWheat.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_FLOUR , checkBoxBuyFlour.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_WOOL , checkBoxBuyWool.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_HOPS , checkBoxBuyHops.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_ALE , checkBoxBuyAle.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_APPLES , checkBoxBuyApples.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_CHEESE , checkBoxBuyCheese.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_MEAT , checkBoxBuyMeat.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_BREAD , checkBoxBuyBread.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_SPEAR , checkBoxBuySpears.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_BOW , checkBoxBuyBows.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_XBOW , checkBoxBuyCrossbows.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_PIKE , checkBoxBuyPikes.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_MACE , checkBoxBuyMaces.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_SWORD , checkBoxBuySwords.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_LEATHER , checkBoxBuyArmour.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_CANDLES , checkBoxBuyCandles.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_VENISON , checkBoxBuyVenison.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_HONEY , checkBoxBuyHoney.Checked );			
			availability.EnableItem( Bitfield.EBIT_BUY_VEGETABLES , checkBoxBuyVegetables.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_CLOTHES , checkBoxBuyClothes.Checked );
			availability.EnableItem( Bitfield.EBIT_BUY_WINE , checkBoxBuyWine.Checked );
			
			// The sell list pairs each good in the same order as the buy list above. A new
			// tradeable good needs a line in both lists.
			availability.EnableItem( Bitfield.EBIT_SELL_WOOD , checkBoxSellWood.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_STONE , checkBoxSellStone.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_IRON , checkBoxSellIron.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_PITCH , checkBoxSellPitch.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_WHEAT , checkBoxSellWheat.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_FLOUR , checkBoxSellFlour.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_WOOL , checkBoxSellWool.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_HOPS , checkBoxSellHops.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_ALE , checkBoxSellAle.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_APPLES , checkBoxSellApples.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_CHEESE , checkBoxSellCheese.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_MEAT , checkBoxSellMeat.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_BREAD , checkBoxSellBread.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_SPEAR , checkBoxSellSpears.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_BOW , checkBoxSellBows.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_XBOW , checkBoxSellCrossbows.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_PIKE , checkBoxSellPikes.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_MACE , checkBoxSellMaces.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_SWORD , checkBoxSellSwords.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_LEATHER , checkBoxSellArmour.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_CANDLES , checkBoxSellCandles.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_VENISON , checkBoxSellVenison.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_HONEY , checkBoxSellHoney.Checked );			
			availability.EnableItem( Bitfield.EBIT_SELL_VEGETABLES , checkBoxSellVegetables.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_CLOTHES , checkBoxSellClothes.Checked );
			availability.EnableItem( Bitfield.EBIT_SELL_WINE , checkBoxSellWine.Checked );

			// Building tools
			availability.EnableItem( Bitfield.EBIT_REPAIR_BUILDING , checkBoxRepairBuilding.Checked );
			availability.EnableItem( Bitfield.EBIT_DELETE_BUILDING , checkBoxDeleteBuilding.Checked );
		}
	}
}
