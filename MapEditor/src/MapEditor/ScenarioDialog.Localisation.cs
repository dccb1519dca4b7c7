/*
 * Relabels the scenario dialog in the current language by passing each control's string Tag, used
 * as a lookup key, to the shared LocalisationManager and writing the result into that control's
 * caption. The one method, UpdateLocalisationTags, first fetches the manager. It then checks that
 * a language is valid and only then overwrites captions across the dialog's tabs, group boxes,
 * radio buttons, check boxes, buttons, labels and grid columns. No state is kept between calls, so
 * it can be run again to refresh the text after the language changes.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    public partial class ScenarioDialog : Form
    {
        /// <summary>
        /// Reads every control field it names, so it can only run once those controls have been
        /// created; calling it earlier would dereference a null field and throw. Each caption
        /// depends only on its own Tag, so the assignments are independent and their order does not
        /// matter. If a call partway through throws, the captions set before it keep their new text
        /// and the rest keep their old text.
        /// </summary>
        private void UpdateLocalisationTags()
        {
            // The manager is fetched once into a local and reused for every lookup below rather
            // than calling Instance() on each line.
            LocalisationManager localiser = LocalisationManager.Instance();
            // When no valid language is loaded, the whole block is skipped and every control keeps
            // whatever text it already had, typically the text set at design time. The dialog is
            // then still usable, just not translated.
            if (localiser.HasValidLanguage() == true)
            {
                // The form's own Tag holds the key for the window title. The (string) cast yields
                // null for a null Tag but throws InvalidCastException if a Tag holds a non-string
                // object, so every control touched here must carry either a string key or nothing.
                Text = localiser.GetString((string)this.Tag);
                // The main tab headers come first: scenario type, starting goods, availability,
                // events and mission briefing. The pattern is the same throughout the method: read
                // the control's Tag as a key, look up the translated string, and assign it to
                // Text.
                tabPageMainScenarioType.Text = localiser.GetString((string)tabPageMainScenarioType.Tag);
                tabPageMainStartingGoods.Text = localiser.GetString((string)tabPageMainStartingGoods.Tag);
                tabPageMainAvailability.Text = localiser.GetString((string)tabPageMainAvailability.Tag);
                tabPageMainEvents.Text = localiser.GetString((string)tabPageMainEvents.Tag);
                tabPageMainMissionBriefing.Text = localiser.GetString((string)tabPageMainMissionBriefing.Tag);
                // Map type group. The four radio buttons below pick mission, historical,
                // multiplayer or freebuild, and each has its own key, so translators can word each
                // choice separately.
                groupBoxMapType.Text = localiser.GetString((string)groupBoxMapType.Tag);
                radioButtonScenarioTypeMission.Text = localiser.GetString((string)radioButtonScenarioTypeMission.Tag);
                radioButtonScenarioTypeHistorical.Text = localiser.GetString((string)radioButtonScenarioTypeHistorical.Tag);
                radioButtonScenarioTypeMultiplayer.Text = localiser.GetString((string)radioButtonScenarioTypeMultiplayer.Tag);
                radioButtonScenarioTypeFreebuild.Text = localiser.GetString((string)radioButtonScenarioTypeFreebuild.Tag);
                // Explanatory label on the scenario type tab. It is relabelled the same way as the
                // one-word captions, so a longer translation only changes what the label shows and
                // not how the label is laid out.
                labelMapTypeDescription.Text = localiser.GetString((string)labelMapTypeDescription.Tag);
                // Mission type group with its military and economic choices; only the captions are
                // changed here, not which choice is checked.
                groupBoxMissionType.Text = localiser.GetString((string)groupBoxMissionType.Tag);
                radioButtonMissionMilitary.Text = localiser.GetString((string)radioButtonMissionMilitary.Tag);
                radioButtonMissionEconomic.Text = localiser.GetString((string)radioButtonMissionEconomic.Tag);
                // Freebuild random events group and its single check box. As elsewhere in the
                // method, only the Text property is written, so the Checked state the user set is
                // untouched.
                groupBoxRandomEvents.Text = localiser.GetString((string)groupBoxRandomEvents.Tag);
                checkBoxFreebuildRandomEvents.Text = localiser.GetString((string)checkBoxFreebuildRandomEvents.Tag);
                // Multiplayer balance choices, balanced or unbalanced. Like the other radio
                // buttons, these keep their current selection when their text is replaced.
                groupBoxGameBalance.Text = localiser.GetString((string)groupBoxGameBalance.Tag);
                radioButtonMultiplayerBalanced.Text = localiser.GetString((string)radioButtonMultiplayerBalanced.Tag);
                radioButtonMultiplayerUnbalanced.Text = localiser.GetString((string)radioButtonMultiplayerUnbalanced.Tag);
                // Multiplayer game type group with four mode captions. Each mode needs its own key
                // in the language data, otherwise GetString receives whatever Tag the control
                // carries.
                groupBoxGameType.Text = localiser.GetString((string)groupBoxGameType.Tag);
                radioButtonMultiplayerLastManStanding.Text = localiser.GetString((string)radioButtonMultiplayerLastManStanding.Tag);
                radioButtonMultiplayerKingOfTheHill.Text = localiser.GetString((string)radioButtonMultiplayerKingOfTheHill.Tag);
                radioButtonMultiplayerCaptureTheFlag.Text = localiser.GetString((string)radioButtonMultiplayerCaptureTheFlag.Tag);
                radioButtonMultiplayerCoronation.Text = localiser.GetString((string)radioButtonMultiplayerCoronation.Tag);
                // Starting goods are split by the building that holds them. These seven group
                // boxes are the storage-building groups: treasury, stockpile, granary, inn,
                // armoury, keep and church.
                groupBoxTreasuryGoods.Text = localiser.GetString((string)groupBoxTreasuryGoods.Tag);
                groupBoxStockpileGoods.Text = localiser.GetString((string)groupBoxStockpileGoods.Tag);
                groupBoxGranaryGoods.Text = localiser.GetString((string)groupBoxGranaryGoods.Tag);
                groupBoxInnGoods.Text = localiser.GetString((string)groupBoxInnGoods.Tag);
                groupBoxArmouryGoods.Text = localiser.GetString((string)groupBoxArmouryGoods.Tag);
                groupBoxKeepGoods.Text = localiser.GetString((string)groupBoxKeepGoods.Tag);
                groupBoxChurchGoods.Text = localiser.GetString((string)groupBoxChurchGoods.Tag);
                // Explanatory label for the starting goods tab, set before the sub-tab headers
                // that follow.
                labelStartingGoodsDescription.Text = localiser.GetString((string)labelStartingGoodsDescription.Tag);
                // Sub-tab headers inside the starting goods tab, matching the seven storage groups
                // above one for one. A sub-tab and its group box carry separate Tags, so they can
                // show different wording.
                tabPageStartingGoodsTreasury.Text = localiser.GetString((string)tabPageStartingGoodsTreasury.Tag);
                tabPageStartingGoodsStockpile.Text = localiser.GetString((string)tabPageStartingGoodsStockpile.Tag);
                tabPageStartingGoodsGranary.Text = localiser.GetString((string)tabPageStartingGoodsGranary.Tag);
                tabPageStartingGoodsInn.Text = localiser.GetString((string)tabPageStartingGoodsInn.Tag);
                tabPageStartingGoodsArmoury.Text = localiser.GetString((string)tabPageStartingGoodsArmoury.Tag);
                tabPageStartingGoodsKeep.Text = localiser.GetString((string)tabPageStartingGoodsKeep.Tag);
                tabPageStartingGoodsChurch.Text = localiser.GetString((string)tabPageStartingGoodsChurch.Tag);
                // Per-resource group boxes on the starting goods pages, running from gold and
                // honour through raw materials and food. Each box's caption comes from its own
                // Tag, so adding a new resource box needs both a Tag value and a line here, or it
                // will stay untranslated.
                groupBoxGold.Text = localiser.GetString((string)groupBoxGold.Tag);
                groupBoxHonour.Text = localiser.GetString((string)groupBoxHonour.Tag);
                groupBoxWood.Text = localiser.GetString((string)groupBoxWood.Tag);
                groupBoxWheat.Text = localiser.GetString((string)groupBoxWheat.Tag);
                groupBoxStone.Text = localiser.GetString((string)groupBoxStone.Tag);
                groupBoxFlour.Text = localiser.GetString((string)groupBoxFlour.Tag);
                groupBoxIron.Text = localiser.GetString((string)groupBoxIron.Tag);
                groupBoxHops.Text = localiser.GetString((string)groupBoxHops.Tag);
                groupBoxPitch.Text = localiser.GetString((string)groupBoxPitch.Tag);
                groupBoxWool.Text = localiser.GetString((string)groupBoxWool.Tag);
                groupBoxApples.Text = localiser.GetString((string)groupBoxApples.Tag);
                groupBoxCheese.Text = localiser.GetString((string)groupBoxCheese.Tag);
                groupBoxMeat.Text = localiser.GetString((string)groupBoxMeat.Tag);
                groupBoxBread.Text = localiser.GetString((string)groupBoxBread.Tag);
                // Drink and processed goods continue the resource list.
                groupBoxAle.Text = localiser.GetString((string)groupBoxAle.Tag);
                // Weapon and armour resource boxes. They are grouped in the list for readability
                // only; the code gives them no special treatment.
                groupBoxSpears.Text = localiser.GetString((string)groupBoxSpears.Tag);
                groupBoxSwords.Text = localiser.GetString((string)groupBoxSwords.Tag);
                groupBoxPikes.Text = localiser.GetString((string)groupBoxPikes.Tag);
                groupBoxMaces.Text = localiser.GetString((string)groupBoxMaces.Tag);
                groupBoxBows.Text = localiser.GetString((string)groupBoxBows.Tag);
                groupBoxArmour.Text = localiser.GetString((string)groupBoxArmour.Tag);
                groupBoxCrossbows.Text = localiser.GetString((string)groupBoxCrossbows.Tag);
                // Later additions to the resource list, venison through candles, handled exactly
                // like the earlier ones.
                groupBoxVenison.Text = localiser.GetString((string)groupBoxVenison.Tag);
                groupBoxHoney.Text = localiser.GetString((string)groupBoxHoney.Tag);
                groupBoxClothes.Text = localiser.GetString((string)groupBoxClothes.Tag);
                groupBoxWine.Text = localiser.GetString((string)groupBoxWine.Tag);
                groupBoxVegetable.Text = localiser.GetString((string)groupBoxVegetable.Tag);
                groupBoxCandles.Text = localiser.GetString((string)groupBoxCandles.Tag);
                // Availability tab: a description label followed by its four sub-tabs for
                // buildings, troops, goods and tools.
                labelAvailabilityDescription.Text = localiser.GetString((string)labelAvailabilityDescription.Tag);
                tabPageAvailabilityBuildings.Text = localiser.GetString((string)tabPageAvailabilityBuildings.Tag);
                tabPageAvailabilityTroops.Text = localiser.GetString((string)tabPageAvailabilityTroops.Tag);
                tabPageAvailabilityGoods.Text = localiser.GetString((string)tabPageAvailabilityGoods.Tag);
                tabPageAvailabilityTools.Text = localiser.GetString((string)tabPageAvailabilityTools.Tag);
                // Group boxes that sort the availability check boxes into categories. The captions
                // are relabelled here; the check boxes inside are handled further down.
                groupBoxFood.Text = localiser.GetString((string)groupBoxFood.Tag);
                groupBoxWeapons.Text = localiser.GetString((string)groupBoxWeapons.Tag);
                groupBoxDefences.Text = localiser.GetString((string)groupBoxDefences.Tag);
                groupBoxCastle.Text = localiser.GetString((string)groupBoxCastle.Tag);
                groupBoxTown.Text = localiser.GetString((string)groupBoxTown.Tag);
                groupBoxBarracks.Text = localiser.GetString((string)groupBoxBarracks.Tag);
                groupBoxSiegeCamp.Text = localiser.GetString((string)groupBoxSiegeCamp.Tag);
                // The can-buy and can-sell groups are relabelled separately from their check
                // boxes, so the group heading and each item carry their own keys.
                groupBoxCanBuy.Text = localiser.GetString((string)groupBoxCanBuy.Tag);
                groupBoxCanSell.Text = localiser.GetString((string)groupBoxCanSell.Tag);
                // Building tools group, whose repair and delete check boxes appear near the end of
                // the method.
                groupBoxBuildingTools.Text = localiser.GetString((string)groupBoxBuildingTools.Tag);
                // Building availability check boxes start here, beginning with resource-gathering
                // buildings. Each one needs a string Tag, or the cast on its line fails. A check
                // box added in the designer without a line here will keep its design-time text
                // even when a language is loaded.
                checkBoxWoodCamp.Text = localiser.GetString((string)checkBoxWoodCamp.Tag);
                checkBoxQuarry.Text = localiser.GetString((string)checkBoxQuarry.Tag);
                checkBoxIronMine.Text = localiser.GetString((string)checkBoxIronMine.Tag);
                checkBoxPitchRig.Text = localiser.GetString((string)checkBoxPitchRig.Tag);
                // Food production buildings, the farms and the food processing chain.
                checkBoxAppleFarm.Text = localiser.GetString((string)checkBoxAppleFarm.Tag);
                checkBoxDairyFarm.Text = localiser.GetString((string)checkBoxDairyFarm.Tag);
                checkBoxPigFarm.Text = localiser.GetString((string)checkBoxPigFarm.Tag);
                checkBoxWheatFarm.Text = localiser.GetString((string)checkBoxWheatFarm.Tag);
                checkBoxWindmill.Text = localiser.GetString((string)checkBoxWindmill.Tag);
                checkBoxBakery.Text = localiser.GetString((string)checkBoxBakery.Tag);
                checkBoxHopsFarm.Text = localiser.GetString((string)checkBoxHopsFarm.Tag);
                checkBoxBrewery.Text = localiser.GetString((string)checkBoxBrewery.Tag);
                checkBoxChandler.Text = localiser.GetString((string)checkBoxChandler.Tag);
                checkBoxOxTether.Text = localiser.GetString((string)checkBoxOxTether.Tag);
                checkBoxPoleturner.Text = localiser.GetString((string)checkBoxPoleturner.Tag);
                // Weapon and armour workshop check boxes.
                checkBoxWeaponsmith.Text = localiser.GetString((string)checkBoxWeaponsmith.Tag);
                checkBoxFletcher.Text = localiser.GetString((string)checkBoxFletcher.Tag);
                checkBoxArtilator.Text = localiser.GetString((string)checkBoxArtilator.Tag);
                checkBoxForger.Text = localiser.GetString((string)checkBoxForger.Tag);
                checkBoxBlacksmith.Text = localiser.GetString((string)checkBoxBlacksmith.Tag);
                checkBoxArmourer.Text = localiser.GetString((string)checkBoxArmourer.Tag);
                checkBoxArmoury.Text = localiser.GetString((string)checkBoxArmoury.Tag);
                checkBoxHuntersPost.Text = localiser.GetString((string)checkBoxHuntersPost.Tag);
                checkBoxSheepFarm.Text = localiser.GetString((string)checkBoxSheepFarm.Tag);
                checkBoxTailors.Text = localiser.GetString((string)checkBoxTailors.Tag);
                checkBoxApiary.Text = localiser.GetString((string)checkBoxApiary.Tag);
                checkBoxVegetableFarm.Text = localiser.GetString((string)checkBoxVegetableFarm.Tag);
                checkBoxVinyard.Text = localiser.GetString((string)checkBoxVinyard.Tag);
                // Military buildings such as the barracks, guild, stable and siege camp.
                checkBoxBarracks.Text = localiser.GetString((string)checkBoxBarracks.Tag);
                checkBoxEngineersGuild.Text = localiser.GetString((string)checkBoxEngineersGuild.Tag);
                checkBoxStable.Text = localiser.GetString((string)checkBoxStable.Tag);
                checkBoxSiegeCamp.Text = localiser.GetString((string)checkBoxSiegeCamp.Tag);
                checkBoxWarDogs.Text = localiser.GetString((string)checkBoxWarDogs.Tag);
                // Defensive buildings and traps, followed by walls, gates and towers. Only the
                // caption text changes; enabling or disabling a building is handled elsewhere by
                // the check state.
                checkBoxOilSmelter.Text = localiser.GetString((string)checkBoxOilSmelter.Tag);
                checkBoxMangonel.Text = localiser.GetString((string)checkBoxMangonel.Tag);
                checkBoxBallista.Text = localiser.GetString((string)checkBoxBallista.Tag);
                checkBoxHarpoon.Text = localiser.GetString((string)checkBoxHarpoon.Tag);
                checkBoxHayBaleThrower.Text = localiser.GetString((string)checkBoxHayBaleThrower.Tag);
                checkBoxRollingLogs.Text = localiser.GetString((string)checkBoxRollingLogs.Tag);
                checkBoxStakeTrap.Text = localiser.GetString((string)checkBoxStakeTrap.Tag);
                // Traps and wall additions continue the defences list.
                checkBoxManTrap.Text = localiser.GetString((string)checkBoxManTrap.Tag);
                checkBoxBrazier.Text = localiser.GetString((string)checkBoxBrazier.Tag);
                checkBoxHoarding.Text = localiser.GetString((string)checkBoxHoarding.Tag);
                checkBoxBeaconTower.Text = localiser.GetString((string)checkBoxBeaconTower.Tag);
                // Wall, gate and tower check boxes, from the wooden structures up to the stone and
                // royal towers.
                checkBoxWoodenWall.Text = localiser.GetString((string)checkBoxWoodenWall.Tag);
                checkBoxWoodenPlatform.Text = localiser.GetString((string)checkBoxWoodenPlatform.Tag);
                checkBoxWoodenTower.Text = localiser.GetString((string)checkBoxWoodenTower.Tag);
                checkBoxWoodenGate.Text = localiser.GetString((string)checkBoxWoodenGate.Tag);
                checkBoxCurtainWall.Text = localiser.GetString((string)checkBoxCurtainWall.Tag);
                checkBoxCurtainGateHouse.Text = localiser.GetString((string)checkBoxCurtainGateHouse.Tag);
                checkBoxStoneWall.Text = localiser.GetString((string)checkBoxStoneWall.Tag);
                checkBoxTownGate.Text = localiser.GetString((string)checkBoxTownGate.Tag);
                checkBoxMainGate.Text = localiser.GetString((string)checkBoxMainGate.Tag);
                checkBoxBarbican.Text = localiser.GetString((string)checkBoxBarbican.Tag);
                checkBoxMoat.Text = localiser.GetString((string)checkBoxMoat.Tag);
                checkBoxStairs.Text = localiser.GetString((string)checkBoxStairs.Tag);
                checkBoxBastions.Text = localiser.GetString((string)checkBoxBastions.Tag);
                checkBoxWatchTower.Text = localiser.GetString((string)checkBoxWatchTower.Tag);
                checkBoxSquareTower.Text = localiser.GetString((string)checkBoxSquareTower.Tag);
                checkBoxRoundTower.Text = localiser.GetString((string)checkBoxRoundTower.Tag);
                checkBoxEngineTower.Text = localiser.GetString((string)checkBoxEngineTower.Tag);
                checkBoxGreatTower.Text = localiser.GetString((string)checkBoxGreatTower.Tag);
                checkBoxRoyalTower.Text = localiser.GetString((string)checkBoxRoyalTower.Tag);
                checkBoxPitchDitch.Text = localiser.GetString((string)checkBoxPitchDitch.Tag);
                // Town buildings: inn, church, housing, apothecary, well and market.
                checkBoxInn.Text = localiser.GetString((string)checkBoxInn.Tag);
                checkBoxChurch.Text = localiser.GetString((string)checkBoxChurch.Tag);
                checkBoxHovel.Text = localiser.GetString((string)checkBoxHovel.Tag);
                checkBoxApothecary.Text = localiser.GetString((string)checkBoxApothecary.Tag);
                checkBoxWell.Text = localiser.GetString((string)checkBoxWell.Tag);
                checkBoxMarket.Text = localiser.GetString((string)checkBoxMarket.Tag);
                // Decorative and reward structures. The two punishment check boxes each have a
                // separate key, so each can show its own translated text.
                checkBoxStatues.Text = localiser.GetString((string)checkBoxStatues.Tag);
                checkBoxMonuments.Text = localiser.GetString((string)checkBoxMonuments.Tag);
                checkBoxDecorations.Text = localiser.GetString((string)checkBoxDecorations.Tag);
                checkBoxRewards.Text = localiser.GetString((string)checkBoxRewards.Tag);
                checkBoxGardens.Text = localiser.GetString((string)checkBoxGardens.Tag);
                checkBoxBanners.Text = localiser.GetString((string)checkBoxBanners.Tag);
                // Two punishment entries, told apart only by their numbered field names and their
                // own Tags.
                checkBoxPunishments1.Text = localiser.GetString((string)checkBoxPunishments1.Tag);
                checkBoxPunishments2.Text = localiser.GetString((string)checkBoxPunishments2.Tag);
                // Troop availability check boxes start here, from peasants through the fighting
                // units and the siege specialists.
                checkBoxPeasants.Text = localiser.GetString((string)checkBoxPeasants.Tag);
                checkBoxMenAtArms.Text = localiser.GetString((string)checkBoxMenAtArms.Tag);
                checkBoxArchers.Text = localiser.GetString((string)checkBoxArchers.Tag);
                checkBoxCrossbowmen.Text = localiser.GetString((string)checkBoxCrossbowmen.Tag);
                checkBoxMacemen.Text = localiser.GetString((string)checkBoxMacemen.Tag);
                checkBoxPikemen.Text = localiser.GetString((string)checkBoxPikemen.Tag);
                checkBoxSwordsmen.Text = localiser.GetString((string)checkBoxSwordsmen.Tag);
                checkBoxRangers.Text = localiser.GetString((string)checkBoxRangers.Tag);
                checkBoxKnights.Text = localiser.GetString((string)checkBoxKnights.Tag);
                checkBoxLaddermen.Text = localiser.GetString((string)checkBoxLaddermen.Tag);
                checkBoxSappers.Text = localiser.GetString((string)checkBoxSappers.Tag);
                // Siege equipment check boxes, part of the same troop list.
                checkBoxCatapults.Text = localiser.GetString((string)checkBoxCatapults.Tag);
                checkBoxTrebuchets.Text = localiser.GetString((string)checkBoxTrebuchets.Tag);
                checkBoxSiegeTowers.Text = localiser.GetString((string)checkBoxSiegeTowers.Tag);
                checkBoxSiegeCamp.Text = localiser.GetString((string)checkBoxSiegeCamp.Tag);
                checkBoxBatteringRams.Text = localiser.GetString((string)checkBoxBatteringRams.Tag);
                checkBoxMantlets.Text = localiser.GetString((string)checkBoxMantlets.Tag);
                checkBoxBurningCarts.Text = localiser.GetString((string)checkBoxBurningCarts.Tag);
                // Goods the player may buy. Each buy check box has its own key rather than sharing
                // one with its matching sell check box, so for example checkBoxBuyWood and
                // checkBoxSellWood are looked up separately and can be worded differently.
                checkBoxBuyWood.Text = localiser.GetString((string)checkBoxBuyWood.Tag);
                checkBoxBuyStone.Text = localiser.GetString((string)checkBoxBuyStone.Tag);
                checkBoxBuyIron.Text = localiser.GetString((string)checkBoxBuyIron.Tag);
                checkBoxBuyPitch.Text = localiser.GetString((string)checkBoxBuyPitch.Tag);
                checkBoxBuyWheat.Text = localiser.GetString((string)checkBoxBuyWheat.Tag);
                checkBoxBuyFlour.Text = localiser.GetString((string)checkBoxBuyFlour.Tag);
                checkBoxBuyWool.Text = localiser.GetString((string)checkBoxBuyWool.Tag);
                checkBoxBuyHops.Text = localiser.GetString((string)checkBoxBuyHops.Tag);
                checkBoxBuyAle.Text = localiser.GetString((string)checkBoxBuyAle.Tag);
                checkBoxBuyApples.Text = localiser.GetString((string)checkBoxBuyApples.Tag);
                checkBoxBuyCheese.Text = localiser.GetString((string)checkBoxBuyCheese.Tag);
                checkBoxBuyMeat.Text = localiser.GetString((string)checkBoxBuyMeat.Tag);
                checkBoxBuyBread.Text = localiser.GetString((string)checkBoxBuyBread.Tag);
                checkBoxBuySpears.Text = localiser.GetString((string)checkBoxBuySpears.Tag);
                checkBoxBuyBows.Text = localiser.GetString((string)checkBoxBuyBows.Tag);
                checkBoxBuyCrossbows.Text = localiser.GetString((string)checkBoxBuyCrossbows.Tag);
                checkBoxBuyPikes.Text = localiser.GetString((string)checkBoxBuyPikes.Tag);
                checkBoxBuyMaces.Text = localiser.GetString((string)checkBoxBuyMaces.Tag);
                checkBoxBuySwords.Text = localiser.GetString((string)checkBoxBuySwords.Tag);
                checkBoxBuyArmour.Text = localiser.GetString((string)checkBoxBuyArmour.Tag);
                checkBoxBuyCandles.Text = localiser.GetString((string)checkBoxBuyCandles.Tag);
                checkBoxBuyVenison.Text = localiser.GetString((string)checkBoxBuyVenison.Tag);
                checkBoxBuyHoney.Text = localiser.GetString((string)checkBoxBuyHoney.Tag);
                checkBoxBuyVegetables.Text = localiser.GetString((string)checkBoxBuyVegetables.Tag);
                checkBoxBuyClothes.Text = localiser.GetString((string)checkBoxBuyClothes.Tag);
                checkBoxBuyWine.Text = localiser.GetString((string)checkBoxBuyWine.Tag);
                // Sell check boxes, in the same goods order as the buy list above, which makes
                // missing entries easier to spot when comparing the two blocks.
                checkBoxSellWood.Text = localiser.GetString((string)checkBoxSellWood.Tag);
                checkBoxSellStone.Text = localiser.GetString((string)checkBoxSellStone.Tag);
                checkBoxSellIron.Text = localiser.GetString((string)checkBoxSellIron.Tag);
                checkBoxSellPitch.Text = localiser.GetString((string)checkBoxSellPitch.Tag);
                checkBoxSellWheat.Text = localiser.GetString((string)checkBoxSellWheat.Tag);
                checkBoxSellFlour.Text = localiser.GetString((string)checkBoxSellFlour.Tag);
                checkBoxSellWool.Text = localiser.GetString((string)checkBoxSellWool.Tag);
                checkBoxSellHops.Text = localiser.GetString((string)checkBoxSellHops.Tag);
                checkBoxSellAle.Text = localiser.GetString((string)checkBoxSellAle.Tag);
                checkBoxSellApples.Text = localiser.GetString((string)checkBoxSellApples.Tag);
                checkBoxSellCheese.Text = localiser.GetString((string)checkBoxSellCheese.Tag);
                checkBoxSellMeat.Text = localiser.GetString((string)checkBoxSellMeat.Tag);
                checkBoxSellBread.Text = localiser.GetString((string)checkBoxSellBread.Tag);
                checkBoxSellSpears.Text = localiser.GetString((string)checkBoxSellSpears.Tag);
                checkBoxSellBows.Text = localiser.GetString((string)checkBoxSellBows.Tag);
                checkBoxSellCrossbows.Text = localiser.GetString((string)checkBoxSellCrossbows.Tag);
                checkBoxSellPikes.Text = localiser.GetString((string)checkBoxSellPikes.Tag);
                checkBoxSellMaces.Text = localiser.GetString((string)checkBoxSellMaces.Tag);
                checkBoxSellSwords.Text = localiser.GetString((string)checkBoxSellSwords.Tag);
                checkBoxSellArmour.Text = localiser.GetString((string)checkBoxSellArmour.Tag);
                checkBoxSellCandles.Text = localiser.GetString((string)checkBoxSellCandles.Tag);
                checkBoxSellVenison.Text = localiser.GetString((string)checkBoxSellVenison.Tag);
                checkBoxSellHoney.Text = localiser.GetString((string)checkBoxSellHoney.Tag);
                checkBoxSellVegetables.Text = localiser.GetString((string)checkBoxSellVegetables.Tag);
                checkBoxSellClothes.Text = localiser.GetString((string)checkBoxSellClothes.Tag);
                checkBoxSellWine.Text = localiser.GetString((string)checkBoxSellWine.Tag);
                // Repair and delete options in the building tools group.
                checkBoxRepairBuilding.Text = localiser.GetString((string)checkBoxRepairBuilding.Tag);
                checkBoxDeleteBuilding.Text = localiser.GetString((string)checkBoxDeleteBuilding.Tag);
                // Select-all buttons, one for each availability group from food through building
                // tools. Only their captions are set here; what they check is handled by their
                // click handlers.
                buttonSelectAllFood.Text = localiser.GetString((string)buttonSelectAllFood.Tag);
                buttonSelectAllWeapons.Text = localiser.GetString((string)buttonSelectAllWeapons.Tag);
                buttonSelectAllDefences.Text = localiser.GetString((string)buttonSelectAllDefences.Tag);
                buttonSelectAllCastle.Text = localiser.GetString((string)buttonSelectAllCastle.Tag);
                buttonSelectAllTown.Text = localiser.GetString((string)buttonSelectAllTown.Tag);
                buttonSelectAllBarracks.Text = localiser.GetString((string)buttonSelectAllBarracks.Tag);
                buttonSelectAllSiegeCamp.Text = localiser.GetString((string)buttonSelectAllSiegeCamp.Tag);
                buttonSelectAllCanBuy.Text = localiser.GetString((string)buttonSelectAllCanBuy.Tag);
                buttonSelectAllCanSell.Text = localiser.GetString((string)buttonSelectAllCanSell.Tag);
                buttonSelectAllBuildingTools.Text = localiser.GetString((string)buttonSelectAllBuildingTools.Tag);
                // Matching unselect-all buttons, in the same group order as the select-all buttons
                // above.
                buttonUnselectAllFood.Text = localiser.GetString((string)buttonUnselectAllFood.Tag);
                buttonUnselectAllWeapons.Text = localiser.GetString((string)buttonUnselectAllWeapons.Tag);
                buttonUnselectAllDefences.Text = localiser.GetString((string)buttonUnselectAllDefences.Tag);
                buttonUnselectAllCastle.Text = localiser.GetString((string)buttonUnselectAllCastle.Tag);
                buttonUnselectAllTown.Text = localiser.GetString((string)buttonUnselectAllTown.Tag);
                buttonUnselectAllBarracks.Text = localiser.GetString((string)buttonUnselectAllBarracks.Tag);
                buttonUnselectAllSiegeCamp.Text = localiser.GetString((string)buttonUnselectAllSiegeCamp.Tag);
                buttonUnselectAllCanBuy.Text = localiser.GetString((string)buttonUnselectAllCanBuy.Tag);
                buttonUnselectAllCanSell.Text = localiser.GetString((string)buttonUnselectAllCanSell.Tag);
                buttonUnselectAllBuildingTools.Text = localiser.GetString((string)buttonUnselectAllBuildingTools.Tag);
                // Mission briefing tab: a description label, group boxes for the text, screenshot
                // and art, and the two buttons used to pick the images.
                labelMissionBriefingDescription.Text = localiser.GetString((string)labelMissionBriefingDescription.Tag);
                groupBoxMissionBriefingDescription.Text = localiser.GetString((string)groupBoxMissionBriefingDescription.Tag);
                groupBoxMissionBriefingScreenshot.Text = localiser.GetString((string)groupBoxMissionBriefingScreenshot.Tag);
                groupBoxMissionBriefingArt.Text = localiser.GetString((string)groupBoxMissionBriefingArt.Tag);
                // Image chooser buttons. Only their text is localised; any file dialogs they open
                // use their own titles.
                buttonMissionBriefingScreenshot.Text = localiser.GetString((string)buttonMissionBriefingScreenshot.Tag);
                buttonMissionBriefingArt.Text = localiser.GetString((string)buttonMissionBriefingArt.Tag);
                // Events tab title and the buttons that add, edit, remove one, or remove all
                // events.
                labelEventsTitle.Text = localiser.GetString((string)labelEventsTitle.Tag);
                buttonNewEvent.Text = localiser.GetString((string)buttonNewEvent.Tag);
                buttonEditEvent.Text = localiser.GetString((string)buttonEditEvent.Tag);
                buttonRemoveEvent.Text = localiser.GetString((string)buttonRemoveEvent.Tag);
                buttonRemoveAllEvents.Text = localiser.GetString((string)buttonRemoveAllEvents.Tag);
                // Event grid column captions are written to HeaderText rather than Text, because
                // that is the property a grid column shows in its header. The columns still take
                // their keys from their own Tag, like the other controls.
                columnDay.HeaderText = localiser.GetString((string)columnDay.Tag);
                columnObjective.HeaderText = localiser.GetString((string)columnObjective.Tag);
                columnTriggers.HeaderText = localiser.GetString((string)columnTriggers.Tag);
                columnActions.HeaderText = localiser.GetString((string)columnActions.Tag);
            }
        }
    }
}
