/*
 * Builds the map editor's scenario settings dialog, a five-page tab control covering map type,
 * starting goods, availability of buildings, troops, goods and tools, the event list and the
 * mission briefing. InitializeComponent creates every control, suspends layout on the containers,
 * wires the four map-type radio buttons to one shared handler, and then passes the rest of the
 * setup to five follow-on methods in a fixed order. The constructor runs that setup before
 * UpdateVisibilityForGeneralPublic and UpdateLocalisationTags, so both of those see fully built
 * controls. Event data is not kept in the dialog: PopulateEventGrid reads it from the
 * ScenarioEditor singleton and rebuilds the grid rows from scratch.
 */
using MapEditor.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor {
    public partial class ScenarioDialog : Form {
        /// <summary>
        /// Creates every control and suspends layout, then continues setup in
        /// InitializeComponentPart2 through Part6.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioDialog));
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageMainScenarioType = new System.Windows.Forms.TabPage();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.panel7 = new System.Windows.Forms.Panel();
            this.groupBoxMapType = new System.Windows.Forms.GroupBox();
            this.radioButtonScenarioTypeMultiplayer = new System.Windows.Forms.RadioButton();
            this.radioButtonScenarioTypeHistorical = new System.Windows.Forms.RadioButton();
            this.radioButtonScenarioTypeFreebuild = new System.Windows.Forms.RadioButton();
            this.radioButtonScenarioTypeMission = new System.Windows.Forms.RadioButton();
            this.pictureBox45 = new System.Windows.Forms.PictureBox();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.labelMapTypeDescription = new System.Windows.Forms.Label();
            this.panelMapTypeSettingsFrame = new System.Windows.Forms.Panel();
            this.panelMapTypeHistorical = new System.Windows.Forms.Panel();
            this.panelMapTypeMultiplayer = new System.Windows.Forms.Panel();
            this.groupBoxGameType = new System.Windows.Forms.GroupBox();
            this.radioButtonMultiplayerCaptureTheFlag = new System.Windows.Forms.RadioButton();
            this.radioButtonMultiplayerKingOfTheHill = new System.Windows.Forms.RadioButton();
            this.radioButtonMultiplayerLastManStanding = new System.Windows.Forms.RadioButton();
            this.groupBoxGameBalance = new System.Windows.Forms.GroupBox();
            this.radioButtonMultiplayerUnbalanced = new System.Windows.Forms.RadioButton();
            this.radioButtonMultiplayerBalanced = new System.Windows.Forms.RadioButton();
            this.panelMapTypeMission = new System.Windows.Forms.Panel();
            this.groupBoxMissionType = new System.Windows.Forms.GroupBox();
            this.radioButtonMissionEconomic = new System.Windows.Forms.RadioButton();
            this.radioButtonMissionMilitary = new System.Windows.Forms.RadioButton();
            this.panelMapTypeFreebuild = new System.Windows.Forms.Panel();
            this.groupBoxRandomEvents = new System.Windows.Forms.GroupBox();
            this.checkBoxFreebuildRandomEvents = new System.Windows.Forms.CheckBox();
            this.tabPageMainStartingGoods = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelStartingGoodsDescription = new System.Windows.Forms.Label();
            this.tabControlStartingGoods = new System.Windows.Forms.TabControl();
            this.tabPageStartingGoodsTreasury = new System.Windows.Forms.TabPage();
            this.groupBoxHonour = new System.Windows.Forms.GroupBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.numericUpDownHonour = new System.Windows.Forms.NumericUpDown();
            this.groupBoxGold = new System.Windows.Forms.GroupBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.numericUpDownGold = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsStockpile = new System.Windows.Forms.TabPage();
            this.groupBoxWool = new System.Windows.Forms.GroupBox();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.numericUpDownWool = new System.Windows.Forms.NumericUpDown();
            this.groupBoxHops = new System.Windows.Forms.GroupBox();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.numericUpDownHops = new System.Windows.Forms.NumericUpDown();
            this.groupBoxFlour = new System.Windows.Forms.GroupBox();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.numericUpDownFlour = new System.Windows.Forms.NumericUpDown();
            this.groupBoxWheat = new System.Windows.Forms.GroupBox();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.numericUpDownWheat = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPitch = new System.Windows.Forms.GroupBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.numericUpDownPitch = new System.Windows.Forms.NumericUpDown();
            this.groupBoxIron = new System.Windows.Forms.GroupBox();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.numericUpDownIron = new System.Windows.Forms.NumericUpDown();
            this.groupBoxStone = new System.Windows.Forms.GroupBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.numericUpDownStone = new System.Windows.Forms.NumericUpDown();
            this.groupBoxWood = new System.Windows.Forms.GroupBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.numericUpDownWood = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsGranary = new System.Windows.Forms.TabPage();
            this.groupBoxBread = new System.Windows.Forms.GroupBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.numericUpDownBread = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMeat = new System.Windows.Forms.GroupBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.numericUpDownMeat = new System.Windows.Forms.NumericUpDown();
            this.groupBoxCheese = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.numericUpDownCheese = new System.Windows.Forms.NumericUpDown();
            this.groupBoxApples = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.numericUpDownApples = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsInn = new System.Windows.Forms.TabPage();
            this.groupBoxAle = new System.Windows.Forms.GroupBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.numericUpDownAle = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsArmoury = new System.Windows.Forms.TabPage();
            this.groupBoxArmour = new System.Windows.Forms.GroupBox();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.numericUpDownArmour = new System.Windows.Forms.NumericUpDown();
            this.groupBoxMaces = new System.Windows.Forms.GroupBox();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.numericUpDownMaces = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSwords = new System.Windows.Forms.GroupBox();
            this.pictureBox27 = new System.Windows.Forms.PictureBox();
            this.numericUpDownSwords = new System.Windows.Forms.NumericUpDown();
            this.groupBoxCrossbows = new System.Windows.Forms.GroupBox();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.numericUpDownCrossbows = new System.Windows.Forms.NumericUpDown();
            this.groupBoxBows = new System.Windows.Forms.GroupBox();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.numericUpDownBows = new System.Windows.Forms.NumericUpDown();
            this.groupBoxPikes = new System.Windows.Forms.GroupBox();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.numericUpDownPikes = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSpears = new System.Windows.Forms.GroupBox();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.numericUpDownSpears = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsKeep = new System.Windows.Forms.TabPage();
            this.groupBoxVegetable = new System.Windows.Forms.GroupBox();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.numericUpDownVegetable = new System.Windows.Forms.NumericUpDown();
            this.groupBoxWine = new System.Windows.Forms.GroupBox();
            this.pictureBox29 = new System.Windows.Forms.PictureBox();
            this.numericUpDownWine = new System.Windows.Forms.NumericUpDown();
            this.groupBoxClothes = new System.Windows.Forms.GroupBox();
            this.pictureBox30 = new System.Windows.Forms.PictureBox();
            this.numericUpDownClothes = new System.Windows.Forms.NumericUpDown();
            this.groupBoxHoney = new System.Windows.Forms.GroupBox();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.numericUpDownHoney = new System.Windows.Forms.NumericUpDown();
            this.groupBoxVenison = new System.Windows.Forms.GroupBox();
            this.pictureBox32 = new System.Windows.Forms.PictureBox();
            this.numericUpDownVenison = new System.Windows.Forms.NumericUpDown();
            this.tabPageStartingGoodsChurch = new System.Windows.Forms.TabPage();
            this.groupBoxCandles = new System.Windows.Forms.GroupBox();
            this.pictureBox28 = new System.Windows.Forms.PictureBox();
            this.numericUpDownCandles = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxTreasuryGoods = new System.Windows.Forms.GroupBox();
            this.labelTreasuryGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxChurchGoods = new System.Windows.Forms.GroupBox();
            this.labelChurchGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxKeepGoods = new System.Windows.Forms.GroupBox();
            this.labelKeepGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxArmouryGoods = new System.Windows.Forms.GroupBox();
            this.labelArmouryGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxInnGoods = new System.Windows.Forms.GroupBox();
            this.labelInnGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxGranaryGoods = new System.Windows.Forms.GroupBox();
            this.labelGranaryGoodsTotal = new System.Windows.Forms.Label();
            this.groupBoxStockpileGoods = new System.Windows.Forms.GroupBox();
            this.labelStockpileGoodsTotal = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabPageMainAvailability = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.labelAvailabilityDescription = new System.Windows.Forms.Label();
            this.tabControlAvailability = new System.Windows.Forms.TabControl();
            this.tabPageAvailabilityBuildings = new System.Windows.Forms.TabPage();
            this.groupBoxCastle = new System.Windows.Forms.GroupBox();
            this.checkBoxCurtainGateHouse = new System.Windows.Forms.CheckBox();
            this.checkBoxStairs = new System.Windows.Forms.CheckBox();
            this.checkBoxRoyalTower = new System.Windows.Forms.CheckBox();
            this.checkBoxGreatTower = new System.Windows.Forms.CheckBox();
            this.checkBoxEngineTower = new System.Windows.Forms.CheckBox();
            this.checkBoxRoundTower = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllCastle = new System.Windows.Forms.Button();
            this.buttonSelectAllCastle = new System.Windows.Forms.Button();
            this.checkBoxSquareTower = new System.Windows.Forms.CheckBox();
            this.checkBoxWatchTower = new System.Windows.Forms.CheckBox();
            this.checkBoxPitchDitch = new System.Windows.Forms.CheckBox();
            this.checkBoxMoat = new System.Windows.Forms.CheckBox();
            this.checkBoxBarbican = new System.Windows.Forms.CheckBox();
            this.checkBoxMainGate = new System.Windows.Forms.CheckBox();
            this.checkBoxTownGate = new System.Windows.Forms.CheckBox();
            this.checkBoxBastions = new System.Windows.Forms.CheckBox();
            this.checkBoxCurtainWall = new System.Windows.Forms.CheckBox();
            this.checkBoxStoneWall = new System.Windows.Forms.CheckBox();
            this.checkBoxWoodenGate = new System.Windows.Forms.CheckBox();
            this.checkBoxWoodenTower = new System.Windows.Forms.CheckBox();
            this.checkBoxWoodenPlatform = new System.Windows.Forms.CheckBox();
            this.checkBoxWoodenWall = new System.Windows.Forms.CheckBox();
            this.groupBoxDefences = new System.Windows.Forms.GroupBox();
            this.checkBoxBeaconTower = new System.Windows.Forms.CheckBox();
            this.checkBoxHoarding = new System.Windows.Forms.CheckBox();
            this.checkBoxBrazier = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllDefences = new System.Windows.Forms.Button();
            this.buttonSelectAllDefences = new System.Windows.Forms.Button();
            this.checkBoxManTrap = new System.Windows.Forms.CheckBox();
            this.checkBoxStakeTrap = new System.Windows.Forms.CheckBox();
            this.checkBoxRollingLogs = new System.Windows.Forms.CheckBox();
            this.checkBoxHayBaleThrower = new System.Windows.Forms.CheckBox();
            this.checkBoxHarpoon = new System.Windows.Forms.CheckBox();
            this.checkBoxBallista = new System.Windows.Forms.CheckBox();
            this.checkBoxMangonel = new System.Windows.Forms.CheckBox();
            this.checkBoxOilSmelter = new System.Windows.Forms.CheckBox();
            this.checkBoxWarDogs = new System.Windows.Forms.CheckBox();
            this.checkBoxSiegeCamp = new System.Windows.Forms.CheckBox();
            this.checkBoxStable = new System.Windows.Forms.CheckBox();
            this.checkBoxEngineersGuild = new System.Windows.Forms.CheckBox();
            this.checkBoxBarracks = new System.Windows.Forms.CheckBox();
            this.groupBoxTown = new System.Windows.Forms.GroupBox();
            this.checkBoxBanners = new System.Windows.Forms.CheckBox();
            this.checkBoxDecorations = new System.Windows.Forms.CheckBox();
            this.checkBoxPunishments2 = new System.Windows.Forms.CheckBox();
            this.checkBoxGardens = new System.Windows.Forms.CheckBox();
            this.checkBoxRewards = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllTown = new System.Windows.Forms.Button();
            this.buttonSelectAllTown = new System.Windows.Forms.Button();
            this.checkBoxMonuments = new System.Windows.Forms.CheckBox();
            this.checkBoxPunishments1 = new System.Windows.Forms.CheckBox();
            this.checkBoxStatues = new System.Windows.Forms.CheckBox();
            this.checkBoxWell = new System.Windows.Forms.CheckBox();
            this.checkBoxApothecary = new System.Windows.Forms.CheckBox();
            this.checkBoxMarket = new System.Windows.Forms.CheckBox();
            this.checkBoxHovel = new System.Windows.Forms.CheckBox();
            this.checkBoxChurch = new System.Windows.Forms.CheckBox();
            this.checkBoxInn = new System.Windows.Forms.CheckBox();
            this.groupBoxWeapons = new System.Windows.Forms.GroupBox();
            this.buttonUnselectAllWeapons = new System.Windows.Forms.Button();
            this.buttonSelectAllWeapons = new System.Windows.Forms.Button();
            this.checkBoxVinyard = new System.Windows.Forms.CheckBox();
            this.checkBoxVegetableFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxApiary = new System.Windows.Forms.CheckBox();
            this.checkBoxTailors = new System.Windows.Forms.CheckBox();
            this.checkBoxSheepFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxHuntersPost = new System.Windows.Forms.CheckBox();
            this.checkBoxArmoury = new System.Windows.Forms.CheckBox();
            this.checkBoxArmourer = new System.Windows.Forms.CheckBox();
            this.checkBoxBlacksmith = new System.Windows.Forms.CheckBox();
            this.checkBoxForger = new System.Windows.Forms.CheckBox();
            this.checkBoxArtilator = new System.Windows.Forms.CheckBox();
            this.checkBoxFletcher = new System.Windows.Forms.CheckBox();
            this.checkBoxWeaponsmith = new System.Windows.Forms.CheckBox();
            this.checkBoxPoleturner = new System.Windows.Forms.CheckBox();
            this.groupBoxFood = new System.Windows.Forms.GroupBox();
            this.checkBoxOxTether = new System.Windows.Forms.CheckBox();
            this.checkBoxChandler = new System.Windows.Forms.CheckBox();
            this.checkBoxBrewery = new System.Windows.Forms.CheckBox();
            this.checkBoxHopsFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxBakery = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllFood = new System.Windows.Forms.Button();
            this.buttonSelectAllFood = new System.Windows.Forms.Button();
            this.checkBoxWindmill = new System.Windows.Forms.CheckBox();
            this.checkBoxWheatFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxPigFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxDairyFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxAppleFarm = new System.Windows.Forms.CheckBox();
            this.checkBoxPitchRig = new System.Windows.Forms.CheckBox();
            this.checkBoxIronMine = new System.Windows.Forms.CheckBox();
            this.checkBoxQuarry = new System.Windows.Forms.CheckBox();
            this.checkBoxWoodCamp = new System.Windows.Forms.CheckBox();
            this.tabPageAvailabilityTroops = new System.Windows.Forms.TabPage();
            this.groupBoxSiegeCamp = new System.Windows.Forms.GroupBox();
            this.buttonUnselectAllSiegeCamp = new System.Windows.Forms.Button();
            this.buttonSelectAllSiegeCamp = new System.Windows.Forms.Button();
            this.checkBoxBurningCarts = new System.Windows.Forms.CheckBox();
            this.checkBoxMantlets = new System.Windows.Forms.CheckBox();
            this.checkBoxBatteringRams = new System.Windows.Forms.CheckBox();
            this.checkBoxSiegeTowers = new System.Windows.Forms.CheckBox();
            this.checkBoxTrebuchets = new System.Windows.Forms.CheckBox();
            this.checkBoxCatapults = new System.Windows.Forms.CheckBox();
            this.checkBoxSappers = new System.Windows.Forms.CheckBox();
            this.checkBoxLaddermen = new System.Windows.Forms.CheckBox();
            this.groupBoxBarracks = new System.Windows.Forms.GroupBox();
            this.buttonUnselectAllBarracks = new System.Windows.Forms.Button();
            this.buttonSelectAllBarracks = new System.Windows.Forms.Button();
            this.checkBoxKnights = new System.Windows.Forms.CheckBox();
            this.checkBoxRangers = new System.Windows.Forms.CheckBox();
            this.checkBoxSwordsmen = new System.Windows.Forms.CheckBox();
            this.checkBoxPikemen = new System.Windows.Forms.CheckBox();
            this.checkBoxMacemen = new System.Windows.Forms.CheckBox();
            this.checkBoxCrossbowmen = new System.Windows.Forms.CheckBox();
            this.checkBoxArchers = new System.Windows.Forms.CheckBox();
            this.checkBoxMenAtArms = new System.Windows.Forms.CheckBox();
            this.checkBoxPeasants = new System.Windows.Forms.CheckBox();
            this.tabPageAvailabilityGoods = new System.Windows.Forms.TabPage();
            this.groupBoxCanSell = new System.Windows.Forms.GroupBox();
            this.checkBoxSellWine = new System.Windows.Forms.CheckBox();
            this.checkBoxSellClothes = new System.Windows.Forms.CheckBox();
            this.checkBoxSellVegetables = new System.Windows.Forms.CheckBox();
            this.checkBoxSellHoney = new System.Windows.Forms.CheckBox();
            this.checkBoxSellVenison = new System.Windows.Forms.CheckBox();
            this.checkBoxSellCandles = new System.Windows.Forms.CheckBox();
            this.checkBoxSellArmour = new System.Windows.Forms.CheckBox();
            this.checkBoxSellSwords = new System.Windows.Forms.CheckBox();
            this.checkBoxSellMaces = new System.Windows.Forms.CheckBox();
            this.checkBoxSellPikes = new System.Windows.Forms.CheckBox();
            this.checkBoxSellCrossbows = new System.Windows.Forms.CheckBox();
            this.checkBoxSellBows = new System.Windows.Forms.CheckBox();
            this.checkBoxSellSpears = new System.Windows.Forms.CheckBox();
            this.checkBoxSellBread = new System.Windows.Forms.CheckBox();
            this.checkBoxSellMeat = new System.Windows.Forms.CheckBox();
            this.checkBoxSellCheese = new System.Windows.Forms.CheckBox();
            this.checkBoxSellApples = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllCanSell = new System.Windows.Forms.Button();
            this.buttonSelectAllCanSell = new System.Windows.Forms.Button();
            this.checkBoxSellAle = new System.Windows.Forms.CheckBox();
            this.checkBoxSellHops = new System.Windows.Forms.CheckBox();
            this.checkBoxSellWool = new System.Windows.Forms.CheckBox();
            this.checkBoxSellFlour = new System.Windows.Forms.CheckBox();
            this.checkBoxSellWheat = new System.Windows.Forms.CheckBox();
            this.checkBoxSellPitch = new System.Windows.Forms.CheckBox();
            this.checkBoxSellIron = new System.Windows.Forms.CheckBox();
            this.checkBoxSellStone = new System.Windows.Forms.CheckBox();
            this.checkBoxSellWood = new System.Windows.Forms.CheckBox();
            this.groupBoxCanBuy = new System.Windows.Forms.GroupBox();
            this.checkBoxBuyWine = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyClothes = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyVegetables = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyHoney = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyVenison = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyCandles = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyArmour = new System.Windows.Forms.CheckBox();
            this.checkBoxBuySwords = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyMaces = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyPikes = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyCrossbows = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyBows = new System.Windows.Forms.CheckBox();
            this.checkBoxBuySpears = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyBread = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyMeat = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyCheese = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyApples = new System.Windows.Forms.CheckBox();
            this.buttonUnselectAllCanBuy = new System.Windows.Forms.Button();
            this.buttonSelectAllCanBuy = new System.Windows.Forms.Button();
            this.checkBoxBuyAle = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyHops = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyWool = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyFlour = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyWheat = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyPitch = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyIron = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyStone = new System.Windows.Forms.CheckBox();
            this.checkBoxBuyWood = new System.Windows.Forms.CheckBox();
            this.tabPageAvailabilityTools = new System.Windows.Forms.TabPage();
            this.groupBoxBuildingTools = new System.Windows.Forms.GroupBox();
            this.buttonUnselectAllBuildingTools = new System.Windows.Forms.Button();
            this.buttonSelectAllBuildingTools = new System.Windows.Forms.Button();
            this.checkBoxDeleteBuilding = new System.Windows.Forms.CheckBox();
            this.checkBoxRepairBuilding = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.tabPageMainEvents = new System.Windows.Forms.TabPage();
            this.labelEventsTitle = new System.Windows.Forms.Label();
            this.dataGridViewEvents = new System.Windows.Forms.DataGridView();
            this.columnDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnObjective = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTriggers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnActions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonRemoveAllEvents = new System.Windows.Forms.Button();
            this.buttonEditEvent = new System.Windows.Forms.Button();
            this.buttonRemoveEvent = new System.Windows.Forms.Button();
            this.buttonNewEvent = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.tabPageMainMissionBriefing = new System.Windows.Forms.TabPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.labelMissionBriefingDescription = new System.Windows.Forms.Label();
            this.panelMissionBriefingMain = new System.Windows.Forms.Panel();
            this.groupBoxMissionBriefingArt = new System.Windows.Forms.GroupBox();
            this.buttonMissionBriefingArt = new System.Windows.Forms.Button();
            this.pictureBoxMissionBriefingArt = new System.Windows.Forms.PictureBox();
            this.groupBoxMissionBriefingScreenshot = new System.Windows.Forms.GroupBox();
            this.buttonMissionBriefingScreenshot = new System.Windows.Forms.Button();
            this.pictureBoxMissionBriefingScreenshot = new System.Windows.Forms.PictureBox();
            this.groupBoxMissionBriefingDescription = new System.Windows.Forms.GroupBox();
            this.textBoxMissionDescription = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.imageListScenarioTabs = new System.Windows.Forms.ImageList(this.components);
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.checkBox86 = new System.Windows.Forms.CheckBox();
            this.checkBox87 = new System.Windows.Forms.CheckBox();
            this.checkBox88 = new System.Windows.Forms.CheckBox();
            this.checkBox89 = new System.Windows.Forms.CheckBox();
            this.checkBox90 = new System.Windows.Forms.CheckBox();
            this.checkBox91 = new System.Windows.Forms.CheckBox();
            this.checkBox92 = new System.Windows.Forms.CheckBox();
            this.checkBox93 = new System.Windows.Forms.CheckBox();
            this.checkBox94 = new System.Windows.Forms.CheckBox();
            this.radioButtonMultiplayerCoronation = new System.Windows.Forms.RadioButton();
            this.tabControlMain.SuspendLayout();
            this.tabPageMainScenarioType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.groupBoxMapType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.panelMapTypeSettingsFrame.SuspendLayout();
            this.panelMapTypeMultiplayer.SuspendLayout();
            this.groupBoxGameType.SuspendLayout();
            this.groupBoxGameBalance.SuspendLayout();
            this.panelMapTypeMission.SuspendLayout();
            this.groupBoxMissionType.SuspendLayout();
            this.panelMapTypeFreebuild.SuspendLayout();
            this.groupBoxRandomEvents.SuspendLayout();
            this.tabPageMainStartingGoods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControlStartingGoods.SuspendLayout();
            this.tabPageStartingGoodsTreasury.SuspendLayout();
            this.groupBoxHonour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHonour)).BeginInit();
            this.groupBoxGold.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGold)).BeginInit();
            this.tabPageStartingGoodsStockpile.SuspendLayout();
            this.groupBoxWool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWool)).BeginInit();
            this.groupBoxHops.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHops)).BeginInit();
            this.groupBoxFlour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlour)).BeginInit();
            this.groupBoxWheat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWheat)).BeginInit();
            this.groupBoxPitch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPitch)).BeginInit();
            this.groupBoxIron.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIron)).BeginInit();
            this.groupBoxStone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStone)).BeginInit();
            this.groupBoxWood.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWood)).BeginInit();
            this.tabPageStartingGoodsGranary.SuspendLayout();
            this.groupBoxBread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBread)).BeginInit();
            this.groupBoxMeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeat)).BeginInit();
            this.groupBoxCheese.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCheese)).BeginInit();
            this.groupBoxApples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownApples)).BeginInit();
            this.tabPageStartingGoodsInn.SuspendLayout();
            this.groupBoxAle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAle)).BeginInit();
            this.tabPageStartingGoodsArmoury.SuspendLayout();
            this.groupBoxArmour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArmour)).BeginInit();
            this.groupBoxMaces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaces)).BeginInit();
            this.groupBoxSwords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSwords)).BeginInit();
            this.groupBoxCrossbows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCrossbows)).BeginInit();
            this.groupBoxBows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBows)).BeginInit();
            this.groupBoxPikes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPikes)).BeginInit();
            this.groupBoxSpears.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpears)).BeginInit();
            this.tabPageStartingGoodsKeep.SuspendLayout();
            this.groupBoxVegetable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVegetable)).BeginInit();
            this.groupBoxWine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWine)).BeginInit();
            this.groupBoxClothes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownClothes)).BeginInit();
            this.groupBoxHoney.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoney)).BeginInit();
            this.groupBoxVenison.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVenison)).BeginInit();
            this.tabPageStartingGoodsChurch.SuspendLayout();
            this.groupBoxCandles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCandles)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBoxTreasuryGoods.SuspendLayout();
            this.groupBoxChurchGoods.SuspendLayout();
            this.groupBoxKeepGoods.SuspendLayout();
            this.groupBoxArmouryGoods.SuspendLayout();
            this.groupBoxInnGoods.SuspendLayout();
            this.groupBoxGranaryGoods.SuspendLayout();
            this.groupBoxStockpileGoods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPageMainAvailability.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.tabControlAvailability.SuspendLayout();
            this.tabPageAvailabilityBuildings.SuspendLayout();
            this.groupBoxCastle.SuspendLayout();
            this.groupBoxDefences.SuspendLayout();
            this.groupBoxTown.SuspendLayout();
            this.groupBoxWeapons.SuspendLayout();
            this.groupBoxFood.SuspendLayout();
            this.tabPageAvailabilityTroops.SuspendLayout();
            this.groupBoxSiegeCamp.SuspendLayout();
            this.groupBoxBarracks.SuspendLayout();
            this.tabPageAvailabilityGoods.SuspendLayout();
            this.groupBoxCanSell.SuspendLayout();
            this.groupBoxCanBuy.SuspendLayout();
            this.tabPageAvailabilityTools.SuspendLayout();
            this.groupBoxBuildingTools.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPageMainEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tabPageMainMissionBriefing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.panelMissionBriefingMain.SuspendLayout();
            this.groupBoxMissionBriefingArt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMissionBriefingArt)).BeginInit();
            this.groupBoxMissionBriefingScreenshot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMissionBriefingScreenshot)).BeginInit();
            this.groupBoxMissionBriefingDescription.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            this.SuspendLayout();
            //
            // tabControlMain
            //
            this.tabControlMain.Controls.Add(this.tabPageMainScenarioType);
            this.tabControlMain.Controls.Add(this.tabPageMainStartingGoods);
            this.tabControlMain.Controls.Add(this.tabPageMainAvailability);
            this.tabControlMain.Controls.Add(this.tabPageMainEvents);
            this.tabControlMain.Controls.Add(this.tabPageMainMissionBriefing);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.ImageList = this.imageListScenarioTabs;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1040, 676);
            this.tabControlMain.TabIndex = 1;
            //
            // tabPageMainScenarioType
            //
            this.tabPageMainScenarioType.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMainScenarioType.Controls.Add(this.splitContainer5);
            this.tabPageMainScenarioType.ImageIndex = 1;
            this.tabPageMainScenarioType.Location = new System.Drawing.Point(4, 23);
            this.tabPageMainScenarioType.Name = "tabPageMainScenarioType";
            this.tabPageMainScenarioType.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainScenarioType.Size = new System.Drawing.Size(1032, 649);
            this.tabPageMainScenarioType.TabIndex = 5;
            this.tabPageMainScenarioType.Tag = "DIALOG_SCENARIO_MAP_TYPE_TAB";
            this.tabPageMainScenarioType.Text = "Map Type";
            this.tabPageMainScenarioType.UseVisualStyleBackColor = true;
            //
            // splitContainer5
            //
            this.splitContainer5.BackColor = System.Drawing.Color.White;
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(3, 3);
            this.splitContainer5.Name = "splitContainer5";
            //
            // splitContainer5.Panel1
            //
            this.splitContainer5.Panel1.Controls.Add(this.panel7);
            //
            // splitContainer5.Panel2
            //
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer5.Size = new System.Drawing.Size(1026, 643);
            this.splitContainer5.SplitterDistance = 200;
            this.splitContainer5.TabIndex = 0;
            //
            // panel7
            //
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.groupBoxMapType);
            this.panel7.Controls.Add(this.pictureBox45);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 643);
            this.panel7.TabIndex = 0;
            //
            // groupBoxMapType
            //
            this.groupBoxMapType.Controls.Add(this.radioButtonScenarioTypeMultiplayer);
            this.groupBoxMapType.Controls.Add(this.radioButtonScenarioTypeHistorical);
            this.groupBoxMapType.Controls.Add(this.radioButtonScenarioTypeFreebuild);
            this.groupBoxMapType.Controls.Add(this.radioButtonScenarioTypeMission);
            this.groupBoxMapType.Location = new System.Drawing.Point(34, 45);
            this.groupBoxMapType.Name = "groupBoxMapType";
            this.groupBoxMapType.Size = new System.Drawing.Size(132, 118);
            this.groupBoxMapType.TabIndex = 4;
            this.groupBoxMapType.TabStop = false;
            this.groupBoxMapType.Tag = "DIALOG_SCENARIO_MAP_TYPE";
            this.groupBoxMapType.Text = "Map Type";
            //
            // radioButtonScenarioTypeMultiplayer
            //
            this.radioButtonScenarioTypeMultiplayer.AutoSize = true;
            this.radioButtonScenarioTypeMultiplayer.Location = new System.Drawing.Point(14, 43);
            this.radioButtonScenarioTypeMultiplayer.Name = "radioButtonScenarioTypeMultiplayer";
            this.radioButtonScenarioTypeMultiplayer.Size = new System.Drawing.Size(75, 17);
            this.radioButtonScenarioTypeMultiplayer.TabIndex = 3;
            this.radioButtonScenarioTypeMultiplayer.Tag = "DIALOG_SCENARIO_MULTIPLAYER";
            this.radioButtonScenarioTypeMultiplayer.Text = "Multiplayer";
            this.radioButtonScenarioTypeMultiplayer.UseVisualStyleBackColor = true;
            this.radioButtonScenarioTypeMultiplayer.CheckedChanged += new System.EventHandler(this.OnMapTypeChanged);
            //
            // radioButtonScenarioTypeHistorical
            //
            this.radioButtonScenarioTypeHistorical.AutoSize = true;
            this.radioButtonScenarioTypeHistorical.Location = new System.Drawing.Point(14, 89);
            this.radioButtonScenarioTypeHistorical.Name = "radioButtonScenarioTypeHistorical";
            this.radioButtonScenarioTypeHistorical.Size = new System.Drawing.Size(68, 17);
            this.radioButtonScenarioTypeHistorical.TabIndex = 2;
            this.radioButtonScenarioTypeHistorical.Tag = "DIALOG_SCENARIO_HISTORICAL";
            this.radioButtonScenarioTypeHistorical.Text = "Historical";
            this.radioButtonScenarioTypeHistorical.UseVisualStyleBackColor = true;
            this.radioButtonScenarioTypeHistorical.CheckedChanged += new System.EventHandler(this.OnMapTypeChanged);
            //
            // radioButtonScenarioTypeFreebuild
            //
            this.radioButtonScenarioTypeFreebuild.AutoSize = true;
            this.radioButtonScenarioTypeFreebuild.Location = new System.Drawing.Point(14, 66);
            this.radioButtonScenarioTypeFreebuild.Name = "radioButtonScenarioTypeFreebuild";
            this.radioButtonScenarioTypeFreebuild.Size = new System.Drawing.Size(68, 17);
            this.radioButtonScenarioTypeFreebuild.TabIndex = 2;
            this.radioButtonScenarioTypeFreebuild.Tag = "DIALOG_SCENARIO_FREEBUILD";
            this.radioButtonScenarioTypeFreebuild.Text = "Freebuild";
            this.radioButtonScenarioTypeFreebuild.UseVisualStyleBackColor = true;
            this.radioButtonScenarioTypeFreebuild.CheckedChanged += new System.EventHandler(this.OnMapTypeChanged);
            //
            // radioButtonScenarioTypeMission
            //
            this.radioButtonScenarioTypeMission.AutoSize = true;
            this.radioButtonScenarioTypeMission.Checked = true;
            this.radioButtonScenarioTypeMission.Location = new System.Drawing.Point(14, 20);
            this.radioButtonScenarioTypeMission.Name = "radioButtonScenarioTypeMission";
            this.radioButtonScenarioTypeMission.Size = new System.Drawing.Size(60, 17);
            this.radioButtonScenarioTypeMission.TabIndex = 1;
            this.radioButtonScenarioTypeMission.TabStop = true;
            this.radioButtonScenarioTypeMission.Tag = "DIALOG_SCENARIO_MISSION";
            this.radioButtonScenarioTypeMission.Text = "Mission";
            this.radioButtonScenarioTypeMission.UseVisualStyleBackColor = true;
            this.radioButtonScenarioTypeMission.CheckedChanged += new System.EventHandler(this.OnMapTypeChanged);
            //
            // pictureBox45
            //
            this.pictureBox45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox45.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox45.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox45.Image")));
            this.pictureBox45.Location = new System.Drawing.Point(0, 469);
            this.pictureBox45.Name = "pictureBox45";
            this.pictureBox45.Size = new System.Drawing.Size(200, 174);
            this.pictureBox45.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox45.TabIndex = 0;
            this.pictureBox45.TabStop = false;
            //
            // splitContainer6
            //
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer6.Panel1
            //
            this.splitContainer6.Panel1.Controls.Add(this.labelMapTypeDescription);
            //
            // splitContainer6.Panel2
            //
            this.splitContainer6.Panel2.Controls.Add(this.panelMapTypeSettingsFrame);
            this.splitContainer6.Size = new System.Drawing.Size(822, 643);
            this.splitContainer6.SplitterDistance = 41;
            this.splitContainer6.TabIndex = 0;
            //
            // labelMapTypeDescription
            //
            this.labelMapTypeDescription.BackColor = System.Drawing.Color.White;
            this.labelMapTypeDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMapTypeDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMapTypeDescription.Location = new System.Drawing.Point(0, 0);
            this.labelMapTypeDescription.Name = "labelMapTypeDescription";
            this.labelMapTypeDescription.Size = new System.Drawing.Size(822, 41);
            this.labelMapTypeDescription.TabIndex = 0;
            this.labelMapTypeDescription.Tag = "DIALOG_SCENARIO_MAP_TYPE_DESCRIPTION";
            this.labelMapTypeDescription.Text = "Define map type";
            this.labelMapTypeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panelMapTypeSettingsFrame
            //
            this.panelMapTypeSettingsFrame.BackColor = System.Drawing.Color.YellowGreen;
            this.panelMapTypeSettingsFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMapTypeSettingsFrame.Controls.Add(this.panelMapTypeHistorical);
            this.panelMapTypeSettingsFrame.Controls.Add(this.panelMapTypeMultiplayer);
            this.panelMapTypeSettingsFrame.Controls.Add(this.panelMapTypeMission);
            this.panelMapTypeSettingsFrame.Controls.Add(this.panelMapTypeFreebuild);
            this.panelMapTypeSettingsFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMapTypeSettingsFrame.Location = new System.Drawing.Point(0, 0);
            this.panelMapTypeSettingsFrame.Name = "panelMapTypeSettingsFrame";
            this.panelMapTypeSettingsFrame.Size = new System.Drawing.Size(822, 598);
            this.panelMapTypeSettingsFrame.TabIndex = 0;
            //
            // panelMapTypeHistorical
            //
            this.panelMapTypeHistorical.Location = new System.Drawing.Point(415, 275);
            this.panelMapTypeHistorical.Name = "panelMapTypeHistorical";
            this.panelMapTypeHistorical.Size = new System.Drawing.Size(365, 243);
            this.panelMapTypeHistorical.TabIndex = 4;
            //
            // panelMapTypeMultiplayer
            //
            this.panelMapTypeMultiplayer.Controls.Add(this.groupBoxGameType);
            this.panelMapTypeMultiplayer.Controls.Add(this.groupBoxGameBalance);
            this.panelMapTypeMultiplayer.Location = new System.Drawing.Point(32, 275);
            this.panelMapTypeMultiplayer.Name = "panelMapTypeMultiplayer";
            this.panelMapTypeMultiplayer.Size = new System.Drawing.Size(365, 275);
            this.panelMapTypeMultiplayer.TabIndex = 3;
            //
            // groupBoxGameType
            //
            this.groupBoxGameType.Controls.Add(this.radioButtonMultiplayerCoronation);
            this.groupBoxGameType.Controls.Add(this.radioButtonMultiplayerCaptureTheFlag);
            this.groupBoxGameType.Controls.Add(this.radioButtonMultiplayerKingOfTheHill);
            this.groupBoxGameType.Controls.Add(this.radioButtonMultiplayerLastManStanding);
            this.groupBoxGameType.Location = new System.Drawing.Point(10, 108);
            this.groupBoxGameType.Name = "groupBoxGameType";
            this.groupBoxGameType.Size = new System.Drawing.Size(200, 135);
            this.groupBoxGameType.TabIndex = 4;
            this.groupBoxGameType.TabStop = false;
            this.groupBoxGameType.Tag = "DIALOG_SCENARIO_GAME_TYPE";
            this.groupBoxGameType.Text = "Game Type";
            //
            // radioButtonMultiplayerCaptureTheFlag
            //
            this.radioButtonMultiplayerCaptureTheFlag.AutoSize = true;
            this.radioButtonMultiplayerCaptureTheFlag.Location = new System.Drawing.Point(16, 72);
            this.radioButtonMultiplayerCaptureTheFlag.Name = "radioButtonMultiplayerCaptureTheFlag";
            this.radioButtonMultiplayerCaptureTheFlag.Size = new System.Drawing.Size(107, 17);
            this.radioButtonMultiplayerCaptureTheFlag.TabIndex = 2;
            this.radioButtonMultiplayerCaptureTheFlag.Tag = "DIALOG_SCENARIO_CAPTURE_THE_FLAG";
            this.radioButtonMultiplayerCaptureTheFlag.Text = "Capture The Flag";
            this.radioButtonMultiplayerCaptureTheFlag.UseVisualStyleBackColor = true;
            //
            // radioButtonMultiplayerKingOfTheHill
            //
            this.radioButtonMultiplayerKingOfTheHill.AutoSize = true;
            this.radioButtonMultiplayerKingOfTheHill.Location = new System.Drawing.Point(16, 48);
            this.radioButtonMultiplayerKingOfTheHill.Name = "radioButtonMultiplayerKingOfTheHill";
            this.radioButtonMultiplayerKingOfTheHill.Size = new System.Drawing.Size(99, 17);
            this.radioButtonMultiplayerKingOfTheHill.TabIndex = 1;
            this.radioButtonMultiplayerKingOfTheHill.Tag = "DIALOG_SCENARIO_KING_OF_THE_HILL";
            this.radioButtonMultiplayerKingOfTheHill.Text = "King Of The Hill";
            this.radioButtonMultiplayerKingOfTheHill.UseVisualStyleBackColor = true;
            //
            // radioButtonMultiplayerLastManStanding
            //
            this.radioButtonMultiplayerLastManStanding.AutoSize = true;
            this.radioButtonMultiplayerLastManStanding.Checked = true;
            this.radioButtonMultiplayerLastManStanding.Location = new System.Drawing.Point(16, 24);
            this.radioButtonMultiplayerLastManStanding.Name = "radioButtonMultiplayerLastManStanding";
            this.radioButtonMultiplayerLastManStanding.Size = new System.Drawing.Size(114, 17);
            this.radioButtonMultiplayerLastManStanding.TabIndex = 0;
            this.radioButtonMultiplayerLastManStanding.TabStop = true;
            this.radioButtonMultiplayerLastManStanding.Tag = "DIALOG_SCENARIO_LAST_MAN_STANDING";
            this.radioButtonMultiplayerLastManStanding.Text = "Last Man Standing";
            this.radioButtonMultiplayerLastManStanding.UseVisualStyleBackColor = true;
            //
            // groupBoxGameBalance
            //
            this.groupBoxGameBalance.Controls.Add(this.radioButtonMultiplayerUnbalanced);
            this.groupBoxGameBalance.Controls.Add(this.radioButtonMultiplayerBalanced);
            this.groupBoxGameBalance.Location = new System.Drawing.Point(10, 12);
            this.groupBoxGameBalance.Name = "groupBoxGameBalance";
            this.groupBoxGameBalance.Size = new System.Drawing.Size(200, 80);
            this.groupBoxGameBalance.TabIndex = 3;
            this.groupBoxGameBalance.TabStop = false;
            this.groupBoxGameBalance.Tag = "DIALOG_SCENARIO_GAME_BALANCE";
            this.groupBoxGameBalance.Text = "Game Balance";
            //
            // radioButtonMultiplayerUnbalanced
            //
            this.radioButtonMultiplayerUnbalanced.AutoSize = true;
            this.radioButtonMultiplayerUnbalanced.Location = new System.Drawing.Point(16, 48);
            this.radioButtonMultiplayerUnbalanced.Name = "radioButtonMultiplayerUnbalanced";
            this.radioButtonMultiplayerUnbalanced.Size = new System.Drawing.Size(83, 17);
            this.radioButtonMultiplayerUnbalanced.TabIndex = 1;
            this.radioButtonMultiplayerUnbalanced.Tag = "DIALOG_SCENARIO_UNBALANCED";
            this.radioButtonMultiplayerUnbalanced.Text = "Unbalanced";
            this.radioButtonMultiplayerUnbalanced.UseVisualStyleBackColor = true;
            //
            // radioButtonMultiplayerBalanced
            //
            this.radioButtonMultiplayerBalanced.AutoSize = true;
            this.radioButtonMultiplayerBalanced.Checked = true;
            this.radioButtonMultiplayerBalanced.Location = new System.Drawing.Point(16, 24);
            this.radioButtonMultiplayerBalanced.Name = "radioButtonMultiplayerBalanced";
            this.radioButtonMultiplayerBalanced.Size = new System.Drawing.Size(70, 17);
            this.radioButtonMultiplayerBalanced.TabIndex = 0;
            this.radioButtonMultiplayerBalanced.TabStop = true;
            this.radioButtonMultiplayerBalanced.Tag = "DIALOG_SCENARIO_BALANCED";
            this.radioButtonMultiplayerBalanced.Text = "Balanced";
            this.radioButtonMultiplayerBalanced.UseVisualStyleBackColor = true;
            //
            // panelMapTypeMission
            //
            this.panelMapTypeMission.Controls.Add(this.groupBoxMissionType);
            this.panelMapTypeMission.Location = new System.Drawing.Point(32, 17);
            this.panelMapTypeMission.Name = "panelMapTypeMission";
            this.panelMapTypeMission.Size = new System.Drawing.Size(365, 243);
            this.panelMapTypeMission.TabIndex = 1;
            //
            // groupBoxMissionType
            //
            this.groupBoxMissionType.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMissionType.Controls.Add(this.radioButtonMissionEconomic);
            this.groupBoxMissionType.Controls.Add(this.radioButtonMissionMilitary);
            this.groupBoxMissionType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMissionType.Location = new System.Drawing.Point(10, 15);
            this.groupBoxMissionType.Name = "groupBoxMissionType";
            this.groupBoxMissionType.Size = new System.Drawing.Size(200, 80);
            this.groupBoxMissionType.TabIndex = 4;
            this.groupBoxMissionType.TabStop = false;
            this.groupBoxMissionType.Tag = "DIALOG_SCENARIO_MISSION_TYPE";
            this.groupBoxMissionType.Text = "Mission Type";
            //
            // radioButtonMissionEconomic
            //
            this.radioButtonMissionEconomic.AutoSize = true;
            this.radioButtonMissionEconomic.Location = new System.Drawing.Point(16, 48);
            this.radioButtonMissionEconomic.Name = "radioButtonMissionEconomic";
            this.radioButtonMissionEconomic.Size = new System.Drawing.Size(72, 17);
            this.radioButtonMissionEconomic.TabIndex = 1;
            this.radioButtonMissionEconomic.Tag = "DIALOG_SCENARIO_MISSION_TYPE_ECONOMIC";
            this.radioButtonMissionEconomic.Text = "Economic";
            this.radioButtonMissionEconomic.UseVisualStyleBackColor = true;
            //
            // radioButtonMissionMilitary
            //
            this.radioButtonMissionMilitary.AutoSize = true;
            this.radioButtonMissionMilitary.Checked = true;
            this.radioButtonMissionMilitary.Location = new System.Drawing.Point(16, 24);
            this.radioButtonMissionMilitary.Name = "radioButtonMissionMilitary";
            this.radioButtonMissionMilitary.Size = new System.Drawing.Size(57, 17);
            this.radioButtonMissionMilitary.TabIndex = 0;
            this.radioButtonMissionMilitary.TabStop = true;
            this.radioButtonMissionMilitary.Tag = "DIALOG_SCENARIO_MISSION_TYPE_MILITARY";
            this.radioButtonMissionMilitary.Text = "Military";
            this.radioButtonMissionMilitary.UseVisualStyleBackColor = true;
            //
            // panelMapTypeFreebuild
            //
            this.panelMapTypeFreebuild.Controls.Add(this.groupBoxRandomEvents);
            this.panelMapTypeFreebuild.Location = new System.Drawing.Point(415, 17);
            this.panelMapTypeFreebuild.Name = "panelMapTypeFreebuild";
            this.panelMapTypeFreebuild.Size = new System.Drawing.Size(365, 243);
            this.panelMapTypeFreebuild.TabIndex = 2;
            //
            // groupBoxRandomEvents
            //
            this.groupBoxRandomEvents.Controls.Add(this.checkBoxFreebuildRandomEvents);
            this.groupBoxRandomEvents.Location = new System.Drawing.Point(16, 15);
            this.groupBoxRandomEvents.Name = "groupBoxRandomEvents";
            this.groupBoxRandomEvents.Size = new System.Drawing.Size(192, 56);
            this.groupBoxRandomEvents.TabIndex = 2;
            this.groupBoxRandomEvents.TabStop = false;
            this.groupBoxRandomEvents.Tag = "DIALOG_SCENARIO_RANDOM_EVENTS";
            this.groupBoxRandomEvents.Text = "Random Events";
            //
            // checkBoxFreebuildRandomEvents
            //
            this.checkBoxFreebuildRandomEvents.AutoSize = true;
            this.checkBoxFreebuildRandomEvents.Location = new System.Drawing.Point(16, 24);
            this.checkBoxFreebuildRandomEvents.Name = "checkBoxFreebuildRandomEvents";
            this.checkBoxFreebuildRandomEvents.Size = new System.Drawing.Size(119, 17);
            this.checkBoxFreebuildRandomEvents.TabIndex = 0;
            this.checkBoxFreebuildRandomEvents.Tag = "DIALOG_SCENARIO_RANDOM_EVENTS_ON";
            this.checkBoxFreebuildRandomEvents.Text = "Random Events On";
            this.checkBoxFreebuildRandomEvents.UseVisualStyleBackColor = true;
            //
            // tabPageMainStartingGoods
            //
            this.tabPageMainStartingGoods.BackColor = System.Drawing.Color.White;
            this.tabPageMainStartingGoods.Controls.Add(this.splitContainer2);
            this.tabPageMainStartingGoods.Controls.Add(this.panel2);
            this.tabPageMainStartingGoods.ImageIndex = 0;
            this.tabPageMainStartingGoods.Location = new System.Drawing.Point(4, 23);
            this.tabPageMainStartingGoods.Name = "tabPageMainStartingGoods";
            this.tabPageMainStartingGoods.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainStartingGoods.Size = new System.Drawing.Size(1032, 649);
            this.tabPageMainStartingGoods.TabIndex = 1;
            this.tabPageMainStartingGoods.Tag = "DIALOG_SCENARIO_STARTING_GOODS_TAB";
            this.tabPageMainStartingGoods.Text = "Starting goods";
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(203, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.labelStartingGoodsDescription);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.tabControlStartingGoods);
            this.splitContainer2.Size = new System.Drawing.Size(826, 643);
            this.splitContainer2.SplitterDistance = 42;
            this.splitContainer2.TabIndex = 1;
            //
            // labelStartingGoodsDescription
            //
            this.labelStartingGoodsDescription.BackColor = System.Drawing.Color.White;
            this.labelStartingGoodsDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStartingGoodsDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStartingGoodsDescription.Location = new System.Drawing.Point(0, 0);
            this.labelStartingGoodsDescription.Name = "labelStartingGoodsDescription";
            this.labelStartingGoodsDescription.Size = new System.Drawing.Size(826, 42);
            this.labelStartingGoodsDescription.TabIndex = 0;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        /// <summary>
        /// Building the dialog takes three steps, and their order matters: create the controls,
        /// adjust which ones are visible, then apply the localisation tags.
        /// </summary>
        public ScenarioDialog() {
            // This must run first, because both later calls work on control fields that stay null
            // until InitializeComponent assigns them.
            InitializeComponent();
            // Runs once the controls and their layout exist, so any control it hides or shows is
            // already in place in its parent container.
            UpdateVisibilityForGeneralPublic();
            // Many controls carry a key string in Tag, such as "DIALOG_SCENARIO_MISSION", next to
            // a default English Text. This call comes last so it runs after every control and its
            // Tag have been set.
            UpdateLocalisationTags();
        }

        /// <summary>
        /// One row per scenario event, in the scenario's order, so row i shows event i.
        /// </summary>
        private void PopulateEventGrid() {
            // Clearing must come first, because Rows.Add appends. With three stale rows left in
            // the grid, event 0 would land in row 3 and every row index would be off by three.
            dataGridViewEvents.Rows.Clear();

            // The count is read once before the loop. The loop then asks the same singleton for
            // each event by index, from 0 to count minus one. With zero events the loop never runs
            // and the grid stays empty.
            int iEventCount = MapEditor.Scenario.ScenarioEditor.Instance().GetEventCount();
            for (int i = 0; i < iEventCount; ++i) {
                // Rows.Add() with no arguments appends one blank row and returns its index.
                // FillGridRowWithEventData then fills that row.
                int iRowIndex = dataGridViewEvents.Rows.Add();
                // The singleton is looked up again on each pass instead of being cached in a
                // local. Each row is filled from the event at the same position i.
                FillGridRowWithEventData(iRowIndex, MapEditor.Scenario.ScenarioEditor.Instance().GetEventByIndex(i));
            }
        }

        /// <summary>
        /// The briefing images shown here belong to the scenario, so only the designer components
        /// are disposed.
        /// </summary>
        private void ReleaseResources() {
            // The null check covers a call that arrives before InitializeComponent has created the
            // container.
            if (components != null) {
                // Disposing the container also disposes every component registered with it.
                // imageListScenarioTabs is one of them, because it was constructed with
                // this.components.
                components.Dispose();
            }
        }

        /// <summary>
        /// Owns the non-visual components created with it, currently the tab image list.
        /// ReleaseResources disposes it.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Holds the five top-level pages in this order: Map Type, Starting goods, Availability,
        /// Events, Mission Briefing. SelectedIndex 0 opens the dialog on Map Type. Tab icons come
        /// from imageListScenarioTabs through each page's ImageIndex.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageMainScenarioType;
        /// <summary>
        /// Splits the Map Type page vertically at 200 pixels. The left side holds the map-type
        /// choice, and the right side holds a second split container for the description and
        /// settings.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBoxMapType;
        /// <summary>
        /// All four map-type buttons sit in groupBoxMapType, so WinForms lets only one of them be
        /// checked at a time. All four share the OnMapTypeChanged handler. A switch raises
        /// CheckedChanged on both the button being cleared and the one being set, so the handler
        /// runs twice per change.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonScenarioTypeMultiplayer;
        private System.Windows.Forms.RadioButton radioButtonScenarioTypeHistorical;
        private System.Windows.Forms.RadioButton radioButtonScenarioTypeFreebuild;
        /// <summary>
        /// Mission is the default type. Its Checked flag is set before the handler is attached, so
        /// OnMapTypeChanged is not raised for this default during InitializeComponent.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonScenarioTypeMission;
        private System.Windows.Forms.PictureBox pictureBox45;
        /// <summary>
        /// Splits horizontally at 41 pixels, with the bold description label above and the settings
        /// frame below.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Label labelMapTypeDescription;
        /// <summary>
        /// Holds the four per-type settings panels in a 2x2 grid: Mission at (32,17), Freebuild at
        /// (415,17), Multiplayer at (32,275) and Historical at (415,275).
        /// </summary>
        private System.Windows.Forms.Panel panelMapTypeSettingsFrame;
        private System.Windows.Forms.Panel panelMapTypeHistorical;
        private System.Windows.Forms.Panel panelMapTypeMultiplayer;
        /// <summary>
        /// Game type and game balance are separate group boxes. Their radio buttons therefore form
        /// two independent choices, and picking a game type does not clear the balance choice.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxGameType;
        private System.Windows.Forms.RadioButton radioButtonMultiplayerCaptureTheFlag;
        private System.Windows.Forms.RadioButton radioButtonMultiplayerKingOfTheHill;
        /// <summary>
        /// Last Man Standing starts checked, so a new multiplayer map has a game type before the
        /// user picks one.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonMultiplayerLastManStanding;
        private System.Windows.Forms.GroupBox groupBoxGameBalance;
        private System.Windows.Forms.RadioButton radioButtonMultiplayerUnbalanced;
        /// <summary>
        /// Balanced starts checked as the default balance.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonMultiplayerBalanced;
        private System.Windows.Forms.Panel panelMapTypeMission;
        private System.Windows.Forms.GroupBox groupBoxMissionType;
        private System.Windows.Forms.RadioButton radioButtonMissionEconomic;
        /// <summary>
        /// Military starts checked, so a mission always has a mission type selected.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonMissionMilitary;
        private System.Windows.Forms.Panel panelMapTypeFreebuild;
        private System.Windows.Forms.GroupBox groupBoxRandomEvents;
        /// <summary>
        /// Checked is never set in InitializeComponent, so random events start off (false).
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxFreebuildRandomEvents;
        private System.Windows.Forms.TabPage tabPageMainStartingGoods;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label labelStartingGoodsDescription;
        /// <summary>
        /// Nested tab control with one page per store: Treasury, Stockpile, Granary, Inn, Armoury,
        /// Keep and Church. Each good has one group box holding an icon picture box and a
        /// NumericUpDown.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlStartingGoods;
        private System.Windows.Forms.TabPage tabPageStartingGoodsTreasury;
        private System.Windows.Forms.GroupBox groupBoxHonour;
        private System.Windows.Forms.PictureBox pictureBox13;
        /// <summary>
        /// Honour and Gold on the Treasury page are the only starting amounts that are not goods.
        /// The other 26 amounts match the 26 goods listed in the Can Sell and Can Buy groups.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownHonour;
        private System.Windows.Forms.GroupBox groupBoxGold;
        private System.Windows.Forms.PictureBox pictureBox12;
        /// <summary>
        /// The gold amount; like every NumericUpDown here, it gets BeginInit in
        /// InitializeComponent, so its value settings take effect only after the matching EndInit.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownGold;
        private System.Windows.Forms.TabPage tabPageStartingGoodsStockpile;
        private System.Windows.Forms.GroupBox groupBoxWool;
        private System.Windows.Forms.PictureBox pictureBox34;
        private System.Windows.Forms.NumericUpDown numericUpDownWool;
        private System.Windows.Forms.GroupBox groupBoxHops;
        private System.Windows.Forms.PictureBox pictureBox22;
        private System.Windows.Forms.NumericUpDown numericUpDownHops;
        private System.Windows.Forms.GroupBox groupBoxFlour;
        private System.Windows.Forms.PictureBox pictureBox23;
        private System.Windows.Forms.NumericUpDown numericUpDownFlour;
        private System.Windows.Forms.GroupBox groupBoxWheat;
        private System.Windows.Forms.PictureBox pictureBox24;
        private System.Windows.Forms.NumericUpDown numericUpDownWheat;
        private System.Windows.Forms.GroupBox groupBoxPitch;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.NumericUpDown numericUpDownPitch;
        private System.Windows.Forms.GroupBox groupBoxIron;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.NumericUpDown numericUpDownIron;
        private System.Windows.Forms.GroupBox groupBoxStone;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.NumericUpDown numericUpDownStone;
        private System.Windows.Forms.GroupBox groupBoxWood;
        private System.Windows.Forms.PictureBox pictureBox14;
        /// <summary>
        /// The Stockpile page has eight goods: Wood, Stone, Iron, Pitch, Wheat, Flour, Hops and
        /// Wool.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWood;
        private System.Windows.Forms.TabPage tabPageStartingGoodsGranary;
        private System.Windows.Forms.GroupBox groupBoxBread;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.NumericUpDown numericUpDownBread;
        private System.Windows.Forms.GroupBox groupBoxMeat;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.NumericUpDown numericUpDownMeat;
        private System.Windows.Forms.GroupBox groupBoxCheese;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.NumericUpDown numericUpDownCheese;
        private System.Windows.Forms.GroupBox groupBoxApples;
        private System.Windows.Forms.PictureBox pictureBox6;
        /// <summary>
        /// The Granary page has four foods: Apples, Cheese, Meat and Bread.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownApples;
        private System.Windows.Forms.TabPage tabPageStartingGoodsInn;
        private System.Windows.Forms.GroupBox groupBoxAle;
        private System.Windows.Forms.PictureBox pictureBox10;
        /// <summary>
        /// Ale is the only entry on the Inn page.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownAle;
        private System.Windows.Forms.TabPage tabPageStartingGoodsArmoury;
        private System.Windows.Forms.GroupBox groupBoxArmour;
        private System.Windows.Forms.PictureBox pictureBox25;
        private System.Windows.Forms.NumericUpDown numericUpDownArmour;
        private System.Windows.Forms.GroupBox groupBoxMaces;
        private System.Windows.Forms.PictureBox pictureBox26;
        private System.Windows.Forms.NumericUpDown numericUpDownMaces;
        private System.Windows.Forms.GroupBox groupBoxSwords;
        private System.Windows.Forms.PictureBox pictureBox27;
        private System.Windows.Forms.NumericUpDown numericUpDownSwords;
        private System.Windows.Forms.GroupBox groupBoxCrossbows;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.NumericUpDown numericUpDownCrossbows;
        private System.Windows.Forms.GroupBox groupBoxBows;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.NumericUpDown numericUpDownBows;
        private System.Windows.Forms.GroupBox groupBoxPikes;
        private System.Windows.Forms.PictureBox pictureBox20;
        private System.Windows.Forms.NumericUpDown numericUpDownPikes;
        private System.Windows.Forms.GroupBox groupBoxSpears;
        private System.Windows.Forms.PictureBox pictureBox21;
        /// <summary>
        /// The Armoury page has seven goods: Spears, Pikes, Bows, Crossbows, Swords, Maces and
        /// Armour.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownSpears;
        private System.Windows.Forms.TabPage tabPageStartingGoodsKeep;
        private System.Windows.Forms.GroupBox groupBoxVegetable;
        private System.Windows.Forms.PictureBox pictureBox33;
        private System.Windows.Forms.NumericUpDown numericUpDownVegetable;
        private System.Windows.Forms.GroupBox groupBoxWine;
        private System.Windows.Forms.PictureBox pictureBox29;
        private System.Windows.Forms.NumericUpDown numericUpDownWine;
        private System.Windows.Forms.GroupBox groupBoxClothes;
        private System.Windows.Forms.PictureBox pictureBox30;
        private System.Windows.Forms.NumericUpDown numericUpDownClothes;
        private System.Windows.Forms.GroupBox groupBoxHoney;
        private System.Windows.Forms.PictureBox pictureBox31;
        private System.Windows.Forms.NumericUpDown numericUpDownHoney;
        private System.Windows.Forms.GroupBox groupBoxVenison;
        private System.Windows.Forms.PictureBox pictureBox32;
        /// <summary>
        /// The Keep page has five goods: Venison, Honey, Clothes, Wine and Vegetable.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownVenison;
        private System.Windows.Forms.TabPage tabPageStartingGoodsChurch;
        private System.Windows.Forms.GroupBox groupBoxCandles;
        private System.Windows.Forms.PictureBox pictureBox28;
        /// <summary>
        /// Candles is the only entry on the Church page.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownCandles;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBoxTreasuryGoods;
        /// <summary>
        /// There is one total label for each of the seven store pages, each in its own group box
        /// inside panel2, which sits on the Starting goods page beside splitContainer2.
        /// </summary>
        private System.Windows.Forms.Label labelTreasuryGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxChurchGoods;
        private System.Windows.Forms.Label labelChurchGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxKeepGoods;
        private System.Windows.Forms.Label labelKeepGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxArmouryGoods;
        private System.Windows.Forms.Label labelArmouryGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxInnGoods;
        private System.Windows.Forms.Label labelInnGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxGranaryGoods;
        private System.Windows.Forms.Label labelGranaryGoodsTotal;
        private System.Windows.Forms.GroupBox groupBoxStockpileGoods;
        private System.Windows.Forms.Label labelStockpileGoodsTotal;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TabPage tabPageMainAvailability;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label labelAvailabilityDescription;
        /// <summary>
        /// Nested tab control for availability, with four pages: Buildings, Troops, Goods and
        /// Tools.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlAvailability;
        private System.Windows.Forms.TabPage tabPageAvailabilityBuildings;
        private System.Windows.Forms.GroupBox groupBoxCastle;
        private System.Windows.Forms.CheckBox checkBoxCurtainGateHouse;
        private System.Windows.Forms.CheckBox checkBoxStairs;
        private System.Windows.Forms.CheckBox checkBoxRoyalTower;
        private System.Windows.Forms.CheckBox checkBoxGreatTower;
        private System.Windows.Forms.CheckBox checkBoxEngineTower;
        private System.Windows.Forms.CheckBox checkBoxRoundTower;
        /// <summary>
        /// Every availability group has an unselect-all and a select-all button next to its check
        /// boxes: Castle, Defences, Town, Weapons, Food, Siege Camp, Barracks, Can Sell, Can Buy
        /// and Building Tools.
        /// </summary>
        private System.Windows.Forms.Button buttonUnselectAllCastle;
        private System.Windows.Forms.Button buttonSelectAllCastle;
        private System.Windows.Forms.CheckBox checkBoxSquareTower;
        private System.Windows.Forms.CheckBox checkBoxWatchTower;
        private System.Windows.Forms.CheckBox checkBoxPitchDitch;
        private System.Windows.Forms.CheckBox checkBoxMoat;
        private System.Windows.Forms.CheckBox checkBoxBarbican;
        private System.Windows.Forms.CheckBox checkBoxMainGate;
        private System.Windows.Forms.CheckBox checkBoxTownGate;
        private System.Windows.Forms.CheckBox checkBoxBastions;
        private System.Windows.Forms.CheckBox checkBoxCurtainWall;
        private System.Windows.Forms.CheckBox checkBoxStoneWall;
        private System.Windows.Forms.CheckBox checkBoxWoodenGate;
        private System.Windows.Forms.CheckBox checkBoxWoodenTower;
        private System.Windows.Forms.CheckBox checkBoxWoodenPlatform;
        private System.Windows.Forms.CheckBox checkBoxWoodenWall;
        /// <summary>
        /// Defences group on the Buildings page. Its check boxes are declared after it and before
        /// groupBoxTown.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxDefences;
        private System.Windows.Forms.CheckBox checkBoxBeaconTower;
        private System.Windows.Forms.CheckBox checkBoxHoarding;
        private System.Windows.Forms.CheckBox checkBoxBrazier;
        private System.Windows.Forms.Button buttonUnselectAllDefences;
        private System.Windows.Forms.Button buttonSelectAllDefences;
        private System.Windows.Forms.CheckBox checkBoxManTrap;
        private System.Windows.Forms.CheckBox checkBoxStakeTrap;
        private System.Windows.Forms.CheckBox checkBoxRollingLogs;
        private System.Windows.Forms.CheckBox checkBoxHayBaleThrower;
        private System.Windows.Forms.CheckBox checkBoxHarpoon;
        private System.Windows.Forms.CheckBox checkBoxBallista;
        private System.Windows.Forms.CheckBox checkBoxMangonel;
        private System.Windows.Forms.CheckBox checkBoxOilSmelter;
        private System.Windows.Forms.CheckBox checkBoxWarDogs;
        private System.Windows.Forms.CheckBox checkBoxSiegeCamp;
        private System.Windows.Forms.CheckBox checkBoxStable;
        private System.Windows.Forms.CheckBox checkBoxEngineersGuild;
        private System.Windows.Forms.CheckBox checkBoxBarracks;
        /// <summary>
        /// Town group on the Buildings page. Punishments has two separate check boxes, numbered 1
        /// and 2.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxTown;
        private System.Windows.Forms.CheckBox checkBoxBanners;
        private System.Windows.Forms.CheckBox checkBoxDecorations;
        private System.Windows.Forms.CheckBox checkBoxPunishments2;
        private System.Windows.Forms.CheckBox checkBoxGardens;
        private System.Windows.Forms.CheckBox checkBoxRewards;
        private System.Windows.Forms.Button buttonUnselectAllTown;
        private System.Windows.Forms.Button buttonSelectAllTown;
        private System.Windows.Forms.CheckBox checkBoxMonuments;
        private System.Windows.Forms.CheckBox checkBoxPunishments1;
        private System.Windows.Forms.CheckBox checkBoxStatues;
        private System.Windows.Forms.CheckBox checkBoxWell;
        private System.Windows.Forms.CheckBox checkBoxApothecary;
        private System.Windows.Forms.CheckBox checkBoxMarket;
        private System.Windows.Forms.CheckBox checkBoxHovel;
        private System.Windows.Forms.CheckBox checkBoxChurch;
        private System.Windows.Forms.CheckBox checkBoxInn;
        /// <summary>
        /// Weapons group on the Buildings page. Its select buttons are declared first, then the
        /// building check boxes that follow it.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxWeapons;
        private System.Windows.Forms.Button buttonUnselectAllWeapons;
        private System.Windows.Forms.Button buttonSelectAllWeapons;
        private System.Windows.Forms.CheckBox checkBoxVinyard;
        private System.Windows.Forms.CheckBox checkBoxVegetableFarm;
        private System.Windows.Forms.CheckBox checkBoxApiary;
        private System.Windows.Forms.CheckBox checkBoxTailors;
        private System.Windows.Forms.CheckBox checkBoxSheepFarm;
        private System.Windows.Forms.CheckBox checkBoxHuntersPost;
        private System.Windows.Forms.CheckBox checkBoxArmoury;
        private System.Windows.Forms.CheckBox checkBoxArmourer;
        private System.Windows.Forms.CheckBox checkBoxBlacksmith;
        private System.Windows.Forms.CheckBox checkBoxForger;
        private System.Windows.Forms.CheckBox checkBoxArtilator;
        private System.Windows.Forms.CheckBox checkBoxFletcher;
        private System.Windows.Forms.CheckBox checkBoxWeaponsmith;
        private System.Windows.Forms.CheckBox checkBoxPoleturner;
        /// <summary>
        /// Food group, the last building group. Its check boxes run through the resource buildings
        /// that end with checkBoxWoodCamp.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxFood;
        private System.Windows.Forms.CheckBox checkBoxOxTether;
        private System.Windows.Forms.CheckBox checkBoxChandler;
        private System.Windows.Forms.CheckBox checkBoxBrewery;
        private System.Windows.Forms.CheckBox checkBoxHopsFarm;
        private System.Windows.Forms.CheckBox checkBoxBakery;
        private System.Windows.Forms.Button buttonUnselectAllFood;
        private System.Windows.Forms.Button buttonSelectAllFood;
        private System.Windows.Forms.CheckBox checkBoxWindmill;
        private System.Windows.Forms.CheckBox checkBoxWheatFarm;
        private System.Windows.Forms.CheckBox checkBoxPigFarm;
        private System.Windows.Forms.CheckBox checkBoxDairyFarm;
        private System.Windows.Forms.CheckBox checkBoxAppleFarm;
        private System.Windows.Forms.CheckBox checkBoxPitchRig;
        private System.Windows.Forms.CheckBox checkBoxIronMine;
        private System.Windows.Forms.CheckBox checkBoxQuarry;
        private System.Windows.Forms.CheckBox checkBoxWoodCamp;
        private System.Windows.Forms.TabPage tabPageAvailabilityTroops;
        /// <summary>
        /// Siege Camp group on the Troops page, with eight unit check boxes.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSiegeCamp;
        private System.Windows.Forms.Button buttonUnselectAllSiegeCamp;
        private System.Windows.Forms.Button buttonSelectAllSiegeCamp;
        private System.Windows.Forms.CheckBox checkBoxBurningCarts;
        private System.Windows.Forms.CheckBox checkBoxMantlets;
        private System.Windows.Forms.CheckBox checkBoxBatteringRams;
        private System.Windows.Forms.CheckBox checkBoxSiegeTowers;
        private System.Windows.Forms.CheckBox checkBoxTrebuchets;
        private System.Windows.Forms.CheckBox checkBoxCatapults;
        private System.Windows.Forms.CheckBox checkBoxSappers;
        private System.Windows.Forms.CheckBox checkBoxLaddermen;
        /// <summary>
        /// Barracks group on the Troops page, with nine unit check boxes.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxBarracks;
        private System.Windows.Forms.Button buttonUnselectAllBarracks;
        private System.Windows.Forms.Button buttonSelectAllBarracks;
        private System.Windows.Forms.CheckBox checkBoxKnights;
        private System.Windows.Forms.CheckBox checkBoxRangers;
        private System.Windows.Forms.CheckBox checkBoxSwordsmen;
        private System.Windows.Forms.CheckBox checkBoxPikemen;
        private System.Windows.Forms.CheckBox checkBoxMacemen;
        private System.Windows.Forms.CheckBox checkBoxCrossbowmen;
        private System.Windows.Forms.CheckBox checkBoxArchers;
        private System.Windows.Forms.CheckBox checkBoxMenAtArms;
        private System.Windows.Forms.CheckBox checkBoxPeasants;
        private System.Windows.Forms.TabPage tabPageAvailabilityGoods;
        /// <summary>
        /// Can Sell holds 26 good check boxes, and Can Buy holds the same 26 goods by name. Adding
        /// a good means adding a starting amount, a Sell box and a Buy box.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxCanSell;
        private System.Windows.Forms.CheckBox checkBoxSellWine;
        private System.Windows.Forms.CheckBox checkBoxSellClothes;
        private System.Windows.Forms.CheckBox checkBoxSellVegetables;
        private System.Windows.Forms.CheckBox checkBoxSellHoney;
        private System.Windows.Forms.CheckBox checkBoxSellVenison;
        private System.Windows.Forms.CheckBox checkBoxSellCandles;
        private System.Windows.Forms.CheckBox checkBoxSellArmour;
        private System.Windows.Forms.CheckBox checkBoxSellSwords;
        private System.Windows.Forms.CheckBox checkBoxSellMaces;
        private System.Windows.Forms.CheckBox checkBoxSellPikes;
        private System.Windows.Forms.CheckBox checkBoxSellCrossbows;
        private System.Windows.Forms.CheckBox checkBoxSellBows;
        private System.Windows.Forms.CheckBox checkBoxSellSpears;
        private System.Windows.Forms.CheckBox checkBoxSellBread;
        private System.Windows.Forms.CheckBox checkBoxSellMeat;
        private System.Windows.Forms.CheckBox checkBoxSellCheese;
        private System.Windows.Forms.CheckBox checkBoxSellApples;
        private System.Windows.Forms.Button buttonUnselectAllCanSell;
        private System.Windows.Forms.Button buttonSelectAllCanSell;
        private System.Windows.Forms.CheckBox checkBoxSellAle;
        private System.Windows.Forms.CheckBox checkBoxSellHops;
        private System.Windows.Forms.CheckBox checkBoxSellWool;
        private System.Windows.Forms.CheckBox checkBoxSellFlour;
        private System.Windows.Forms.CheckBox checkBoxSellWheat;
        private System.Windows.Forms.CheckBox checkBoxSellPitch;
        private System.Windows.Forms.CheckBox checkBoxSellIron;
        private System.Windows.Forms.CheckBox checkBoxSellStone;
        private System.Windows.Forms.CheckBox checkBoxSellWood;
        /// <summary>
        /// Can Buy mirrors Can Sell one for one, from Wine through Wood.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxCanBuy;
        private System.Windows.Forms.CheckBox checkBoxBuyWine;
        private System.Windows.Forms.CheckBox checkBoxBuyClothes;
        private System.Windows.Forms.CheckBox checkBoxBuyVegetables;
        private System.Windows.Forms.CheckBox checkBoxBuyHoney;
        private System.Windows.Forms.CheckBox checkBoxBuyVenison;
        private System.Windows.Forms.CheckBox checkBoxBuyCandles;
        private System.Windows.Forms.CheckBox checkBoxBuyArmour;
        private System.Windows.Forms.CheckBox checkBoxBuySwords;
        private System.Windows.Forms.CheckBox checkBoxBuyMaces;
        private System.Windows.Forms.CheckBox checkBoxBuyPikes;
        private System.Windows.Forms.CheckBox checkBoxBuyCrossbows;
        private System.Windows.Forms.CheckBox checkBoxBuyBows;
        private System.Windows.Forms.CheckBox checkBoxBuySpears;
        private System.Windows.Forms.CheckBox checkBoxBuyBread;
        private System.Windows.Forms.CheckBox checkBoxBuyMeat;
        private System.Windows.Forms.CheckBox checkBoxBuyCheese;
        private System.Windows.Forms.CheckBox checkBoxBuyApples;
        private System.Windows.Forms.Button buttonUnselectAllCanBuy;
        private System.Windows.Forms.Button buttonSelectAllCanBuy;
        private System.Windows.Forms.CheckBox checkBoxBuyAle;
        private System.Windows.Forms.CheckBox checkBoxBuyHops;
        private System.Windows.Forms.CheckBox checkBoxBuyWool;
        private System.Windows.Forms.CheckBox checkBoxBuyFlour;
        private System.Windows.Forms.CheckBox checkBoxBuyWheat;
        private System.Windows.Forms.CheckBox checkBoxBuyPitch;
        private System.Windows.Forms.CheckBox checkBoxBuyIron;
        private System.Windows.Forms.CheckBox checkBoxBuyStone;
        private System.Windows.Forms.CheckBox checkBoxBuyWood;
        private System.Windows.Forms.TabPage tabPageAvailabilityTools;
        /// <summary>
        /// Building Tools is the only group on the Tools page and has two check boxes: delete and
        /// repair building.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxBuildingTools;
        private System.Windows.Forms.Button buttonUnselectAllBuildingTools;
        private System.Windows.Forms.Button buttonSelectAllBuildingTools;
        private System.Windows.Forms.CheckBox checkBoxDeleteBuilding;
        private System.Windows.Forms.CheckBox checkBoxRepairBuilding;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TabPage tabPageMainEvents;
        private System.Windows.Forms.Label labelEventsTitle;
        /// <summary>
        /// Grid of scenario events with four text columns: Day, Objective, Triggers and Actions.
        /// PopulateEventGrid rebuilds its rows, filling each one through FillGridRowWithEventData.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnObjective;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTriggers;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnActions;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// The four event buttons sit together in panel5 on the Events page.
        /// </summary>
        private System.Windows.Forms.Button buttonRemoveAllEvents;
        private System.Windows.Forms.Button buttonEditEvent;
        private System.Windows.Forms.Button buttonRemoveEvent;
        private System.Windows.Forms.Button buttonNewEvent;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.TabPage tabPageMainMissionBriefing;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Label labelMissionBriefingDescription;
        private System.Windows.Forms.Panel panelMissionBriefingMain;
        private System.Windows.Forms.GroupBox groupBoxMissionBriefingArt;
        /// <summary>
        /// Art and screenshot each pair a button with a picture box in their own group box.
        /// ReleaseResources does not dispose these images.
        /// </summary>
        private System.Windows.Forms.Button buttonMissionBriefingArt;
        private System.Windows.Forms.PictureBox pictureBoxMissionBriefingArt;
        private System.Windows.Forms.GroupBox groupBoxMissionBriefingScreenshot;
        private System.Windows.Forms.Button buttonMissionBriefingScreenshot;
        private System.Windows.Forms.PictureBox pictureBoxMissionBriefingScreenshot;
        private System.Windows.Forms.GroupBox groupBoxMissionBriefingDescription;
        /// <summary>
        /// The mission description text box sits in groupBoxMissionBriefingDescription inside
        /// panelMissionBriefingMain.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxMissionDescription;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox4;
        /// <summary>
        /// Created with this.components, so disposing that container also releases the images. Each
        /// main tab selects its icon by ImageIndex; for example, Map Type uses 1 and Starting goods
        /// uses 0.
        /// </summary>
        private System.Windows.Forms.ImageList imageListScenarioTabs;
        /// <summary>
        /// Gets BeginInit in InitializeComponent like the named NumericUpDown controls, so it must
        /// also receive the matching EndInit before use.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDown6;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.CheckBox checkBox86;
        private System.Windows.Forms.CheckBox checkBox87;
        private System.Windows.Forms.CheckBox checkBox88;
        private System.Windows.Forms.CheckBox checkBox89;
        private System.Windows.Forms.CheckBox checkBox90;
        private System.Windows.Forms.CheckBox checkBox91;
        private System.Windows.Forms.CheckBox checkBox92;
        private System.Windows.Forms.CheckBox checkBox93;
        private System.Windows.Forms.CheckBox checkBox94;
        /// <summary>
        /// Created last in InitializeComponent but added first to groupBoxGameType's controls. It
        /// is therefore mutually exclusive with Last Man Standing, King Of The Hill and Capture The
        /// Flag.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonMultiplayerCoronation;
    }
}
