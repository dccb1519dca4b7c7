using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;



namespace MapEditor
{
    public partial class ScenarioDialog : Form
    {
        private void InitializeComponentPart3()
        {
            // 
            // numericUpDownVenison
            // 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioDialog));
            this.numericUpDownVenison.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVenison.Location = new System.Drawing.Point(66, 20);
            this.numericUpDownVenison.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownVenison.Name = "numericUpDownVenison";
            this.numericUpDownVenison.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownVenison.TabIndex = 0;
            this.numericUpDownVenison.ValueChanged += new System.EventHandler(this.OnStartingGoodsKeepChanged);
            //
            // tabPageStartingGoodsChurch
            //
            tabPageStartingGoodsChurch.BackColor = System.Drawing.Color.SkyBlue;
            tabPageStartingGoodsChurch.Controls.Add(this.groupBoxCandles);
            tabPageStartingGoodsChurch.Location = new System.Drawing.Point(4, 22);
            tabPageStartingGoodsChurch.Name = "tabPageStartingGoodsChurch";
            tabPageStartingGoodsChurch.Padding = new System.Windows.Forms.Padding(3);
            tabPageStartingGoodsChurch.Size = new System.Drawing.Size(818, 571);
            tabPageStartingGoodsChurch.TabIndex = 6;
            tabPageStartingGoodsChurch.Tag = "DIALOG_SCENARIO_CHURCH_TAB";
            tabPageStartingGoodsChurch.Text = "Church";
            //
            // groupBoxCandles
            //
            this.groupBoxCandles.Controls.Add(this.pictureBox28);
            this.groupBoxCandles.Controls.Add(this.numericUpDownCandles);
            this.groupBoxCandles.Location = new System.Drawing.Point(32, 32);
            this.groupBoxCandles.Name = "groupBoxCandles";
            this.groupBoxCandles.Size = new System.Drawing.Size(142, 54);
            this.groupBoxCandles.TabIndex = 1;
            this.groupBoxCandles.TabStop = false;
            this.groupBoxCandles.Tag = "SCENARIO_CANDLES";
            this.groupBoxCandles.Text = "Candles";
            //
            // pictureBox28
            //
            pictureBox28.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox28.Image")));
            pictureBox28.Location = new System.Drawing.Point(8, 13);
            pictureBox28.Name = "pictureBox28";
            pictureBox28.Size = new System.Drawing.Size(55, 35);
            pictureBox28.TabIndex = 1;
            pictureBox28.TabStop = false;
            //
            // numericUpDownCandles
            //
            this.numericUpDownCandles.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownCandles.Location = new System.Drawing.Point(66, 20);
            this.numericUpDownCandles.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownCandles.Name = "numericUpDownCandles";
            this.numericUpDownCandles.Size = new System.Drawing.Size(66, 20);
            this.numericUpDownCandles.TabIndex = 0;
            this.numericUpDownCandles.ValueChanged += new System.EventHandler(this.OnStartingGoodsChurchChanged);
            //
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(this.groupBoxTreasuryGoods);
            panel2.Controls.Add(this.groupBoxChurchGoods);
            panel2.Controls.Add(this.groupBoxKeepGoods);
            panel2.Controls.Add(this.groupBoxArmouryGoods);
            panel2.Controls.Add(this.groupBoxInnGoods);
            panel2.Controls.Add(this.groupBoxGranaryGoods);
            panel2.Controls.Add(this.groupBoxStockpileGoods);
            panel2.Controls.Add(this.pictureBox2);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new System.Drawing.Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(200, 643);
            panel2.TabIndex = 0;
            //
            // groupBoxTreasuryGoods
            //
            this.groupBoxTreasuryGoods.Controls.Add(this.labelTreasuryGoodsTotal);
            this.groupBoxTreasuryGoods.Location = new System.Drawing.Point(35, 46);
            this.groupBoxTreasuryGoods.Name = "groupBoxTreasuryGoods";
            this.groupBoxTreasuryGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxTreasuryGoods.TabIndex = 5;
            this.groupBoxTreasuryGoods.TabStop = false;
            this.groupBoxTreasuryGoods.Tag = "DIALOG_SCENARIO_TREASURY_COUNT";
            this.groupBoxTreasuryGoods.Text = "Treasury";
            //
            // labelTreasuryGoodsTotal
            //
            this.labelTreasuryGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelTreasuryGoodsTotal.Name = "labelTreasuryGoodsTotal";
            this.labelTreasuryGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelTreasuryGoodsTotal.TabIndex = 5;
            this.labelTreasuryGoodsTotal.Text = "0";
            this.labelTreasuryGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxChurchGoods
            //
            this.groupBoxChurchGoods.Controls.Add(this.labelChurchGoodsTotal);
            this.groupBoxChurchGoods.Location = new System.Drawing.Point(36, 376);
            this.groupBoxChurchGoods.Name = "groupBoxChurchGoods";
            this.groupBoxChurchGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxChurchGoods.TabIndex = 4;
            this.groupBoxChurchGoods.TabStop = false;
            this.groupBoxChurchGoods.Tag = "DIALOG_SCENARIO_CHURCH_GOODS_COUNT";
            this.groupBoxChurchGoods.Text = "Church Goods ";
            //
            // labelChurchGoodsTotal
            //
            this.labelChurchGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelChurchGoodsTotal.Name = "labelChurchGoodsTotal";
            this.labelChurchGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelChurchGoodsTotal.TabIndex = 6;
            this.labelChurchGoodsTotal.Text = "0";
            this.labelChurchGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxKeepGoods
            //
            this.groupBoxKeepGoods.Controls.Add(this.labelKeepGoodsTotal);
            this.groupBoxKeepGoods.Location = new System.Drawing.Point(36, 321);
            this.groupBoxKeepGoods.Name = "groupBoxKeepGoods";
            this.groupBoxKeepGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxKeepGoods.TabIndex = 3;
            this.groupBoxKeepGoods.TabStop = false;
            this.groupBoxKeepGoods.Tag = "DIALOG_SCENARIO_KEEP_GOODS_COUNT";
            this.groupBoxKeepGoods.Text = "Keep Goods ";
            //
            // labelKeepGoodsTotal
            //
            this.labelKeepGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelKeepGoodsTotal.Name = "labelKeepGoodsTotal";
            this.labelKeepGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelKeepGoodsTotal.TabIndex = 7;
            this.labelKeepGoodsTotal.Text = "0";
            this.labelKeepGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxArmouryGoods
            //
            this.groupBoxArmouryGoods.Controls.Add(this.labelArmouryGoodsTotal);
            this.groupBoxArmouryGoods.Location = new System.Drawing.Point(36, 266);
            this.groupBoxArmouryGoods.Name = "groupBoxArmouryGoods";
            this.groupBoxArmouryGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxArmouryGoods.TabIndex = 3;
            this.groupBoxArmouryGoods.TabStop = false;
            this.groupBoxArmouryGoods.Tag = "DIALOG_SCENARIO_ARMOURY_GOODS_COUNT";
            this.groupBoxArmouryGoods.Text = "Armoury Goods ";
            //
            // labelArmouryGoodsTotal
            //
            this.labelArmouryGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelArmouryGoodsTotal.Name = "labelArmouryGoodsTotal";
            this.labelArmouryGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelArmouryGoodsTotal.TabIndex = 8;
            this.labelArmouryGoodsTotal.Text = "0";
            this.labelArmouryGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxInnGoods
            //
            this.groupBoxInnGoods.Controls.Add(this.labelInnGoodsTotal);
            this.groupBoxInnGoods.Location = new System.Drawing.Point(36, 211);
            this.groupBoxInnGoods.Name = "groupBoxInnGoods";
            this.groupBoxInnGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxInnGoods.TabIndex = 3;
            this.groupBoxInnGoods.TabStop = false;
            this.groupBoxInnGoods.Tag = "DIALOG_SCENARIO_INN_GOODS_COUNT";
            this.groupBoxInnGoods.Text = "Inn Goods ";
            //
            // labelInnGoodsTotal
            //
            this.labelInnGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelInnGoodsTotal.Name = "labelInnGoodsTotal";
            this.labelInnGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelInnGoodsTotal.TabIndex = 9;
            this.labelInnGoodsTotal.Text = "0";
            this.labelInnGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxGranaryGoods
            //
            this.groupBoxGranaryGoods.Controls.Add(this.labelGranaryGoodsTotal);
            this.groupBoxGranaryGoods.Location = new System.Drawing.Point(36, 156);
            this.groupBoxGranaryGoods.Name = "groupBoxGranaryGoods";
            this.groupBoxGranaryGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxGranaryGoods.TabIndex = 3;
            this.groupBoxGranaryGoods.TabStop = false;
            this.groupBoxGranaryGoods.Tag = "DIALOG_SCENARIO_GRANARY_GOODS_COUNT";
            this.groupBoxGranaryGoods.Text = "Granary Goods ";
            //
            // labelGranaryGoodsTotal
            //
            this.labelGranaryGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelGranaryGoodsTotal.Name = "labelGranaryGoodsTotal";
            this.labelGranaryGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelGranaryGoodsTotal.TabIndex = 10;
            this.labelGranaryGoodsTotal.Text = "0";
            this.labelGranaryGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // groupBoxStockpileGoods
            //
            this.groupBoxStockpileGoods.Controls.Add(this.labelStockpileGoodsTotal);
            this.groupBoxStockpileGoods.Location = new System.Drawing.Point(35, 101);
            this.groupBoxStockpileGoods.Name = "groupBoxStockpileGoods";
            this.groupBoxStockpileGoods.Size = new System.Drawing.Size(130, 45);
            this.groupBoxStockpileGoods.TabIndex = 2;
            this.groupBoxStockpileGoods.TabStop = false;
            this.groupBoxStockpileGoods.Tag = "DIALOG_SCENARIO_STOCKPILE_GOODS_COUNT";
            this.groupBoxStockpileGoods.Text = "Stockpile Goods ";
            //
            // labelStockpileGoodsTotal
            //
            this.labelStockpileGoodsTotal.Location = new System.Drawing.Point(8, 20);
            this.labelStockpileGoodsTotal.Name = "labelStockpileGoodsTotal";
            this.labelStockpileGoodsTotal.Size = new System.Drawing.Size(100, 13);
            this.labelStockpileGoodsTotal.TabIndex = 5;
            this.labelStockpileGoodsTotal.Text = "0";
            this.labelStockpileGoodsTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // pictureBox2
            //
            pictureBox2.Dock = DockStyle.Bottom;
            pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            pictureBox2.Location = new System.Drawing.Point(0, 469);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(200, 174);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            //
            // tabPageMainAvailability 
            // 
            tabPageMainAvailability.BackColor = System.Drawing.Color.White;
            tabPageMainAvailability.Controls.Add(this.splitContainer3);
            tabPageMainAvailability.Controls.Add(this.panel3);
            tabPageMainAvailability.ImageIndex = 3;
            tabPageMainAvailability.Location = new System.Drawing.Point(4, 23);
            tabPageMainAvailability.Name = "tabPageMainAvailability";
            tabPageMainAvailability.Padding = new System.Windows.Forms.Padding(3);
            tabPageMainAvailability.Size = new System.Drawing.Size(1032, 649);
            tabPageMainAvailability.TabIndex = 2;
            tabPageMainAvailability.Tag = "DIALOG_SCENARIO_AVAILABILITY_TAB";
            tabPageMainAvailability.Text = "Availability";
            //
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(203, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer3.Panel1
            //
            this.splitContainer3.Panel1.Controls.Add(this.labelAvailabilityDescription);
            //
            // splitContainer3.Panel2
            //
            this.splitContainer3.Panel2.Controls.Add(this.tabControlAvailability);
            this.splitContainer3.Size = new System.Drawing.Size(826, 643);
            this.splitContainer3.SplitterDistance = 43;
            this.splitContainer3.TabIndex = 1;
            //
            // labelAvailabilityDescription
            //
            this.labelAvailabilityDescription.BackColor = System.Drawing.Color.White;
            this.labelAvailabilityDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAvailabilityDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelAvailabilityDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAvailabilityDescription.Location = new System.Drawing.Point(0, 0);
            this.labelAvailabilityDescription.Name = "labelAvailabilityDescription";
            this.labelAvailabilityDescription.Size = new System.Drawing.Size(826, 43);
            this.labelAvailabilityDescription.TabIndex = 0;
            this.labelAvailabilityDescription.Tag = "DIALOG_SCENARIO_AVAILABILITY_DESCRIPTION";
            this.labelAvailabilityDescription.Text = "Set building, troop, and trade availability";
            this.labelAvailabilityDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tabControlAvailability
            //
            this.tabControlAvailability.Controls.Add(this.tabPageAvailabilityBuildings);
            this.tabControlAvailability.Controls.Add(this.tabPageAvailabilityTroops);
            this.tabControlAvailability.Controls.Add(this.tabPageAvailabilityGoods);
            this.tabControlAvailability.Controls.Add(this.tabPageAvailabilityTools);
            this.tabControlAvailability.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAvailability.Location = new System.Drawing.Point(0, 0);
            this.tabControlAvailability.Name = "tabControlAvailability";
            this.tabControlAvailability.SelectedIndex = 0;
            this.tabControlAvailability.Size = new System.Drawing.Size(826, 596);
            this.tabControlAvailability.TabIndex = 0;
            //
            // tabPageAvailabilityBuildings
            //
            tabPageAvailabilityBuildings.BackColor = System.Drawing.Color.IndianRed;
            tabPageAvailabilityBuildings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tabPageAvailabilityBuildings.Controls.Add(this.groupBoxCastle);
            tabPageAvailabilityBuildings.Controls.Add(this.groupBoxDefences);
            tabPageAvailabilityBuildings.Controls.Add(this.groupBoxTown);
            tabPageAvailabilityBuildings.Controls.Add(this.groupBoxWeapons);
            tabPageAvailabilityBuildings.Controls.Add(this.groupBoxFood);
            tabPageAvailabilityBuildings.Location = new System.Drawing.Point(4, 22);
            tabPageAvailabilityBuildings.Name = "tabPageAvailabilityBuildings";
            tabPageAvailabilityBuildings.Padding = new System.Windows.Forms.Padding(3);
            tabPageAvailabilityBuildings.Size = new System.Drawing.Size(818, 570);
            tabPageAvailabilityBuildings.TabIndex = 0;
            tabPageAvailabilityBuildings.Tag = "DIALOG_SCENARIO_BUILDINGS_AVAILABILITY_TAB";
            tabPageAvailabilityBuildings.Text = "Buildings";
            //
            // groupBoxCastle
            //
            this.groupBoxCastle.Controls.Add(this.checkBoxCurtainGateHouse);
            this.groupBoxCastle.Controls.Add(this.checkBoxStairs);
            this.groupBoxCastle.Controls.Add(this.checkBoxRoyalTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxGreatTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxEngineTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxRoundTower);
            this.groupBoxCastle.Controls.Add(this.buttonUnselectAllCastle);
            this.groupBoxCastle.Controls.Add(this.buttonSelectAllCastle);
            this.groupBoxCastle.Controls.Add(this.checkBoxSquareTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxWatchTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxPitchDitch);
            this.groupBoxCastle.Controls.Add(this.checkBoxMoat);
            this.groupBoxCastle.Controls.Add(this.checkBoxBarbican);
            this.groupBoxCastle.Controls.Add(this.checkBoxMainGate);
            this.groupBoxCastle.Controls.Add(this.checkBoxTownGate);
            this.groupBoxCastle.Controls.Add(this.checkBoxBastions);
            this.groupBoxCastle.Controls.Add(this.checkBoxCurtainWall);
            this.groupBoxCastle.Controls.Add(this.checkBoxStoneWall);
            this.groupBoxCastle.Controls.Add(this.checkBoxWoodenGate);
            this.groupBoxCastle.Controls.Add(this.checkBoxWoodenTower);
            this.groupBoxCastle.Controls.Add(this.checkBoxWoodenPlatform);
            this.groupBoxCastle.Controls.Add(this.checkBoxWoodenWall);
            this.groupBoxCastle.ForeColor = System.Drawing.Color.Moccasin;
            this.groupBoxCastle.Location = new System.Drawing.Point(550, 16);
            this.groupBoxCastle.Name = "groupBoxCastle";
            this.groupBoxCastle.Size = new System.Drawing.Size(170, 544);
            this.groupBoxCastle.TabIndex = 20;
            this.groupBoxCastle.TabStop = false;
            this.groupBoxCastle.Tag = "DIALOG_SCENARIO_CASTLE_TITLE";
            this.groupBoxCastle.Text = "Castle";
            //
            // checkBoxCurtainGateHouse
            //
            this.checkBoxCurtainGateHouse.AutoSize = true;
            this.checkBoxCurtainGateHouse.Location = new System.Drawing.Point(16, 143);
            this.checkBoxCurtainGateHouse.Name = "checkBoxCurtainGateHouse";
            this.checkBoxCurtainGateHouse.Size = new System.Drawing.Size(114, 17);
            this.checkBoxCurtainGateHouse.TabIndex = 24;
            this.checkBoxCurtainGateHouse.Tag = "SCENARIO_AVAILABILITY_CURTAIN_GATEHOUSE";
            this.checkBoxCurtainGateHouse.Text = "Curtain Gatehouse";
            this.checkBoxCurtainGateHouse.UseVisualStyleBackColor = true;
            this.checkBoxCurtainGateHouse.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxStairs
            //
            this.checkBoxStairs.AutoSize = true;
            this.checkBoxStairs.Location = new System.Drawing.Point(16, 289);
            this.checkBoxStairs.Name = "checkBoxStairs";
            this.checkBoxStairs.Size = new System.Drawing.Size(52, 17);
            this.checkBoxStairs.TabIndex = 23;
            this.checkBoxStairs.Tag = "SCENARIO_AVAILABILITY_STAIRS";
            this.checkBoxStairs.Text = "Stairs";
            this.checkBoxStairs.UseVisualStyleBackColor = true;
            this.checkBoxStairs.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxRoyalTower
            //
            this.checkBoxRoyalTower.AutoSize = true;
            this.checkBoxRoyalTower.Location = new System.Drawing.Point(16, 456);
            this.checkBoxRoyalTower.Name = "checkBoxRoyalTower";
            this.checkBoxRoyalTower.Size = new System.Drawing.Size(86, 17);
            this.checkBoxRoyalTower.TabIndex = 22;
            this.checkBoxRoyalTower.Tag = "SCENARIO_AVAILABILITY_ROYAL_TOWER";
            this.checkBoxRoyalTower.Text = "Royal Tower";
            this.checkBoxRoyalTower.UseVisualStyleBackColor = true;
            this.checkBoxRoyalTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxGreatTower
            //
            this.checkBoxGreatTower.AutoSize = true;
            this.checkBoxGreatTower.Location = new System.Drawing.Point(16, 432);
            this.checkBoxGreatTower.Name = "checkBoxGreatTower";
            this.checkBoxGreatTower.Size = new System.Drawing.Size(85, 17);
            this.checkBoxGreatTower.TabIndex = 21;
            this.checkBoxGreatTower.Tag = "SCENARIO_AVAILABILITY_GREAT_TOWER";
            this.checkBoxGreatTower.Text = "Great Tower";
            this.checkBoxGreatTower.UseVisualStyleBackColor = true;
            this.checkBoxGreatTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxEngineTower
            //
            this.checkBoxEngineTower.AutoSize = true;
            this.checkBoxEngineTower.Location = new System.Drawing.Point(16, 408);
            this.checkBoxEngineTower.Name = "checkBoxEngineTower";
            this.checkBoxEngineTower.Size = new System.Drawing.Size(92, 17);
            this.checkBoxEngineTower.TabIndex = 20;
            this.checkBoxEngineTower.Tag = "SCENARIO_AVAILABILITY_ENGINE_TOWER";
            this.checkBoxEngineTower.Text = "Engine Tower";
            this.checkBoxEngineTower.UseVisualStyleBackColor = true;
            this.checkBoxEngineTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxRoundTower
            //
            this.checkBoxRoundTower.AutoSize = true;
            this.checkBoxRoundTower.Location = new System.Drawing.Point(16, 384);
            this.checkBoxRoundTower.Name = "checkBoxRoundTower";
            this.checkBoxRoundTower.Size = new System.Drawing.Size(91, 17);
            this.checkBoxRoundTower.TabIndex = 19;
            this.checkBoxRoundTower.Tag = "SCENARIO_AVAILABILITY_ROUND_TOWER";
            this.checkBoxRoundTower.Text = "Round Tower";
            this.checkBoxRoundTower.UseVisualStyleBackColor = true;
            this.checkBoxRoundTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // buttonUnselectAllCastle
            //
            this.buttonUnselectAllCastle.BackColor = System.Drawing.Color.IndianRed;
            this.buttonUnselectAllCastle.Location = new System.Drawing.Point(87, 515);
            this.buttonUnselectAllCastle.Name = "buttonUnselectAllCastle";
            this.buttonUnselectAllCastle.Size = new System.Drawing.Size(72, 23);
            this.buttonUnselectAllCastle.TabIndex = 18;
            this.buttonUnselectAllCastle.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
            this.buttonUnselectAllCastle.Text = "None";
            this.buttonUnselectAllCastle.UseVisualStyleBackColor = false;
            this.buttonUnselectAllCastle.Click += new System.EventHandler(this.OnUnselectAllCastleClicked);
            //
            // buttonSelectAllCastle
            //
            this.buttonSelectAllCastle.BackColor = System.Drawing.Color.IndianRed;
            this.buttonSelectAllCastle.Location = new System.Drawing.Point(11, 515);
            this.buttonSelectAllCastle.Name = "buttonSelectAllCastle";
            this.buttonSelectAllCastle.Size = new System.Drawing.Size(72, 23);
            this.buttonSelectAllCastle.TabIndex = 17;
            this.buttonSelectAllCastle.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
            this.buttonSelectAllCastle.Text = "All";
            this.buttonSelectAllCastle.UseVisualStyleBackColor = false;
            this.buttonSelectAllCastle.Click += new System.EventHandler(this.OnSelectAllCastleClicked);
            //
            // checkBoxSquareTower
            //
            this.checkBoxSquareTower.AutoSize = true;
            this.checkBoxSquareTower.Location = new System.Drawing.Point(16, 360);
            this.checkBoxSquareTower.Name = "checkBoxSquareTower";
            this.checkBoxSquareTower.Size = new System.Drawing.Size(93, 17);
            this.checkBoxSquareTower.TabIndex = 16;
            this.checkBoxSquareTower.Tag = "SCENARIO_AVAILABILITY_SQUARE_TOWER";
            this.checkBoxSquareTower.Text = "Square Tower";
            this.checkBoxSquareTower.UseVisualStyleBackColor = true;
            this.checkBoxSquareTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWatchTower
            //
            this.checkBoxWatchTower.AutoSize = true;
            this.checkBoxWatchTower.Location = new System.Drawing.Point(16, 336);
            this.checkBoxWatchTower.Name = "checkBoxWatchTower";
            this.checkBoxWatchTower.Size = new System.Drawing.Size(91, 17);
            this.checkBoxWatchTower.TabIndex = 15;
            this.checkBoxWatchTower.Tag = "SCENARIO_AVAILABILITY_WATCH_TOWER";
            this.checkBoxWatchTower.Text = "Watch Tower";
            this.checkBoxWatchTower.UseVisualStyleBackColor = true;
            this.checkBoxWatchTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxPitchDitch
            //
            this.checkBoxPitchDitch.AutoSize = true;
            this.checkBoxPitchDitch.Location = new System.Drawing.Point(16, 479);
            this.checkBoxPitchDitch.Name = "checkBoxPitchDitch";
            this.checkBoxPitchDitch.Size = new System.Drawing.Size(78, 17);
            this.checkBoxPitchDitch.TabIndex = 14;
            this.checkBoxPitchDitch.Tag = "SCENARIO_AVAILABILITY_PITCH_DITCH";
            this.checkBoxPitchDitch.Text = "Pitch Ditch";
            this.checkBoxPitchDitch.UseVisualStyleBackColor = true;
            this.checkBoxPitchDitch.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxMoat
            //
            this.checkBoxMoat.AutoSize = true;
            this.checkBoxMoat.Location = new System.Drawing.Point(16, 265);
            this.checkBoxMoat.Name = "checkBoxMoat";
            this.checkBoxMoat.Size = new System.Drawing.Size(115, 17);
            this.checkBoxMoat.TabIndex = 13;
            this.checkBoxMoat.Tag = "SCENARIO_AVAILABILITY_MOAT_DRAWBRIDGE";
            this.checkBoxMoat.Text = "Moat / Drawbridge";
            this.checkBoxMoat.UseVisualStyleBackColor = true;
            this.checkBoxMoat.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxBarbican
            //
            this.checkBoxBarbican.AutoSize = true;
            this.checkBoxBarbican.Location = new System.Drawing.Point(16, 240);
            this.checkBoxBarbican.Name = "checkBoxBarbican";
            this.checkBoxBarbican.Size = new System.Drawing.Size(68, 17);
            this.checkBoxBarbican.TabIndex = 12;
            this.checkBoxBarbican.Tag = "SCENARIO_AVAILABILITY_BARBICAN";
            this.checkBoxBarbican.Text = "Barbican";
            this.checkBoxBarbican.UseVisualStyleBackColor = true;
            this.checkBoxBarbican.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxMainGate
            //
            this.checkBoxMainGate.AutoSize = true;
            this.checkBoxMainGate.Location = new System.Drawing.Point(16, 216);
            this.checkBoxMainGate.Name = "checkBoxMainGate";
            this.checkBoxMainGate.Size = new System.Drawing.Size(75, 17);
            this.checkBoxMainGate.TabIndex = 11;
            this.checkBoxMainGate.Tag = "SCENARIO_AVAILABILITY_MAIN_GATE";
            this.checkBoxMainGate.Text = "Main Gate";
            this.checkBoxMainGate.UseVisualStyleBackColor = true;
            this.checkBoxMainGate.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxTownGate
            //
            this.checkBoxTownGate.AutoSize = true;
            this.checkBoxTownGate.Location = new System.Drawing.Point(16, 192);
            this.checkBoxTownGate.Name = "checkBoxTownGate";
            this.checkBoxTownGate.Size = new System.Drawing.Size(79, 17);
            this.checkBoxTownGate.TabIndex = 7;
            this.checkBoxTownGate.Tag = "SCENARIO_AVAILABILITY_TOWN_GATE";
            this.checkBoxTownGate.Text = "Town Gate";
            this.checkBoxTownGate.UseVisualStyleBackColor = true;
            this.checkBoxTownGate.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxBastions
            //
            this.checkBoxBastions.AutoSize = true;
            this.checkBoxBastions.Location = new System.Drawing.Point(16, 313);
            this.checkBoxBastions.Name = "checkBoxBastions";
            this.checkBoxBastions.Size = new System.Drawing.Size(66, 17);
            this.checkBoxBastions.TabIndex = 6;
            this.checkBoxBastions.Tag = "SCENARIO_AVAILABILITY_BASTIONS";
            this.checkBoxBastions.Text = "Bastions";
            this.checkBoxBastions.UseVisualStyleBackColor = true;
            this.checkBoxBastions.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxCurtainWall
            //
            this.checkBoxCurtainWall.AutoSize = true;
            this.checkBoxCurtainWall.Location = new System.Drawing.Point(16, 120);
            this.checkBoxCurtainWall.Name = "checkBoxCurtainWall";
            this.checkBoxCurtainWall.Size = new System.Drawing.Size(83, 17);
            this.checkBoxCurtainWall.TabIndex = 5;
            this.checkBoxCurtainWall.Tag = "SCENARIO_AVAILABILITY_CURTAIN_WALL";
            this.checkBoxCurtainWall.Text = "Curtain Wall";
            this.checkBoxCurtainWall.UseVisualStyleBackColor = true;
            this.checkBoxCurtainWall.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxStoneWall
            //
            this.checkBoxStoneWall.AutoSize = true;
            this.checkBoxStoneWall.Location = new System.Drawing.Point(16, 169);
            this.checkBoxStoneWall.Name = "checkBoxStoneWall";
            this.checkBoxStoneWall.Size = new System.Drawing.Size(78, 17);
            this.checkBoxStoneWall.TabIndex = 4;
            this.checkBoxStoneWall.Tag = "SCENARIO_AVAILABILITY_STONE_WALL";
            this.checkBoxStoneWall.Text = "Stone Wall";
            this.checkBoxStoneWall.UseVisualStyleBackColor = true;
            this.checkBoxStoneWall.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWoodenGate
            //
            this.checkBoxWoodenGate.AutoSize = true;
            this.checkBoxWoodenGate.Location = new System.Drawing.Point(16, 96);
            this.checkBoxWoodenGate.Name = "checkBoxWoodenGate";
            this.checkBoxWoodenGate.Size = new System.Drawing.Size(93, 17);
            this.checkBoxWoodenGate.TabIndex = 3;
            this.checkBoxWoodenGate.Tag = "SCENARIO_AVAILABILITY_WOODEN_GATE";
            this.checkBoxWoodenGate.Text = "Wooden Gate";
            this.checkBoxWoodenGate.UseVisualStyleBackColor = true;
            this.checkBoxWoodenGate.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWoodenTower
            //
            this.checkBoxWoodenTower.AutoSize = true;
            this.checkBoxWoodenTower.Location = new System.Drawing.Point(16, 72);
            this.checkBoxWoodenTower.Name = "checkBoxWoodenTower";
            this.checkBoxWoodenTower.Size = new System.Drawing.Size(100, 17);
            this.checkBoxWoodenTower.TabIndex = 2;
            this.checkBoxWoodenTower.Tag = "SCENARIO_AVAILABILITY_WOODEN_TOWER";
            this.checkBoxWoodenTower.Text = "Wooden Tower";
            this.checkBoxWoodenTower.UseVisualStyleBackColor = true;
            this.checkBoxWoodenTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWoodenPlatform
            //
            this.checkBoxWoodenPlatform.AutoSize = true;
            this.checkBoxWoodenPlatform.Location = new System.Drawing.Point(16, 48);
            this.checkBoxWoodenPlatform.Name = "checkBoxWoodenPlatform";
            this.checkBoxWoodenPlatform.Size = new System.Drawing.Size(108, 17);
            this.checkBoxWoodenPlatform.TabIndex = 1;
            this.checkBoxWoodenPlatform.Tag = "SCENARIO_AVAILABILITY_WOODEN_PLATFORM";
            this.checkBoxWoodenPlatform.Text = "Wooden Platform";
            this.checkBoxWoodenPlatform.UseVisualStyleBackColor = true;
            this.checkBoxWoodenPlatform.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWoodenWall
            //
            this.checkBoxWoodenWall.AutoSize = true;
            this.checkBoxWoodenWall.Location = new System.Drawing.Point(16, 24);
            this.checkBoxWoodenWall.Name = "checkBoxWoodenWall";
            this.checkBoxWoodenWall.Size = new System.Drawing.Size(91, 17);
            this.checkBoxWoodenWall.TabIndex = 0;
            this.checkBoxWoodenWall.Tag = "SCENARIO_AVAILABILITY_WOODEN_WALL";
            this.checkBoxWoodenWall.Text = "Wooden Wall";
            this.checkBoxWoodenWall.UseVisualStyleBackColor = true;
            this.checkBoxWoodenWall.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // groupBoxDefences
            //
            this.groupBoxDefences.Controls.Add(this.checkBoxBeaconTower);
            this.groupBoxDefences.Controls.Add(this.checkBoxHoarding);
            this.groupBoxDefences.Controls.Add(this.checkBoxBrazier);
            this.groupBoxDefences.Controls.Add(this.buttonUnselectAllDefences);
            this.groupBoxDefences.Controls.Add(this.buttonSelectAllDefences);
            this.groupBoxDefences.Controls.Add(this.checkBoxManTrap);
            this.groupBoxDefences.Controls.Add(this.checkBoxStakeTrap);
            this.groupBoxDefences.Controls.Add(this.checkBoxRollingLogs);
            this.groupBoxDefences.Controls.Add(this.checkBoxHayBaleThrower);
            this.groupBoxDefences.Controls.Add(this.checkBoxHarpoon);
            this.groupBoxDefences.Controls.Add(this.checkBoxBallista);
            this.groupBoxDefences.Controls.Add(this.checkBoxMangonel);
            this.groupBoxDefences.Controls.Add(this.checkBoxOilSmelter);
            this.groupBoxDefences.Controls.Add(this.checkBoxWarDogs);
            this.groupBoxDefences.Controls.Add(this.checkBoxSiegeCamp);
            this.groupBoxDefences.Controls.Add(this.checkBoxStable);
            this.groupBoxDefences.Controls.Add(this.checkBoxEngineersGuild);
            this.groupBoxDefences.Controls.Add(this.checkBoxBarracks);
            this.groupBoxDefences.ForeColor = System.Drawing.Color.Moccasin;
            this.groupBoxDefences.Location = new System.Drawing.Point(372, 16);
            this.groupBoxDefences.Name = "groupBoxDefences";
            this.groupBoxDefences.Size = new System.Drawing.Size(170, 438);
            this.groupBoxDefences.TabIndex = 19;
            this.groupBoxDefences.TabStop = false;
            this.groupBoxDefences.Tag = "DIALOG_SCENARIO_DEFENSES_TITLE";
            this.groupBoxDefences.Text = "Defences";
            //
            // checkBoxBeaconTower
            //
            this.checkBoxBeaconTower.AutoSize = true;
            this.checkBoxBeaconTower.Location = new System.Drawing.Point(16, 384);
            this.checkBoxBeaconTower.Name = "checkBoxBeaconTower";
            this.checkBoxBeaconTower.Size = new System.Drawing.Size(96, 17);
            this.checkBoxBeaconTower.TabIndex = 21;
            this.checkBoxBeaconTower.Tag = "SCENARIO_AVAILABILITY_BEACON_TOWER";
            this.checkBoxBeaconTower.Text = "Beacon Tower";
            this.checkBoxBeaconTower.UseVisualStyleBackColor = true;
            this.checkBoxBeaconTower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxHoarding
            //
            this.checkBoxHoarding.AutoSize = true;
            this.checkBoxHoarding.Location = new System.Drawing.Point(16, 360);
            this.checkBoxHoarding.Name = "checkBoxHoarding";
            this.checkBoxHoarding.Size = new System.Drawing.Size(69, 17);
            this.checkBoxHoarding.TabIndex = 20;
            this.checkBoxHoarding.Tag = "SCENARIO_AVAILABILITY_HOARDING";
            this.checkBoxHoarding.Text = "Hoarding";
            this.checkBoxHoarding.UseVisualStyleBackColor = true;
            this.checkBoxHoarding.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxBrazier
            //
            this.checkBoxBrazier.AutoSize = true;
            this.checkBoxBrazier.Location = new System.Drawing.Point(16, 336);
            this.checkBoxBrazier.Name = "checkBoxBrazier";
            this.checkBoxBrazier.Size = new System.Drawing.Size(58, 17);
            this.checkBoxBrazier.TabIndex = 19;
            this.checkBoxBrazier.Tag = "SCENARIO_AVAILABILITY_BRAZIER";
            this.checkBoxBrazier.Text = "Brazier";
            this.checkBoxBrazier.UseVisualStyleBackColor = true;
            this.checkBoxBrazier.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // buttonUnselectAllDefences
            //
            this.buttonUnselectAllDefences.BackColor = System.Drawing.Color.IndianRed;
            this.buttonUnselectAllDefences.Location = new System.Drawing.Point(89, 408);
            this.buttonUnselectAllDefences.Name = "buttonUnselectAllDefences";
            this.buttonUnselectAllDefences.Size = new System.Drawing.Size(72, 23);
            this.buttonUnselectAllDefences.TabIndex = 18;
            this.buttonUnselectAllDefences.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
            this.buttonUnselectAllDefences.Text = "None";
            this.buttonUnselectAllDefences.UseVisualStyleBackColor = false;
            this.buttonUnselectAllDefences.Click += new System.EventHandler(this.OnUnselectAllDefencesClicked);
            //
            // buttonSelectAllDefences
            //
            this.buttonSelectAllDefences.BackColor = System.Drawing.Color.IndianRed;
            this.buttonSelectAllDefences.Location = new System.Drawing.Point(10, 408);
            this.buttonSelectAllDefences.Name = "buttonSelectAllDefences";
            this.buttonSelectAllDefences.Size = new System.Drawing.Size(72, 23);
            this.buttonSelectAllDefences.TabIndex = 17;
            this.buttonSelectAllDefences.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
            this.buttonSelectAllDefences.Text = "All";
            this.buttonSelectAllDefences.UseVisualStyleBackColor = false;
            this.buttonSelectAllDefences.Click += new System.EventHandler(this.OnSelectAllDefencesClicked);
            //
            // checkBoxManTrap
            //
            this.checkBoxManTrap.AutoSize = true;
            this.checkBoxManTrap.Location = new System.Drawing.Point(16, 312);
            this.checkBoxManTrap.Name = "checkBoxManTrap";
            this.checkBoxManTrap.Size = new System.Drawing.Size(72, 17);
            this.checkBoxManTrap.TabIndex = 16;
            this.checkBoxManTrap.Tag = "SCENARIO_AVAILABILITY_MAN_TRAP";
            this.checkBoxManTrap.Text = "Man Trap";
            this.checkBoxManTrap.UseVisualStyleBackColor = true;
            this.checkBoxManTrap.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxStakeTrap
            //
            this.checkBoxStakeTrap.AutoSize = true;
            this.checkBoxStakeTrap.Location = new System.Drawing.Point(16, 288);
            this.checkBoxStakeTrap.Name = "checkBoxStakeTrap";
            this.checkBoxStakeTrap.Size = new System.Drawing.Size(79, 17);
            this.checkBoxStakeTrap.TabIndex = 15;
            this.checkBoxStakeTrap.Tag = "SCENARIO_AVAILABILITY_STAKE_TRAP";
            this.checkBoxStakeTrap.Text = "Stake Trap";
            this.checkBoxStakeTrap.UseVisualStyleBackColor = true;
            this.checkBoxStakeTrap.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxRollingLogs
            //
            this.checkBoxRollingLogs.AutoSize = true;
            this.checkBoxRollingLogs.Location = new System.Drawing.Point(16, 264);
            this.checkBoxRollingLogs.Name = "checkBoxRollingLogs";
            this.checkBoxRollingLogs.Size = new System.Drawing.Size(84, 17);
            this.checkBoxRollingLogs.TabIndex = 14;
            this.checkBoxRollingLogs.Tag = "SCENARIO_AVAILABILITY_ROLLING_LOGS";
            this.checkBoxRollingLogs.Text = "Rolling Logs";
            this.checkBoxRollingLogs.UseVisualStyleBackColor = true;
            this.checkBoxRollingLogs.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxHayBaleThrower
            //
            this.checkBoxHayBaleThrower.AutoSize = true;
            this.checkBoxHayBaleThrower.Location = new System.Drawing.Point(16, 240);
            this.checkBoxHayBaleThrower.Name = "checkBoxHayBaleThrower";
            this.checkBoxHayBaleThrower.Size = new System.Drawing.Size(111, 17);
            this.checkBoxHayBaleThrower.TabIndex = 13;
            this.checkBoxHayBaleThrower.Tag = "SCENARIO_AVAILABILITY_HAY_BALE_THROWER";
            this.checkBoxHayBaleThrower.Text = "Hay Bale Thrower";
            this.checkBoxHayBaleThrower.UseVisualStyleBackColor = true;
            this.checkBoxHayBaleThrower.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxHarpoon
            //
            this.checkBoxHarpoon.AutoSize = true;
            this.checkBoxHarpoon.Location = new System.Drawing.Point(16, 216);
            this.checkBoxHarpoon.Name = "checkBoxHarpoon";
            this.checkBoxHarpoon.Size = new System.Drawing.Size(67, 17);
            this.checkBoxHarpoon.TabIndex = 12;
            this.checkBoxHarpoon.Tag = "SCENARIO_AVAILABILITY_HARPOON";
            this.checkBoxHarpoon.Text = "Harpoon";
            this.checkBoxHarpoon.UseVisualStyleBackColor = true;
            this.checkBoxHarpoon.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxBallista
            //
            this.checkBoxBallista.AutoSize = true;
            this.checkBoxBallista.Location = new System.Drawing.Point(16, 192);
            this.checkBoxBallista.Name = "checkBoxBallista";
            this.checkBoxBallista.Size = new System.Drawing.Size(59, 17);
            this.checkBoxBallista.TabIndex = 11;
            this.checkBoxBallista.Tag = "SCENARIO_AVAILABILITY_BALLISTA";
            this.checkBoxBallista.Text = "Ballista";
            this.checkBoxBallista.UseVisualStyleBackColor = true;
            this.checkBoxBallista.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxMangonel
            //
            this.checkBoxMangonel.AutoSize = true;
            this.checkBoxMangonel.Location = new System.Drawing.Point(16, 168);
            this.checkBoxMangonel.Name = "checkBoxMangonel";
            this.checkBoxMangonel.Size = new System.Drawing.Size(73, 17);
            this.checkBoxMangonel.TabIndex = 7;
            this.checkBoxMangonel.Tag = "SCENARIO_AVAILABILITY_MANGONEL";
            this.checkBoxMangonel.Text = "Mangonel";
            this.checkBoxMangonel.UseVisualStyleBackColor = true;
            this.checkBoxMangonel.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxOilSmelter
            //
            this.checkBoxOilSmelter.AutoSize = true;
            this.checkBoxOilSmelter.Location = new System.Drawing.Point(16, 144);
            this.checkBoxOilSmelter.Name = "checkBoxOilSmelter";
            this.checkBoxOilSmelter.Size = new System.Drawing.Size(76, 17);
            this.checkBoxOilSmelter.TabIndex = 6;
            this.checkBoxOilSmelter.Tag = "SCENARIO_AVAILABILITY_OIL_SMELTER";
            this.checkBoxOilSmelter.Text = "Oil Smelter";
            this.checkBoxOilSmelter.UseVisualStyleBackColor = true;
            this.checkBoxOilSmelter.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxWarDogs
            //
            this.checkBoxWarDogs.AutoSize = true;
            this.checkBoxWarDogs.Location = new System.Drawing.Point(16, 120);
            this.checkBoxWarDogs.Name = "checkBoxWarDogs";
            this.checkBoxWarDogs.Size = new System.Drawing.Size(72, 17);
            this.checkBoxWarDogs.TabIndex = 5;
            this.checkBoxWarDogs.Tag = "SCENARIO_AVAILABILITY_WAR_DOGS";
            this.checkBoxWarDogs.Text = "War dogs";
            this.checkBoxWarDogs.UseVisualStyleBackColor = true;
            this.checkBoxWarDogs.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxSiegeCamp
            //
            this.checkBoxSiegeCamp.AutoSize = true;
            this.checkBoxSiegeCamp.Location = new System.Drawing.Point(16, 96);
            this.checkBoxSiegeCamp.Name = "checkBoxSiegeCamp";
            this.checkBoxSiegeCamp.Size = new System.Drawing.Size(83, 17);
            this.checkBoxSiegeCamp.TabIndex = 4;
            this.checkBoxSiegeCamp.Tag = "SCENARIO_AVAILABILITY_SIEGE_CAMP";
            this.checkBoxSiegeCamp.Text = "Siege Camp";
            this.checkBoxSiegeCamp.UseVisualStyleBackColor = true;
            this.checkBoxSiegeCamp.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxStable
            //
            this.checkBoxStable.AutoSize = true;
            this.checkBoxStable.Location = new System.Drawing.Point(16, 72);
            this.checkBoxStable.Name = "checkBoxStable";
            this.checkBoxStable.Size = new System.Drawing.Size(56, 17);
            this.checkBoxStable.TabIndex = 3;
            this.checkBoxStable.Tag = "SCENARIO_AVAILABILITY_STABLE";
            this.checkBoxStable.Text = "Stable";
            this.checkBoxStable.UseVisualStyleBackColor = true;
            this.checkBoxStable.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxEngineersGuild
            //
            this.checkBoxEngineersGuild.AutoSize = true;
            this.checkBoxEngineersGuild.Location = new System.Drawing.Point(16, 48);
            this.checkBoxEngineersGuild.Name = "checkBoxEngineersGuild";
            this.checkBoxEngineersGuild.Size = new System.Drawing.Size(100, 17);
            this.checkBoxEngineersGuild.TabIndex = 2;
            this.checkBoxEngineersGuild.Tag = "SCENARIO_AVAILABILITY_ENGINEERS_GUILD";
            this.checkBoxEngineersGuild.Text = "Engineers Guild";
            this.checkBoxEngineersGuild.UseVisualStyleBackColor = true;
            this.checkBoxEngineersGuild.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxBarracks
            //
            this.checkBoxBarracks.AutoSize = true;
            this.checkBoxBarracks.Location = new System.Drawing.Point(16, 24);
            this.checkBoxBarracks.Name = "checkBoxBarracks";
            this.checkBoxBarracks.Size = new System.Drawing.Size(68, 17);
            this.checkBoxBarracks.TabIndex = 0;
            this.checkBoxBarracks.Tag = "SCENARIO_AVAILABILITY_BARRACKS";
            this.checkBoxBarracks.Text = "Barracks";
            this.checkBoxBarracks.UseVisualStyleBackColor = true;
            this.checkBoxBarracks.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // groupBoxTown
            // 
            groupBoxTown.Controls.Add(this.checkBoxBanners);
            groupBoxTown.Controls.Add(this.checkBoxDecorations);
            groupBoxTown.Controls.Add(this.checkBoxPunishments2);
            groupBoxTown.Controls.Add(this.checkBoxGardens);
            groupBoxTown.Controls.Add(this.checkBoxRewards);
            groupBoxTown.Controls.Add(this.buttonUnselectAllTown);
            groupBoxTown.Controls.Add(this.buttonSelectAllTown);
            groupBoxTown.Controls.Add(this.checkBoxMonuments);
            groupBoxTown.Controls.Add(this.checkBoxPunishments1);
            groupBoxTown.Controls.Add(this.checkBoxStatues);
            groupBoxTown.Controls.Add(this.checkBoxWell);
            groupBoxTown.Controls.Add(this.checkBoxApothecary);
            groupBoxTown.Controls.Add(this.checkBoxMarket);
            groupBoxTown.Controls.Add(this.checkBoxHovel);
            groupBoxTown.Controls.Add(this.checkBoxChurch);
            groupBoxTown.Controls.Add(this.checkBoxInn);
            groupBoxTown.ForeColor = System.Drawing.Color.Moccasin;
            groupBoxTown.Location = new System.Drawing.Point(16, 460);
            groupBoxTown.Name = "groupBoxTown";
            groupBoxTown.Size = new System.Drawing.Size(526, 100);
            groupBoxTown.TabIndex = 4;
            groupBoxTown.TabStop = false;
            groupBoxTown.Tag = "DIALOG_SCENARIO_TOWN_TITLE";
            groupBoxTown.Text = "Town";
            //
            // checkBoxBanners
            //
            this.checkBoxBanners.AutoSize = true;
            this.checkBoxBanners.Location = new System.Drawing.Point(268, 66);
            this.checkBoxBanners.Name = "checkBoxBanners";
            this.checkBoxBanners.Size = new System.Drawing.Size(65, 17);
            this.checkBoxBanners.TabIndex = 23;
            this.checkBoxBanners.Tag = "SCENARIO_AVAILABILITY_BANNERS";
            this.checkBoxBanners.Text = "Banners";
            this.checkBoxBanners.UseVisualStyleBackColor = true;
            this.checkBoxBanners.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxDecorations
            //
            this.checkBoxDecorations.AutoSize = true;
            this.checkBoxDecorations.Location = new System.Drawing.Point(184, 66);
            this.checkBoxDecorations.Name = "checkBoxDecorations";
            this.checkBoxDecorations.Size = new System.Drawing.Size(83, 17);
            this.checkBoxDecorations.TabIndex = 22;
            this.checkBoxDecorations.Tag = "SCENARIO_AVAILABILITY_DECORATIONS";
            this.checkBoxDecorations.Text = "Decorations";
            this.checkBoxDecorations.UseVisualStyleBackColor = true;
            this.checkBoxDecorations.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxPunishments2
            //
            this.checkBoxPunishments2.AutoSize = true;
            this.checkBoxPunishments2.Location = new System.Drawing.Point(342, 42);
            this.checkBoxPunishments2.Name = "checkBoxPunishments2";
            this.checkBoxPunishments2.Size = new System.Drawing.Size(95, 17);
            this.checkBoxPunishments2.TabIndex = 21;
            this.checkBoxPunishments2.Tag = "SCENARIO_AVAILABILITY_PUNISHMENTS_2";
            this.checkBoxPunishments2.Text = "Punishments 2";
            this.checkBoxPunishments2.UseVisualStyleBackColor = true;
            this.checkBoxPunishments2.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxGardens
            //
            this.checkBoxGardens.AutoSize = true;
            this.checkBoxGardens.Location = new System.Drawing.Point(268, 42);
            this.checkBoxGardens.Name = "checkBoxGardens";
            this.checkBoxGardens.Size = new System.Drawing.Size(66, 17);
            this.checkBoxGardens.TabIndex = 20;
            this.checkBoxGardens.Tag = "SCENARIO_AVAILABILITY_GARDENS";
            this.checkBoxGardens.Text = "Gardens";
            this.checkBoxGardens.UseVisualStyleBackColor = true;
            this.checkBoxGardens.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxRewards
            //
            this.checkBoxRewards.AutoSize = true;
            this.checkBoxRewards.Location = new System.Drawing.Point(268, 18);
            this.checkBoxRewards.Name = "checkBoxRewards";
            this.checkBoxRewards.Size = new System.Drawing.Size(68, 17);
            this.checkBoxRewards.TabIndex = 19;
            this.checkBoxRewards.Tag = "SCENARIO_AVAILABILITY_REWARDS";
            this.checkBoxRewards.Text = "Rewards";
            this.checkBoxRewards.UseVisualStyleBackColor = true;
            this.checkBoxRewards.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // buttonUnselectAllTown
            //
            this.buttonUnselectAllTown.BackColor = System.Drawing.Color.IndianRed;
            this.buttonUnselectAllTown.Location = new System.Drawing.Point(445, 68);
            this.buttonUnselectAllTown.Name = "buttonUnselectAllTown";
            this.buttonUnselectAllTown.Size = new System.Drawing.Size(72, 23);
            this.buttonUnselectAllTown.TabIndex = 18;
            this.buttonUnselectAllTown.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
            this.buttonUnselectAllTown.Text = "None";
            this.buttonUnselectAllTown.UseVisualStyleBackColor = false;
            this.buttonUnselectAllTown.Click += new System.EventHandler(this.OnUnselectAllTownClicked);
            //
            // buttonSelectAllTown
            //
            this.buttonSelectAllTown.BackColor = System.Drawing.Color.IndianRed;
            this.buttonSelectAllTown.Location = new System.Drawing.Point(365, 68);
            this.buttonSelectAllTown.Name = "buttonSelectAllTown";
            this.buttonSelectAllTown.Size = new System.Drawing.Size(72, 23);
            this.buttonSelectAllTown.TabIndex = 17;
            this.buttonSelectAllTown.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
            this.buttonSelectAllTown.Text = "All";
            this.buttonSelectAllTown.UseVisualStyleBackColor = false;
            this.buttonSelectAllTown.Click += new System.EventHandler(this.OnSelectAllTownClicked);
            //
            // checkBoxMonuments
            //
            this.checkBoxMonuments.AutoSize = true;
            this.checkBoxMonuments.Location = new System.Drawing.Point(184, 42);
            this.checkBoxMonuments.Name = "checkBoxMonuments";
            this.checkBoxMonuments.Size = new System.Drawing.Size(81, 17);
            this.checkBoxMonuments.TabIndex = 11;
            this.checkBoxMonuments.Tag = "SCENARIO_AVAILABILITY_MONUMENTS";
            this.checkBoxMonuments.Text = "Monuments";
            this.checkBoxMonuments.UseVisualStyleBackColor = true;
            this.checkBoxMonuments.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxPunishments1
            //
            this.checkBoxPunishments1.AutoSize = true;
            this.checkBoxPunishments1.Location = new System.Drawing.Point(342, 18);
            this.checkBoxPunishments1.Name = "checkBoxPunishments1";
            this.checkBoxPunishments1.Size = new System.Drawing.Size(95, 17);
            this.checkBoxPunishments1.TabIndex = 7;
            this.checkBoxPunishments1.Tag = "SCENARIO_AVAILABILITY_PUNISHMENTS_1";
            this.checkBoxPunishments1.Text = "Punishments 1";
            this.checkBoxPunishments1.UseVisualStyleBackColor = true;
            this.checkBoxPunishments1.Click += new System.EventHandler(this.OnAvailabilityChanged);
            //
            // checkBoxStatues
            //
            this.checkBoxStatues.AutoSize = true;
            this.checkBoxStatues.Location = new System.Drawing.Point(184, 18);
            this.checkBoxStatues.Name = "checkBoxStatues";
            this.checkBoxStatues.Size = new System.Drawing.Size(62, 17);
            this.checkBoxStatues.TabIndex = 6;
        }
    }
}
