/*
 * Copies scenario settings between the shared Scenario.ScenarioEditor.Instance() and this dialog's
 * controls, and keeps derived labels and panels in step with user input. LoadAvailability and
 * LoadBriefingSettings push the editor's availability flags, briefing images and description into
 * check boxes, picture boxes and a text box, while SaveBriefingSettings writes only the
 * description back. The event grid helpers add, edit or delete events through the same editor,
 * then rebuild the grid with PopulateEventGrid and mark the main form's scene dirty through
 * OnScenarioChanged. The EnableAll helpers set whole groups of availability boxes at once, and the
 * UpdateStartingGoods helpers sum numeric inputs into per-store total labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StrongholdBase;
using StrongholdScenario;

namespace MapEditor
{
    public partial class ScenarioDialog : System.Windows.Forms.Form
    {
        #region Private methods

        /// <summary>
        /// Sets every availability check box from the editor's current Availability object, one
        /// IsItemEnabled lookup per box, so the dialog shows the stored state rather than whatever
        /// the designer defaults were. Each assignment that changes a box's state raises that box's
        /// CheckedChanged event, so any handler wired to these boxes runs during loading. The boxes
        /// are grouped exactly as the EnableAll helpers below group them.
        /// </summary>
        private void LoadAvailability()
        {
            // The availability is fetched fresh from the singleton editor on each call, so
            // reloading after the scenario changes picks up the new object.
            Scenario.Availability pAvailability = Scenario.ScenarioEditor.Instance().GetAvailability();

            // (food).
            checkBoxWoodCamp.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Woodcutter);
            // The group headed food also starts with the woodcutter, stonecutter, iron mine and
            // pitch rig entries; EnableAllFood toggles this same set of fourteen boxes.
            checkBoxQuarry.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Stonecutter);
            checkBoxIronMine.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_IronMine);
            checkBoxPitchRig.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_PitchRig);
            checkBoxAppleFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_AppleFarm);
            checkBoxDairyFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_DairyFarm);
            checkBoxPigFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_PigFarm);
            checkBoxWheatFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WheatFarm);
            checkBoxWindmill.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Windmill);
            checkBoxBakery.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Bakery);
            checkBoxHopsFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_HopsFarm);
            checkBoxBrewery.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Brewery);
            checkBoxChandler.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Chandler);
            checkBoxOxTether.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_OxTether);

            // (weapons).
            checkBoxPoleturner.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_PoleTurner);
            checkBoxWeaponsmith.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Weaponsmith);
            checkBoxFletcher.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Fletcher);
            checkBoxArtilator.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Artilator);
            checkBoxForger.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Forger);
            checkBoxBlacksmith.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Blacksmith);
            checkBoxArmourer.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Armourer);
            checkBoxArmoury.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Armoury);
            checkBoxHuntersPost.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_HuntersPost);
            checkBoxSheepFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SheepFarm);
            checkBoxTailors.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Tailors);
            checkBoxApiary.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Apiary);
            checkBoxVegetableFarm.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_VegetableFarm);
            checkBoxVinyard.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Vinyard);

            // Defences.
            checkBoxBarracks.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_PersonnelBarracks);
            checkBoxEngineersGuild.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_EngineersGuild);
            checkBoxStable.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Stable);
            checkBoxSiegeCamp.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SiegeCamp);
            checkBoxWarDogs.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WarDogs);
            checkBoxOilSmelter.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_OilSmelter);
            checkBoxMangonel.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Mangonel);
            checkBoxBallista.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Ballista);
            // The box named checkBoxHarpoon mirrors B_SiegeTent; keep this pairing whenever the
            // box is mapped back to an availability item.
            checkBoxHarpoon.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SiegeTent);
            checkBoxHayBaleThrower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_HayBaleThrower);
            checkBoxRollingLogs.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_RollingLogs);
            checkBoxStakeTrap.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_StakeTrap);
            checkBoxManTrap.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_ManTrap);
            checkBoxBrazier.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Brazier);
            checkBoxHoarding.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Hoarding);
            // checkBoxBeaconTower mirrors B_GuardWatchPost, so the box name and the enum member
            // differ here too.
            checkBoxBeaconTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_GuardWatchPost);

            // Castle.
            checkBoxWoodenWall.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WoodWall);
            // Several castle boxes pair with enum members of other names: WoodenPlatform with
            // B_WoodDoubleWall, CurtainWall with B_StoneDoubleWall, Bastions with
            // B_StoneCornerWall and TownGate with B_StoneGate.
            checkBoxWoodenPlatform.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WoodDoubleWall);
            checkBoxWoodenTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WoodTower);
            checkBoxWoodenGate.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_WoodGate);
            checkBoxStoneWall.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_StoneWall);
            checkBoxCurtainWall.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_StoneDoubleWall);
            checkBoxBastions.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_StoneCornerWall);
            checkBoxTownGate.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_StoneGate);
            checkBoxMainGate.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SingleGatehouseWall);
            checkBoxBarbican.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_DoubleGatehouseWall);
            checkBoxMoat.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Moat);
            checkBoxPitchDitch.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_PitchDitch);
            checkBoxWatchTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_LookoutWoodTower);
            checkBoxSquareTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SquareCornerTower);
            checkBoxRoundTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_RoundCornerTower);
            // The tower boxes are shifted against the enum names: EngineTower reads B_SquareTower,
            // GreatTower reads B_RoundTower and RoyalTower reads B_SingleGatehouseTower, while
            // SquareTower and RoundTower read the corner tower members.
            checkBoxEngineTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SquareTower);
            checkBoxGreatTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_RoundTower);
            checkBoxRoyalTower.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_SingleGatehouseTower);
            checkBoxStairs.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Stairs);
            checkBoxCurtainGateHouse.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_DoubleGatehouseTower);

            // Town.
            checkBoxInn.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Inn);
            // checkBoxChurch mirrors B_Chapel.
            checkBoxChurch.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Chapel);
            checkBoxHovel.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Hovel);
            checkBoxMarket.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Market);
            checkBoxApothecary.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Apothecary);
            checkBoxWell.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Well);
            checkBoxStatues.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Statues);
            checkBoxMonuments.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Monument);
            checkBoxPunishments1.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Punishment1);
            checkBoxPunishments2.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Punishment2);
            checkBoxRewards.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Reward);
            checkBoxGardens.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Gardens);
            checkBoxDecorations.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Decorations);
            checkBoxBanners.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.B_Banners);

            // Barracks.
            checkBoxPeasants.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Peasant);
            checkBoxMenAtArms.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_MenAtArms);
            checkBoxArchers.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Archer);
            checkBoxCrossbowmen.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Crossbowman);
            checkBoxMacemen.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_MaceTunic);
            checkBoxPikemen.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_PikeTunic);
            checkBoxSwordsmen.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_SwordChain);
            checkBoxRangers.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Ranger);
            checkBoxKnights.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Knight);

            // Siege camp.
            checkBoxLaddermen.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Ladderman);
            checkBoxSappers.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Sapper);
            checkBoxCatapults.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Catapult);
            checkBoxTrebuchets.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_Trebuchet);
            checkBoxSiegeTowers.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_SiegeTower);
            checkBoxBatteringRams.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_BatteringRam);
            // checkBoxMantlets mirrors U_TreeSpirit, not a member named after mantlets.
            checkBoxMantlets.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_TreeSpirit);
            checkBoxBurningCarts.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.U_BurningCart);

            // Can Buy.
            checkBoxBuyWood.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Wood);
            checkBoxBuyStone.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Stone);
            checkBoxBuyIron.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Iron);
            checkBoxBuyPitch.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Pitch);
            checkBoxBuyWheat.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Wheat);
            checkBoxBuyFlour.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Flour);
            checkBoxBuyWool.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Wool);
            checkBoxBuyHops.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Hops);
            checkBoxBuyAle.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Ale);
            checkBoxBuyApples.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Apples);
            checkBoxBuyCheese.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Cheese);
            checkBoxBuyMeat.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Meat);
            checkBoxBuyBread.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Bread);
            checkBoxBuySpears.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Spear);
            checkBoxBuyBows.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Bow);
            checkBoxBuyCrossbows.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Crossbow);
            checkBoxBuyPikes.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Pike);
            checkBoxBuyMaces.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Mace);
            checkBoxBuySwords.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Sword);
            checkBoxBuyArmour.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Armour);
            checkBoxBuyCandles.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Candles);
            checkBoxBuyVenison.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Venison);
            checkBoxBuyHoney.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Honey);
            checkBoxBuyVegetables.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Vegetables);
            checkBoxBuyClothes.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Clothes);
            checkBoxBuyWine.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Trade_Wine);

            // Can Sell.
            checkBoxSellWood.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Wood);
            checkBoxSellStone.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Stone);
            checkBoxSellIron.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Iron);
            checkBoxSellPitch.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Pitch);
            checkBoxSellWheat.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Wheat);
            checkBoxSellFlour.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Flour);
            checkBoxSellWool.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Wool);
            checkBoxSellHops.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Hops);
            checkBoxSellAle.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Ale);
            checkBoxSellApples.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Apples);
            checkBoxSellCheese.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Cheese);
            checkBoxSellMeat.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Meat);
            checkBoxSellBread.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Bread);
            checkBoxSellSpears.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Spear);
            checkBoxSellBows.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Bow);
            checkBoxSellCrossbows.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Crossbow);
            checkBoxSellPikes.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Pike);
            checkBoxSellMaces.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Mace);
            checkBoxSellSwords.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Sword);
            checkBoxSellArmour.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Armour);
            checkBoxSellCandles.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Candles);
            checkBoxSellVenison.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Venison);
            checkBoxSellHoney.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Honey);
            checkBoxSellVegetables.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Vegetables);
            checkBoxSellClothes.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Clothes);
            checkBoxSellWine.Checked = pAvailability.IsItemEnabled((int)Materials_e.E_Sell_Wine);

            // Building Tool.
            checkBoxRepairBuilding.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.T_Repair);
            checkBoxDeleteBuilding.Checked = pAvailability.IsItemEnabled((int)BuildingClasses_e.T_Demolition);
        }

        /// <summary>
        /// Writes only the description text back to the editor's mission briefing; the snapshot and
        /// art bitmaps shown by LoadBriefingSettings are not written here.
        /// </summary>
        private void SaveBriefingSettings()
        {
            // The briefing is fetched from the singleton each time, so the text lands on whichever
            // briefing the editor currently holds.
            Scenario.MissionBriefing pBriefing = Scenario.ScenarioEditor.Instance().GetMissionBriefing();

            pBriefing.Description = textBoxMissionDescription.Text;
        }

        /// <summary>
        /// Shows the editor's current briefing: both images go through helpers that choose a size
        /// mode, and the description fills the text box that SaveBriefingSettings later reads back.
        /// </summary>
        private void LoadBriefingSettings()
        {
            Scenario.MissionBriefing pBriefing = Scenario.ScenarioEditor.Instance().GetMissionBriefing();

            // A null SnapshotBitmap clears the picture box image but leaves its previous SizeMode
            // in place.
            SetScreenshotImage(pBriefing.SnapshotBitmap);
            
            SetArtImage(pBriefing.ArtBitmap);
            
            textBoxMissionDescription.Text = pBriefing.Description;
        }

        /// <summary>
        /// Writes one event's day, objective kind, trigger summary and action summary into the four
        /// cells of an existing grid row. A null event leaves the row untouched. The row must
        /// already exist, since Rows[iRowIndex] is indexed without a range check.
        /// </summary>
        private void FillGridRowWithEventData( int iRowIndex, Scenario.Event pEvent )
        {
            if( pEvent != null)
            {
                DataGridViewRow pRow = dataGridViewEvents.Rows[ iRowIndex ];
                
                // Events interpreted as INTERP_ALWAYS show a localised label instead of a day
                // number; any other interpretation shows Day as text.
                if( pEvent.DayInterp == DayInterpretation_e.INTERP_ALWAYS )
                {
                    pRow.Cells[ 0 ].Value = LocalisationManager.Instance().GetString( "DIALOG_EVENT_TIMING_ALWAYS" );
                }
                else
                {
                    pRow.Cells[ 0 ].Value = pEvent.Day.ToString();
                }

                // For an objective, the second cell shows a localised win, lose or neutral label
                // chosen by ObjectiveType.
                if( pEvent.IsObjective == true )
                {
                    // An ObjectiveType outside these three cases matches no branch, so the second
                    // cell keeps whatever value it held before.
                    switch( pEvent.ObjectiveType )
                    {
                        case ObjectiveType_e.OBJ_WIN:
                        {
                            pRow.Cells[ 1 ].Value = LocalisationManager.Instance().GetString( "DIALOG_SCENARIO_WIN_OBJECTIVE" );
                        }
                        break;

                        case ObjectiveType_e.OBJ_LOSE:
                        {
                            pRow.Cells[ 1 ].Value = LocalisationManager.Instance().GetString( "DIALOG_SCENARIO_LOSE_OBJECTIVE" );
                        }
                        break;

                        case ObjectiveType_e.OBJ_FYI:
                        {
                            pRow.Cells[ 1 ].Value = LocalisationManager.Instance().GetString( "DIALOG_SCENARIO_NEUTRAL_OBJECTIVE" );
                        }
                        break;
                    }
                }
                else
                {
                    // Non-objective events get an empty second cell so a reused row drops an
                    // earlier objective label.
                    pRow.Cells[ 1 ].Value = "";
                }
                
                // The trigger and action cells take the event's own concise summary text, so this
                // method does not need to know the trigger or action types.
                pRow.Cells[ 2 ].Value = pEvent.GenerateConciseTriggerText();

                pRow.Cells[ 3 ].Value = pEvent.GenerateConciseActionText();
            }
        }

        /// <summary>
        /// Opens the event editor for a grid row and applies or rolls back the result. A row index
        /// equal to the editor's event count is the extra blank row after the last event and
        /// creates a new event; any smaller non-negative index edits the stored event in place.
        /// Negative indices, such as a header click, do nothing.
        /// </summary>
        private void EditRowOnEventGrid( int iRowIndex )
        {
            if( iRowIndex >= 0 )
            {
                // Example: with three events the grid rows 0 to 2 show them and row 3 is the blank
                // one, so an index of 3 takes the add path.
                if( iRowIndex == Scenario.ScenarioEditor.Instance().GetEventCount() )
                {
                    // We must be editing the virtual row so create a new Event
                    Scenario.Event newEvent = new Scenario.Event();
                    // The dialog works directly on newEvent, so nothing reaches the scenario until
                    // AddEvent below.
                    EventEditorDialog dialog = new EventEditorDialog(newEvent);
                    // A dialog result of Ignore is treated as cancel; any other result still adds
                    // the event only when IsValidEvent passes, so an event whose data was cleared
                    // is dropped as well.
                    if (dialog.ShowDialog(this) != DialogResult.Ignore && newEvent.IsValidEvent() == true)
                    {
                        // we do not use an undo here because that will be handled by a
                        // AddEvent command higher up
                        Scenario.ScenarioEditor.Instance().AddEvent(newEvent);
                        
                        // The grid is rebuilt from the editor after adding so the former blank row
                        // becomes a real event row and a new blank row follows it.
                        PopulateEventGrid();
                        OnScenarioChanged();
                    }
                    else
                    {
                        // the user may have cancelled, or created an event and then deleted all the data,
                        // so we need to free memory to prevent a memory leak
                        if (newEvent != null)
                        {
                            // The rejected event was never handed to the scenario, so it is
                            // disposed here.
                            newEvent.Dispose();
                        }
                    }
                }
                else
                {
                    // Existing events are fetched by the same index the grid uses, so grid rows
                    // and editor order must stay aligned, which the full PopulateEventGrid
                    // rebuilds keep.
                    Scenario.Event pEvent = Scenario.ScenarioEditor.Instance().GetEventByIndex(iRowIndex);

                    if (pEvent != null)
                    {
                        // create a copy of the data (should only be a very shallow copy) 
                        // remember that for editing at the mo everything required is in the Trigger
                        // and Action structures.
                        // we do this so that the modeless dialog can be cancelled and it will roll
                        // back to its previous state.

                        Scenario.Event oldEventData = (Scenario.Event)pEvent.Clone();

                        // The dialog edits pEvent itself, the object held by the scenario, so
                        // changes are live during editing and only the clone taken just before
                        // allows them to be undone.
                        EventEditorDialog dialog = new EventEditorDialog(pEvent);
                        // On Ignore the clone replaces the edited event at the same index,
                        // restoring the pre-dialog data, and the edited object, now no longer
                        // stored, is disposed.
                        if (dialog.ShowDialog(this) == DialogResult.Ignore)
                        {
                            Scenario.ScenarioEditor.Instance().ReplaceEvent(iRowIndex, oldEventData);
                            pEvent.Dispose();
                        }
                        else
                        {
                            // When the edit is kept but leaves the event invalid, the event is
                            // removed from the scenario instead of staying as an empty entry.
                            if (pEvent.IsValidEvent() == false)
                            {
                                // we do not use an undo here because that will be handled by a
                                // AddEvent command higher up
                                Scenario.ScenarioEditor.Instance().RemoveEvent(pEvent);
                            }
                            
                            // free up the copy memory (assuming it was only a shallow copy)
                            if (oldEventData != null)
                            {
                                // Once the edit is kept, the clone is no longer needed and is
                                // disposed.
                                oldEventData.Dispose();
                            }
                        }
                        
                        // Both the cancel and the keep paths rebuild the grid and flag the scene
                        // as changed, so even a cancelled edit marks the scene dirty.
                        PopulateEventGrid();
                        OnScenarioChanged();
                    }
                    else
                    {
                        // Reached only when GetEventByIndex returns null for an index below the
                        // event count.
                        MessageBox.Show("Event sought could not be found while attempting to edit. Serious problem!");
                    }   
                }
            }
        }

        /// <summary>
        /// Removes the event shown at a grid row and refreshes the grid. Negative indices and the
        /// blank row at index equal to the event count are ignored, so deleting on the blank row
        /// does nothing.
        /// </summary>
        private void DeleteRowOnEventGrid( int iRowIndex )
        {
            if( iRowIndex >= 0 )
            {
                // The count is read before deciding, so the check uses the editor's current number
                // of events, not the grid's row count.
                int iEventCount = Scenario.ScenarioEditor.Instance().GetEventCount();

                // don't delete the virtual row
                if( iRowIndex < iEventCount )
                {
                    // The event is looked up by the grid index and then removed by reference.
                    Scenario.Event pEvent = Scenario.ScenarioEditor.Instance().GetEventByIndex(iRowIndex);

                    // we do not use an undo here because that will be handled by a
                    // AddEvent command higher up
                    Scenario.ScenarioEditor.Instance().RemoveEvent(pEvent);
                    // Rebuilding after removal shifts later events up one row, so cached row
                    // indices are stale after this call.
                    PopulateEventGrid();
                    OnScenarioChanged();
                }
            }
        }

        /// <summary>
        /// Marks the main form's scene as having unsaved changes; every add, edit or delete path in
        /// this file ends here.
        /// </summary>
        private void OnScenarioChanged()
        {
            MainForm.Instance().SceneDirty = true;
        }

        /// <summary>
        /// Sets all fourteen boxes of the food group, the same set LoadAvailability fills under
        /// that heading, to one state, for example to tick or clear the whole group at once.
        /// </summary>
        private void EnableAllFood( bool bEnable )
        {
            // (food).
            checkBoxWoodCamp.Checked = bEnable;
            checkBoxQuarry.Checked = bEnable;
            checkBoxIronMine.Checked = bEnable;
            checkBoxPitchRig.Checked = bEnable;
            checkBoxAppleFarm.Checked = bEnable;
            checkBoxDairyFarm.Checked = bEnable;
            checkBoxPigFarm.Checked = bEnable;
            checkBoxWheatFarm.Checked = bEnable;
            checkBoxWindmill.Checked = bEnable;
            checkBoxBakery.Checked = bEnable;
            checkBoxHopsFarm.Checked = bEnable;
            checkBoxBrewery.Checked = bEnable;
            checkBoxChandler.Checked = bEnable;
            checkBoxOxTether.Checked = bEnable;
        }

        /// <summary>
        /// Sets all fourteen weapons group boxes, including the hunters post, sheep farm, tailors,
        /// apiary, vegetable farm and vinyard entries, to the given state.
        /// </summary>
        private void EnableAllWeapons( bool bEnable )
        {
            // (weapons).
            checkBoxPoleturner.Checked = bEnable;
            checkBoxWeaponsmith.Checked = bEnable;
            checkBoxFletcher.Checked = bEnable;
            checkBoxArtilator.Checked = bEnable;
            checkBoxForger.Checked = bEnable;
            checkBoxBlacksmith.Checked = bEnable;
            checkBoxArmourer.Checked = bEnable;
            checkBoxArmoury.Checked = bEnable;
            checkBoxHuntersPost.Checked = bEnable;
            checkBoxSheepFarm.Checked = bEnable;
            checkBoxTailors.Checked = bEnable;
            checkBoxApiary.Checked = bEnable;
            checkBoxVegetableFarm.Checked = bEnable;
            checkBoxVinyard.Checked = bEnable;
        }

        /// <summary>
        /// Sets the sixteen defence boxes to the given state, including checkBoxHarpoon and
        /// checkBoxBeaconTower, whose enum pairings are noted in LoadAvailability.
        /// </summary>
        private void EnableAllDefences( bool bEnable )
        {
            // Defences.
            checkBoxBarracks.Checked = bEnable;
            checkBoxEngineersGuild.Checked = bEnable;
            checkBoxStable.Checked = bEnable;
            checkBoxSiegeCamp.Checked = bEnable;
            checkBoxWarDogs.Checked = bEnable;
            checkBoxOilSmelter.Checked = bEnable;
            checkBoxMangonel.Checked = bEnable;
            checkBoxBallista.Checked = bEnable;
            checkBoxHarpoon.Checked = bEnable;
            checkBoxHayBaleThrower.Checked = bEnable;
            checkBoxRollingLogs.Checked = bEnable;
            checkBoxStakeTrap.Checked = bEnable;
            checkBoxManTrap.Checked = bEnable;
            checkBoxBrazier.Checked = bEnable;
            checkBoxHoarding.Checked = bEnable;
            checkBoxBeaconTower.Checked = bEnable;
        }

        /// <summary>
        /// Sets all twenty castle boxes, walls, gates, towers, moat, pitch ditch and stairs, to the
        /// given state.
        /// </summary>
        private void EnableAllCastle( bool bEnable )
        {
            // Castle.
            checkBoxWoodenWall.Checked = bEnable;
            checkBoxWoodenPlatform.Checked = bEnable;
            checkBoxWoodenTower.Checked = bEnable;
            checkBoxWoodenGate.Checked = bEnable;
            checkBoxStoneWall.Checked = bEnable;
            checkBoxCurtainWall.Checked = bEnable;
            checkBoxBastions.Checked = bEnable;
            checkBoxTownGate.Checked = bEnable;
            checkBoxMainGate.Checked = bEnable;
            checkBoxBarbican.Checked = bEnable;
            checkBoxMoat.Checked = bEnable;
            checkBoxPitchDitch.Checked = bEnable;
            checkBoxWatchTower.Checked = bEnable;
            checkBoxSquareTower.Checked = bEnable;
            checkBoxRoundTower.Checked = bEnable;
            checkBoxEngineTower.Checked = bEnable;
            checkBoxGreatTower.Checked = bEnable;
            checkBoxRoyalTower.Checked = bEnable;
            checkBoxStairs.Checked = bEnable;
            checkBoxCurtainGateHouse.Checked = bEnable;
        }

        /// <summary>
        /// Sets the fourteen town boxes to the given state; the order differs from LoadAvailability
        /// but the set of boxes is the same.
        /// </summary>
        private void EnableAllTown( bool bEnable )
        {
            // Town.
            checkBoxInn.Checked = bEnable;
            checkBoxChurch.Checked = bEnable;
            checkBoxHovel.Checked = bEnable;
            checkBoxMarket.Checked = bEnable;
            checkBoxApothecary.Checked = bEnable;
            checkBoxWell.Checked = bEnable;
            checkBoxRewards.Checked = bEnable;
            checkBoxGardens.Checked = bEnable;
            checkBoxPunishments1.Checked = bEnable;
            checkBoxPunishments2.Checked = bEnable;
            checkBoxMonuments.Checked = bEnable;
            checkBoxStatues.Checked = bEnable;
            checkBoxDecorations.Checked = bEnable;
            checkBoxBanners.Checked = bEnable;
        }

        /// <summary>
        /// Sets the nine barracks unit boxes to the given state.
        /// </summary>
        private void EnableAllBarracks( bool bEnable )
        {
            // Barracks.
            checkBoxPeasants.Checked = bEnable;
            checkBoxMenAtArms.Checked = bEnable;
            checkBoxArchers.Checked = bEnable;
            checkBoxCrossbowmen.Checked = bEnable;
            checkBoxMacemen.Checked = bEnable;
            checkBoxPikemen.Checked = bEnable;
            checkBoxSwordsmen.Checked = bEnable;
            checkBoxRangers.Checked = bEnable;
            checkBoxKnights.Checked = bEnable;
        }

        /// <summary>
        /// Sets the eight siege camp unit boxes to the given state.
        /// </summary>
        private void EnableAllSiegeCamp( bool bEnable )
        {
            // Siege camp.
            checkBoxLaddermen.Checked = bEnable;
            checkBoxSappers.Checked = bEnable;
            checkBoxCatapults.Checked = bEnable;
            checkBoxTrebuchets.Checked = bEnable;
            checkBoxSiegeTowers.Checked = bEnable;
            checkBoxBatteringRams.Checked = bEnable;
            checkBoxMantlets.Checked = bEnable;
            checkBoxBurningCarts.Checked = bEnable;
        }

        /// <summary>
        /// Sets all twenty-six buy boxes, one per trade good, to the given state; the sell boxes
        /// are left alone.
        /// </summary>
        private void EnableAllCanBuy( bool bEnable )
        {
            // Can Buy.
            checkBoxBuyWood.Checked = bEnable;
            checkBoxBuyStone.Checked = bEnable;
            checkBoxBuyIron.Checked = bEnable;
            checkBoxBuyPitch.Checked = bEnable;
            checkBoxBuyWheat.Checked = bEnable;
            checkBoxBuyFlour.Checked = bEnable;
            checkBoxBuyWool.Checked = bEnable;
            checkBoxBuyHops.Checked = bEnable;
            checkBoxBuyAle.Checked = bEnable;
            checkBoxBuyApples.Checked = bEnable;
            checkBoxBuyCheese.Checked = bEnable;
            checkBoxBuyMeat.Checked = bEnable;
            checkBoxBuyBread.Checked = bEnable;
            checkBoxBuySpears.Checked = bEnable;
            checkBoxBuyBows.Checked = bEnable;
            checkBoxBuyCrossbows.Checked = bEnable;
            checkBoxBuyPikes.Checked = bEnable;
            checkBoxBuyMaces.Checked = bEnable;
            checkBoxBuySwords.Checked = bEnable;
            checkBoxBuyArmour.Checked = bEnable;
            checkBoxBuyCandles.Checked = bEnable;
            checkBoxBuyVenison.Checked = bEnable;
            checkBoxBuyHoney.Checked = bEnable;
            checkBoxBuyVegetables.Checked = bEnable;
            checkBoxBuyClothes.Checked = bEnable;
            checkBoxBuyWine.Checked = bEnable;
        }

        /// <summary>
        /// Sets all twenty-six sell boxes to the given state, mirroring EnableAllCanBuy good for
        /// good.
        /// </summary>
        private void EnableAllCanSell( bool bEnable )
        {
            // Can Sell.
            checkBoxSellWood.Checked = bEnable;
            checkBoxSellStone.Checked = bEnable;
            checkBoxSellIron.Checked = bEnable;
            checkBoxSellPitch.Checked = bEnable;
            checkBoxSellWheat.Checked = bEnable;
            checkBoxSellFlour.Checked = bEnable;
            checkBoxSellWool.Checked = bEnable;
            checkBoxSellHops.Checked = bEnable;
            checkBoxSellAle.Checked = bEnable;
            checkBoxSellApples.Checked = bEnable;
            checkBoxSellCheese.Checked = bEnable;
            checkBoxSellMeat.Checked = bEnable;
            checkBoxSellBread.Checked = bEnable;
            checkBoxSellSpears.Checked = bEnable;
            checkBoxSellBows.Checked = bEnable;
            checkBoxSellCrossbows.Checked = bEnable;
            checkBoxSellPikes.Checked = bEnable;
            checkBoxSellMaces.Checked = bEnable;
            checkBoxSellSwords.Checked = bEnable;
            checkBoxSellArmour.Checked = bEnable;
            checkBoxSellCandles.Checked = bEnable;
            checkBoxSellVenison.Checked = bEnable;
            checkBoxSellHoney.Checked = bEnable;
            checkBoxSellVegetables.Checked = bEnable;
            checkBoxSellClothes.Checked = bEnable;
            checkBoxSellWine.Checked = bEnable;
        }

        /// <summary>
        /// Sets only the repair and demolish tool boxes.
        /// </summary>
        private void EnableAllBuildingTools( bool bEnable )
        {
            // Building Tool.
            checkBoxRepairBuilding.Checked = bEnable;
            checkBoxDeleteBuilding.Checked = bEnable;
        }

        /// <summary>
        /// Shows the settings panel that belongs to the checked scenario type radio button and
        /// hides the other three. If none of the four buttons is checked, no branch runs and panel
        /// visibility stays as it was.
        /// </summary>
        private void UpdateMapType()
        {
            if( radioButtonScenarioTypeMission.Checked == true )
            {
                panelMapTypeMission.Visible = true;
                panelMapTypeMultiplayer.Visible= false;
                panelMapTypeFreebuild.Visible = false;
                panelMapTypeHistorical.Visible = false;
            }
            else if( radioButtonScenarioTypeMultiplayer.Checked == true )
            {
                panelMapTypeMission.Visible = false;
                panelMapTypeMultiplayer.Visible = true;
                panelMapTypeFreebuild.Visible = false;
                panelMapTypeHistorical.Visible = false;
            }
            else if( radioButtonScenarioTypeFreebuild.Checked == true )
            {
                panelMapTypeMission.Visible = false;
                panelMapTypeMultiplayer.Visible = false;
                panelMapTypeFreebuild.Visible = true;
                panelMapTypeHistorical.Visible = false;
            }
            else if (radioButtonScenarioTypeHistorical.Checked == true)
            {
                panelMapTypeMission.Visible = false;
                panelMapTypeMultiplayer.Visible = false;
                panelMapTypeFreebuild.Visible = false;
                panelMapTypeHistorical.Visible = true;
            }
        }

        /// <summary>
        /// Shows the treasury total as honour plus gold. decimal.ToInt32 truncates toward zero and
        /// throws OverflowException outside the Int32 range; for example gold 500 and honour 200
        /// give 700.
        /// </summary>
        private void UpdateStartingGoodsTreasury()
        {
            decimal iGold = numericUpDownGold.Value;

            int iTotal = decimal.ToInt32( numericUpDownHonour.Value ) + decimal.ToInt32( iGold );
            labelTreasuryGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// Shows the stockpile total as the sum of wood, stone, iron, pitch, wheat, flour, hops and
        /// wool.
        /// </summary>
        private void UpdateStartingGoodsStockpile()
        {
            decimal iWood = numericUpDownWood.Value;
            decimal iStone = numericUpDownStone.Value;
            decimal iIron = numericUpDownIron.Value;
            decimal iPitch = numericUpDownPitch.Value;
            decimal iWheat = numericUpDownWheat.Value;
            decimal iFlour = numericUpDownFlour.Value;
            decimal iHops = numericUpDownHops.Value;
            decimal iWool = numericUpDownWool.Value;

            // Despite its name, iFoodTotal holds the seven non-wood stockpile goods, and wood is
            // added afterwards; for example wood 100, stone 50 and all else 0 give 50 here and 150
            // in the label.
            int iFoodTotal = decimal.ToInt32(iHops) +
                             decimal.ToInt32( iWool ) +
                             decimal.ToInt32( iFlour ) +
                             decimal.ToInt32( iWheat ) +
                             decimal.ToInt32( iPitch ) +
                             decimal.ToInt32( iIron ) +
                             decimal.ToInt32( iStone );

            int iTotal = decimal.ToInt32( iWood ) + iFoodTotal;
            labelStockpileGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// Shows the granary total as apples plus meat, bread and cheese, each truncated to an int
        /// before adding; for example apples 20 and bread 10 give 30.
        /// </summary>
        private void UpdateStartingGoodsGranary()
        {
            decimal iApple = numericUpDownApples.Value;
            decimal iBread = numericUpDownBread.Value;
            decimal iCheese = numericUpDownCheese.Value;
            decimal iMeat = numericUpDownMeat.Value;

            int iFoodTotal = decimal.ToInt32( iMeat ) +
                             decimal.ToInt32( iBread ) +
                             decimal.ToInt32( iCheese );

            int iTotal = decimal.ToInt32( iApple ) + iFoodTotal;
            labelGranaryGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// The inn holds only ale, so its total is just the ale value.
        /// </summary>
        private void UpdateStartingGoodsInn()
        {
            decimal iAle = numericUpDownAle.Value;

            int iTotal = decimal.ToInt32( iAle );
            labelInnGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// Shows the armoury total as spears plus pikes, bows, crossbows, swords, maces and armour;
        /// for example spears 5 and bows 10 give 15.
        /// </summary>
        private void UpdateStartingGoodsArmoury()
        {
            decimal iSpears = numericUpDownSpears.Value;
            decimal iPikes = numericUpDownPikes.Value;
            decimal iBows = numericUpDownBows.Value;
            decimal iCrossbows = numericUpDownCrossbows.Value;
            decimal iSwords = numericUpDownSwords.Value;
            decimal iMaces = numericUpDownMaces.Value;
            decimal iArmour = numericUpDownArmour.Value;

            int iFoodTotal = decimal.ToInt32( iMaces ) +
                             decimal.ToInt32( iArmour ) +
                             decimal.ToInt32( iSwords ) +
                             decimal.ToInt32( iCrossbows ) +
                             decimal.ToInt32( iBows ) +
                             decimal.ToInt32( iPikes );

            int iTotal = decimal.ToInt32( iSpears ) + iFoodTotal;
            labelArmouryGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// Shows the keep total as venison plus honey, clothes, wine and vegetables; the vegetable
        /// value comes from numericUpDownVegetable.
        /// </summary>
        private void UpdateStartingGoodsKeep()
        {
            decimal iVenison = numericUpDownVenison.Value;
            decimal iHoney    = numericUpDownHoney.Value;
            decimal iClothes = numericUpDownClothes.Value;
            decimal iWine = numericUpDownWine.Value;
            decimal iVegetables = numericUpDownVegetable.Value;

            int iFoodTotal = decimal.ToInt32( iWine ) +
                             decimal.ToInt32( iVegetables ) +
                             decimal.ToInt32( iClothes ) +
                             decimal.ToInt32( iHoney );

            int iTotal = decimal.ToInt32( iVenison ) + iFoodTotal;
            labelKeepGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// The church holds only candles, so its total is just the candle value.
        /// </summary>
        private void UpdateStartingGoodsChurch()
        {
            decimal iCandles = numericUpDownCandles.Value;

            int iTotal = decimal.ToInt32( iCandles );
            labelChurchGoodsTotal.Text = iTotal.ToString();
        }

        /// <summary>
        /// Puts a briefing screenshot into its picture box and picks a size mode from the image and
        /// box sizes. An image that fits in both width and height is centred at its own size; a
        /// larger one in either dimension is stretched to fill the box without keeping its aspect
        /// ratio. For example, 200x150 in a 256x192 box is centred, while 400x150 is stretched.
        /// </summary>
        private void SetScreenshotImage( Bitmap pBitmap )
        {
            pictureBoxMissionBriefingScreenshot.Image = pBitmap;

            // A null bitmap clears the image and keeps the previous SizeMode, which is harmless
            // since there is nothing to draw.
            if( pBitmap != null )
            {
                // The comparison uses the picture box's outer Width and Height, so an image of
                // exactly the box size counts as fitting and is centred.
                if( pBitmap.Width <= pictureBoxMissionBriefingScreenshot.Width &&
                    pBitmap.Height <= pictureBoxMissionBriefingScreenshot.Height   )
                {
                    pictureBoxMissionBriefingScreenshot.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                else
                {
                    pictureBoxMissionBriefingScreenshot.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
        }

        /// <summary>
        /// Same fit rule as SetScreenshotImage, applied to the briefing art picture box: centre
        /// when the bitmap fits in both dimensions, stretch otherwise, and leave SizeMode unchanged
        /// for null.
        /// </summary>
        private void SetArtImage( Bitmap pBitmap )
        {
            pictureBoxMissionBriefingArt.Image = pBitmap;

            if( pBitmap != null )
            {
                if( pBitmap.Width <= pictureBoxMissionBriefingArt.Width &&
                    pBitmap.Height <= pictureBoxMissionBriefingArt.Height   )
                {
                    pictureBoxMissionBriefingArt.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                else
                {
                    pictureBoxMissionBriefingArt.SizeMode = PictureBoxSizeMode.StretchImage;
                }   
            }
        }
        #endregion
    }
}
