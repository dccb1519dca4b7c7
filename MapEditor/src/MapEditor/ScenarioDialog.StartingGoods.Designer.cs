using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using EditorBase;
using MapEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace MapEditor {
	public partial class ScenarioDialog : Form {
		/// <summary>
		/// Starting-goods tabs: amounts step by 10, capped at 1000, gold and honour at 10000.
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioDialog));
			this.labelStartingGoodsDescription.Tag = "DIALOG_SCENARIO_STARTING_GOODS_DESCRIPTION";
			this.labelStartingGoodsDescription.Text = "Select the goods that the player will be given at the start of your mission";
			this.labelStartingGoodsDescription.TextAlign = ContentAlignment.MiddleCenter;
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsTreasury);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsStockpile);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsGranary);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsInn);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsArmoury);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsKeep);
			this.tabControlStartingGoods.Controls.Add(this.tabPageStartingGoodsChurch);
			this.tabControlStartingGoods.Dock = DockStyle.Fill;
			this.tabControlStartingGoods.Location = new System.Drawing.Point(0, 0);
			this.tabControlStartingGoods.Name = "tabControlStartingGoods";
			this.tabControlStartingGoods.SelectedIndex = 0;
			this.tabControlStartingGoods.Size = new System.Drawing.Size(826, 597);
			this.tabControlStartingGoods.TabIndex = 0;
			this.tabControlStartingGoods.Tag = "DIALOG_SCENARIO_CHURCH_TAB";
			this.tabPageStartingGoodsTreasury.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsTreasury.BorderStyle = BorderStyle.FixedSingle;
			this.tabPageStartingGoodsTreasury.Controls.Add(this.groupBoxHonour);
			this.tabPageStartingGoodsTreasury.Controls.Add(this.groupBoxGold);
			this.tabPageStartingGoodsTreasury.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsTreasury.Name = "tabPageStartingGoodsTreasury";
			this.tabPageStartingGoodsTreasury.Padding = new Padding(3);
			this.tabPageStartingGoodsTreasury.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsTreasury.TabIndex = 0;
			this.tabPageStartingGoodsTreasury.Tag = "DIALOG_SCENARIO_TREASURY_TAB";
			this.tabPageStartingGoodsTreasury.Text = "Treasury";
			this.groupBoxHonour.Controls.Add(this.pictureBox13);
			this.groupBoxHonour.Controls.Add(this.numericUpDownHonour);
			this.groupBoxHonour.Location = new System.Drawing.Point(32, 112);
			this.groupBoxHonour.Name = "groupBoxHonour";
			this.groupBoxHonour.Size = new System.Drawing.Size(142, 54);
			this.groupBoxHonour.TabIndex = 2;
			this.groupBoxHonour.TabStop = false;
			this.groupBoxHonour.Tag = "SCENARIO_HONOUR";
			this.groupBoxHonour.Text = "Honour";
			this.pictureBox13.Image = (Image)resources.GetObject("pictureBox13.Image");
			this.pictureBox13.Location = new System.Drawing.Point(8, 13);
			this.pictureBox13.Name = "pictureBox13";
			this.pictureBox13.Size = new System.Drawing.Size(55, 35);
			this.pictureBox13.TabIndex = 1;
			this.pictureBox13.TabStop = false;
			this.numericUpDownHonour.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownHonour.Location = new System.Drawing.Point(67, 20);
			this.numericUpDownHonour.Maximum = new decimal(new int[] {
			10000, 
			0, 
			0, 
			0});
			this.numericUpDownHonour.Name = "numericUpDownHonour";
			this.numericUpDownHonour.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownHonour.TabIndex = 0;
			this.numericUpDownHonour.ValueChanged += new System.EventHandler(this.OnStartingGoodsTreasuryChanged);
			this.groupBoxGold.Controls.Add(this.pictureBox12);
			this.groupBoxGold.Controls.Add(this.numericUpDownGold);
			this.groupBoxGold.Location = new System.Drawing.Point(32, 32);
			this.groupBoxGold.Name = "groupBoxGold";
			this.groupBoxGold.Size = new System.Drawing.Size(142, 54);
			this.groupBoxGold.TabIndex = 1;
			this.groupBoxGold.TabStop = false;
			this.groupBoxGold.Tag = "SCENARIO_GOLD";
			this.groupBoxGold.Text = "Gold";
			this.pictureBox12.Image = (Image)resources.GetObject("pictureBox12.Image");
			this.pictureBox12.Location = new System.Drawing.Point(8, 13);
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.Size = new System.Drawing.Size(55, 35);
			this.pictureBox12.TabIndex = 1;
			this.pictureBox12.TabStop = false;
			this.numericUpDownGold.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownGold.Location = new System.Drawing.Point(67, 20);
			this.numericUpDownGold.Maximum = new decimal(new int[] {
			10000, 
			0, 
			0, 
			0});
			this.numericUpDownGold.Name = "numericUpDownGold";
			this.numericUpDownGold.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownGold.TabIndex = 0;
			this.numericUpDownGold.ValueChanged += new System.EventHandler(this.OnStartingGoodsTreasuryChanged);
			this.tabPageStartingGoodsStockpile.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxWool);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxHops);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxFlour);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxWheat);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxPitch);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxIron);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxStone);
			this.tabPageStartingGoodsStockpile.Controls.Add(this.groupBoxWood);
			this.tabPageStartingGoodsStockpile.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsStockpile.Name = "tabPageStartingGoodsStockpile";
			this.tabPageStartingGoodsStockpile.Padding = new Padding(3);
			this.tabPageStartingGoodsStockpile.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsStockpile.TabIndex = 1;
			this.tabPageStartingGoodsStockpile.Tag = "DIALOG_SCENARIO_STOCKPILE_TAB";
			this.tabPageStartingGoodsStockpile.Text = "Stockpile";
			this.groupBoxWool.Controls.Add(this.pictureBox34);
			this.groupBoxWool.Controls.Add(this.numericUpDownWool);
			this.groupBoxWool.Location = new System.Drawing.Point(208, 272);
			this.groupBoxWool.Name = "groupBoxWool";
			this.groupBoxWool.Size = new System.Drawing.Size(142, 54);
			this.groupBoxWool.TabIndex = 8;
			this.groupBoxWool.TabStop = false;
			this.groupBoxWool.Tag = "SCENARIO_WOOL";
			this.groupBoxWool.Text = "Wool";
			this.pictureBox34.Image = (Image)resources.GetObject("pictureBox34.Image");
			this.pictureBox34.Location = new System.Drawing.Point(8, 13);
			this.pictureBox34.Name = "pictureBox34";
			this.pictureBox34.Size = new System.Drawing.Size(55, 35);
			this.pictureBox34.TabIndex = 1;
			this.pictureBox34.TabStop = false;
			this.numericUpDownWool.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownWool.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownWool.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownWool.Name = "numericUpDownWool";
			this.numericUpDownWool.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownWool.TabIndex = 0;
			this.numericUpDownWool.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxHops.Controls.Add(this.pictureBox22);
			this.groupBoxHops.Controls.Add(this.numericUpDownHops);
			this.groupBoxHops.Location = new System.Drawing.Point(208, 192);
			this.groupBoxHops.Name = "groupBoxHops";
			this.groupBoxHops.Size = new System.Drawing.Size(142, 54);
			this.groupBoxHops.TabIndex = 7;
			this.groupBoxHops.TabStop = false;
			this.groupBoxHops.Tag = "SCENARIO_HOPS";
			this.groupBoxHops.Text = "Hops";
			this.pictureBox22.Image = (Image)resources.GetObject("pictureBox22.Image");
			this.pictureBox22.Location = new System.Drawing.Point(8, 13);
			this.pictureBox22.Name = "pictureBox22";
			this.pictureBox22.Size = new System.Drawing.Size(55, 35);
			this.pictureBox22.TabIndex = 1;
			this.pictureBox22.TabStop = false;
			this.numericUpDownHops.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownHops.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownHops.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownHops.Name = "numericUpDownHops";
			this.numericUpDownHops.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownHops.TabIndex = 0;
			this.numericUpDownHops.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxFlour.Controls.Add(this.pictureBox23);
			this.groupBoxFlour.Controls.Add(this.numericUpDownFlour);
			this.groupBoxFlour.Location = new System.Drawing.Point(208, 112);
			this.groupBoxFlour.Name = "groupBoxFlour";
			this.groupBoxFlour.Size = new System.Drawing.Size(142, 54);
			this.groupBoxFlour.TabIndex = 6;
			this.groupBoxFlour.TabStop = false;
			this.groupBoxFlour.Tag = "SCENARIO_FLOUR";
			this.groupBoxFlour.Text = "Flour";
			this.pictureBox23.Image = (Image)resources.GetObject("pictureBox23.Image");
			this.pictureBox23.Location = new System.Drawing.Point(8, 13);
			this.pictureBox23.Name = "pictureBox23";
			this.pictureBox23.Size = new System.Drawing.Size(55, 35);
			this.pictureBox23.TabIndex = 1;
			this.pictureBox23.TabStop = false;
			this.numericUpDownFlour.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownFlour.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownFlour.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownFlour.Name = "numericUpDownFlour";
			this.numericUpDownFlour.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownFlour.TabIndex = 0;
			this.numericUpDownFlour.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxWheat.Controls.Add(this.pictureBox24);
			this.groupBoxWheat.Controls.Add(this.numericUpDownWheat);
			this.groupBoxWheat.Location = new System.Drawing.Point(208, 32);
			this.groupBoxWheat.Name = "groupBoxWheat";
			this.groupBoxWheat.Size = new System.Drawing.Size(142, 54);
			this.groupBoxWheat.TabIndex = 5;
			this.groupBoxWheat.TabStop = false;
			this.groupBoxWheat.Tag = "SCENARIO_WHEAT";
			this.groupBoxWheat.Text = "Wheat";
			this.pictureBox24.Image = (Image)resources.GetObject("pictureBox24.Image");
			this.pictureBox24.Location = new System.Drawing.Point(8, 13);
			this.pictureBox24.Name = "pictureBox24";
			this.pictureBox24.Size = new System.Drawing.Size(55, 35);
			this.pictureBox24.TabIndex = 1;
			this.pictureBox24.TabStop = false;
			this.numericUpDownWheat.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownWheat.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownWheat.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownWheat.Name = "numericUpDownWheat";
			this.numericUpDownWheat.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownWheat.TabIndex = 0;
			this.numericUpDownWheat.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxPitch.Controls.Add(this.pictureBox17);
			this.groupBoxPitch.Controls.Add(this.numericUpDownPitch);
			this.groupBoxPitch.Location = new System.Drawing.Point(32, 272);
			this.groupBoxPitch.Name = "groupBoxPitch";
			this.groupBoxPitch.Size = new System.Drawing.Size(142, 54);
			this.groupBoxPitch.TabIndex = 4;
			this.groupBoxPitch.TabStop = false;
			this.groupBoxPitch.Tag = "SCENARIO_PITCH";
			this.groupBoxPitch.Text = "Pitch";
			this.pictureBox17.Image = (Image)resources.GetObject("pictureBox17.Image");
			this.pictureBox17.Location = new System.Drawing.Point(8, 13);
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.Size = new System.Drawing.Size(55, 35);
			this.pictureBox17.TabIndex = 1;
			this.pictureBox17.TabStop = false;
			this.numericUpDownPitch.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownPitch.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownPitch.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownPitch.Name = "numericUpDownPitch";
			this.numericUpDownPitch.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownPitch.TabIndex = 0;
			this.numericUpDownPitch.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxIron.Controls.Add(this.pictureBox16);
			this.groupBoxIron.Controls.Add(this.numericUpDownIron);
			this.groupBoxIron.Location = new System.Drawing.Point(32, 192);
			this.groupBoxIron.Name = "groupBoxIron";
			this.groupBoxIron.Size = new System.Drawing.Size(142, 54);
			this.groupBoxIron.TabIndex = 3;
			this.groupBoxIron.TabStop = false;
			this.groupBoxIron.Tag = "SCENARIO_IRON";
			this.groupBoxIron.Text = "Iron";
			this.pictureBox16.Image = (Image)resources.GetObject("pictureBox16.Image");
			this.pictureBox16.Location = new System.Drawing.Point(8, 13);
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.Size = new System.Drawing.Size(55, 35);
			this.pictureBox16.TabIndex = 1;
			this.pictureBox16.TabStop = false;
			this.numericUpDownIron.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownIron.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownIron.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownIron.Name = "numericUpDownIron";
			this.numericUpDownIron.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownIron.TabIndex = 0;
			this.numericUpDownIron.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxStone.Controls.Add(this.pictureBox15);
			this.groupBoxStone.Controls.Add(this.numericUpDownStone);
			this.groupBoxStone.Location = new System.Drawing.Point(32, 112);
			this.groupBoxStone.Name = "groupBoxStone";
			this.groupBoxStone.Size = new System.Drawing.Size(142, 54);
			this.groupBoxStone.TabIndex = 2;
			this.groupBoxStone.TabStop = false;
			this.groupBoxStone.Tag = "SCENARIO_STONE";
			this.groupBoxStone.Text = "Stone";
			this.pictureBox15.Image = (Image)resources.GetObject("pictureBox15.Image");
			this.pictureBox15.Location = new System.Drawing.Point(8, 13);
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.Size = new System.Drawing.Size(55, 35);
			this.pictureBox15.TabIndex = 1;
			this.pictureBox15.TabStop = false;
			this.numericUpDownStone.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownStone.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownStone.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownStone.Name = "numericUpDownStone";
			this.numericUpDownStone.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownStone.TabIndex = 0;
			this.numericUpDownStone.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.groupBoxWood.Controls.Add(this.pictureBox14);
			this.groupBoxWood.Controls.Add(this.numericUpDownWood);
			this.groupBoxWood.Location = new System.Drawing.Point(32, 32);
			this.groupBoxWood.Name = "groupBoxWood";
			this.groupBoxWood.Size = new System.Drawing.Size(142, 54);
			this.groupBoxWood.TabIndex = 1;
			this.groupBoxWood.TabStop = false;
			this.groupBoxWood.Tag = "SCENARIO_WOOD";
			this.groupBoxWood.Text = "Wood";
			this.pictureBox14.Image = (Image)resources.GetObject("pictureBox14.Image");
			this.pictureBox14.Location = new System.Drawing.Point(8, 13);
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.Size = new System.Drawing.Size(55, 35);
			this.pictureBox14.TabIndex = 1;
			this.pictureBox14.TabStop = false;
			this.numericUpDownWood.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownWood.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownWood.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownWood.Name = "numericUpDownWood";
			this.numericUpDownWood.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownWood.TabIndex = 0;
			this.numericUpDownWood.ValueChanged += new System.EventHandler(this.OnStartingGoodsStockpileChanged);
			this.tabPageStartingGoodsGranary.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsGranary.Controls.Add(this.groupBoxBread);
			this.tabPageStartingGoodsGranary.Controls.Add(this.groupBoxMeat);
			this.tabPageStartingGoodsGranary.Controls.Add(this.groupBoxCheese);
			this.tabPageStartingGoodsGranary.Controls.Add(this.groupBoxApples);
			this.tabPageStartingGoodsGranary.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsGranary.Name = "tabPageStartingGoodsGranary";
			this.tabPageStartingGoodsGranary.Padding = new Padding(3);
			this.tabPageStartingGoodsGranary.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsGranary.TabIndex = 2;
			this.tabPageStartingGoodsGranary.Tag = "DIALOG_SCENARIO_GRANARY_TAB";
			this.tabPageStartingGoodsGranary.Text = "Granary";
			this.groupBoxBread.Controls.Add(this.pictureBox9);
			this.groupBoxBread.Controls.Add(this.numericUpDownBread);
			this.groupBoxBread.Location = new System.Drawing.Point(32, 272);
			this.groupBoxBread.Name = "groupBoxBread";
			this.groupBoxBread.Size = new System.Drawing.Size(142, 54);
			this.groupBoxBread.TabIndex = 4;
			this.groupBoxBread.TabStop = false;
			this.groupBoxBread.Tag = "SCENARIO_BREAD";
			this.groupBoxBread.Text = "Bread";
			this.pictureBox9.Image = (Image)resources.GetObject("pictureBox9.Image");
			this.pictureBox9.Location = new System.Drawing.Point(8, 13);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(55, 35);
			this.pictureBox9.TabIndex = 1;
			this.pictureBox9.TabStop = false;
			this.numericUpDownBread.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownBread.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownBread.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownBread.Name = "numericUpDownBread";
			this.numericUpDownBread.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownBread.TabIndex = 0;
			this.numericUpDownBread.ValueChanged += new System.EventHandler(this.OnStartingGoodsGranaryChanged);
			this.groupBoxMeat.Controls.Add(this.pictureBox8);
			this.groupBoxMeat.Controls.Add(this.numericUpDownMeat);
			this.groupBoxMeat.Location = new System.Drawing.Point(32, 192);
			this.groupBoxMeat.Name = "groupBoxMeat";
			this.groupBoxMeat.Size = new System.Drawing.Size(142, 54);
			this.groupBoxMeat.TabIndex = 3;
			this.groupBoxMeat.TabStop = false;
			this.groupBoxMeat.Tag = "SCENARIO_MEAT";
			this.groupBoxMeat.Text = "Meat";
			this.pictureBox8.Image = (Image)resources.GetObject("pictureBox8.Image");
			this.pictureBox8.Location = new System.Drawing.Point(8, 13);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(55, 35);
			this.pictureBox8.TabIndex = 1;
			this.pictureBox8.TabStop = false;
			this.numericUpDownMeat.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownMeat.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownMeat.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownMeat.Name = "numericUpDownMeat";
			this.numericUpDownMeat.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownMeat.TabIndex = 0;
			this.numericUpDownMeat.ValueChanged += new System.EventHandler(this.OnStartingGoodsGranaryChanged);
			this.groupBoxCheese.Controls.Add(this.pictureBox7);
			this.groupBoxCheese.Controls.Add(this.numericUpDownCheese);
			this.groupBoxCheese.Location = new System.Drawing.Point(32, 112);
			this.groupBoxCheese.Name = "groupBoxCheese";
			this.groupBoxCheese.Size = new System.Drawing.Size(142, 54);
			this.groupBoxCheese.TabIndex = 2;
			this.groupBoxCheese.TabStop = false;
			this.groupBoxCheese.Tag = "SCENARIO_CHEESE";
			this.groupBoxCheese.Text = "Cheese";
			this.pictureBox7.Image = (Image)resources.GetObject("pictureBox7.Image");
			this.pictureBox7.Location = new System.Drawing.Point(8, 13);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(55, 35);
			this.pictureBox7.TabIndex = 1;
			this.pictureBox7.TabStop = false;
			this.numericUpDownCheese.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownCheese.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownCheese.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownCheese.Name = "numericUpDownCheese";
			this.numericUpDownCheese.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownCheese.TabIndex = 0;
			this.numericUpDownCheese.ValueChanged += new System.EventHandler(this.OnStartingGoodsGranaryChanged);
			this.groupBoxApples.Controls.Add(this.pictureBox6);
			this.groupBoxApples.Controls.Add(this.numericUpDownApples);
			this.groupBoxApples.Location = new System.Drawing.Point(32, 32);
			this.groupBoxApples.Name = "groupBoxApples";
			this.groupBoxApples.Size = new System.Drawing.Size(142, 54);
			this.groupBoxApples.TabIndex = 1;
			this.groupBoxApples.TabStop = false;
			this.groupBoxApples.Tag = "SCENARIO_APPLES";
			this.groupBoxApples.Text = "Apples";
			this.pictureBox6.Image = (Image)resources.GetObject("pictureBox6.Image");
			this.pictureBox6.Location = new System.Drawing.Point(8, 13);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(55, 35);
			this.pictureBox6.TabIndex = 1;
			this.pictureBox6.TabStop = false;
			this.numericUpDownApples.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownApples.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownApples.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownApples.Name = "numericUpDownApples";
			this.numericUpDownApples.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownApples.TabIndex = 0;
			this.numericUpDownApples.ValueChanged += new System.EventHandler(this.OnStartingGoodsGranaryChanged);
			this.tabPageStartingGoodsInn.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsInn.Controls.Add(this.groupBoxAle);
			this.tabPageStartingGoodsInn.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsInn.Name = "tabPageStartingGoodsInn";
			this.tabPageStartingGoodsInn.Padding = new Padding(3);
			this.tabPageStartingGoodsInn.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsInn.TabIndex = 3;
			this.tabPageStartingGoodsInn.Tag = "DIALOG_SCENARIO_INN_TAB";
			this.tabPageStartingGoodsInn.Text = "Inn";
			this.groupBoxAle.Controls.Add(this.pictureBox10);
			this.groupBoxAle.Controls.Add(this.numericUpDownAle);
			this.groupBoxAle.Location = new System.Drawing.Point(32, 32);
			this.groupBoxAle.Name = "groupBoxAle";
			this.groupBoxAle.Size = new System.Drawing.Size(142, 54);
			this.groupBoxAle.TabIndex = 7;
			this.groupBoxAle.TabStop = false;
			this.groupBoxAle.Tag = "SCENARIO_ALE";
			this.groupBoxAle.Text = "Ale";
			this.pictureBox10.Image = (Image)resources.GetObject("pictureBox10.Image");
			this.pictureBox10.Location = new System.Drawing.Point(8, 13);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(55, 35);
			this.pictureBox10.TabIndex = 1;
			this.pictureBox10.TabStop = false;
			this.numericUpDownAle.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownAle.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownAle.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownAle.Name = "numericUpDownAle";
			this.numericUpDownAle.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownAle.TabIndex = 0;
			this.numericUpDownAle.ValueChanged += new System.EventHandler(this.OnStartingGoodsInnChanged);
			this.tabPageStartingGoodsArmoury.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxArmour);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxMaces);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxSwords);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxCrossbows);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxBows);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxPikes);
			this.tabPageStartingGoodsArmoury.Controls.Add(this.groupBoxSpears);
			this.tabPageStartingGoodsArmoury.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsArmoury.Name = "tabPageStartingGoodsArmoury";
			this.tabPageStartingGoodsArmoury.Padding = new Padding(3);
			this.tabPageStartingGoodsArmoury.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsArmoury.TabIndex = 4;
			this.tabPageStartingGoodsArmoury.Tag = "DIALOG_SCENARIO_ARMOURY_TAB";
			this.tabPageStartingGoodsArmoury.Text = "Armoury";
			this.groupBoxArmour.Controls.Add(this.pictureBox25);
			this.groupBoxArmour.Controls.Add(this.numericUpDownArmour);
			this.groupBoxArmour.Location = new System.Drawing.Point(208, 192);
			this.groupBoxArmour.Name = "groupBoxArmour";
			this.groupBoxArmour.Size = new System.Drawing.Size(142, 54);
			this.groupBoxArmour.TabIndex = 7;
			this.groupBoxArmour.TabStop = false;
			this.groupBoxArmour.Tag = "SCENARIO_ARMOUR";
			this.groupBoxArmour.Text = "Armour";
			this.pictureBox25.Image = (Image)resources.GetObject("pictureBox25.Image");
			this.pictureBox25.Location = new System.Drawing.Point(8, 13);
			this.pictureBox25.Name = "pictureBox25";
			this.pictureBox25.Size = new System.Drawing.Size(55, 35);
			this.pictureBox25.TabIndex = 1;
			this.pictureBox25.TabStop = false;
			this.numericUpDownArmour.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownArmour.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownArmour.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownArmour.Name = "numericUpDownArmour";
			this.numericUpDownArmour.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownArmour.TabIndex = 0;
			this.numericUpDownArmour.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxMaces.Controls.Add(this.pictureBox26);
			this.groupBoxMaces.Controls.Add(this.numericUpDownMaces);
			this.groupBoxMaces.Location = new System.Drawing.Point(208, 112);
			this.groupBoxMaces.Name = "groupBoxMaces";
			this.groupBoxMaces.Size = new System.Drawing.Size(142, 54);
			this.groupBoxMaces.TabIndex = 6;
			this.groupBoxMaces.TabStop = false;
			this.groupBoxMaces.Tag = "SCENARIO_MACES";
			this.groupBoxMaces.Text = "Maces";
			this.pictureBox26.Image = (Image)resources.GetObject("pictureBox26.Image");
			this.pictureBox26.Location = new System.Drawing.Point(8, 13);
			this.pictureBox26.Name = "pictureBox26";
			this.pictureBox26.Size = new System.Drawing.Size(55, 35);
			this.pictureBox26.TabIndex = 1;
			this.pictureBox26.TabStop = false;
			this.numericUpDownMaces.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownMaces.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownMaces.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownMaces.Name = "numericUpDownMaces";
			this.numericUpDownMaces.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownMaces.TabIndex = 0;
			this.numericUpDownMaces.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxSwords.Controls.Add(this.pictureBox27);
			this.groupBoxSwords.Controls.Add(this.numericUpDownSwords);
			this.groupBoxSwords.Location = new System.Drawing.Point(208, 32);
			this.groupBoxSwords.Name = "groupBoxSwords";
			this.groupBoxSwords.Size = new System.Drawing.Size(142, 54);
			this.groupBoxSwords.TabIndex = 5;
			this.groupBoxSwords.TabStop = false;
			this.groupBoxSwords.Tag = "SCENARIO_SWORDS";
			this.groupBoxSwords.Text = "Swords";
			this.pictureBox27.Image = (Image)resources.GetObject("pictureBox27.Image");
			this.pictureBox27.Location = new System.Drawing.Point(8, 13);
			this.pictureBox27.Name = "pictureBox27";
			this.pictureBox27.Size = new System.Drawing.Size(55, 35);
			this.pictureBox27.TabIndex = 1;
			this.pictureBox27.TabStop = false;
			this.numericUpDownSwords.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownSwords.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownSwords.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownSwords.Name = "numericUpDownSwords";
			this.numericUpDownSwords.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownSwords.TabIndex = 0;
			this.numericUpDownSwords.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxCrossbows.Controls.Add(this.pictureBox18);
			this.groupBoxCrossbows.Controls.Add(this.numericUpDownCrossbows);
			this.groupBoxCrossbows.Location = new System.Drawing.Point(32, 272);
			this.groupBoxCrossbows.Name = "groupBoxCrossbows";
			this.groupBoxCrossbows.Size = new System.Drawing.Size(142, 54);
			this.groupBoxCrossbows.TabIndex = 4;
			this.groupBoxCrossbows.TabStop = false;
			this.groupBoxCrossbows.Tag = "SCENARIO_CROSSBOWS";
			this.groupBoxCrossbows.Text = "Crossbows";
			this.pictureBox18.Image = (Image)resources.GetObject("pictureBox18.Image");
			this.pictureBox18.Location = new System.Drawing.Point(8, 13);
			this.pictureBox18.Name = "pictureBox18";
			this.pictureBox18.Size = new System.Drawing.Size(55, 35);
			this.pictureBox18.TabIndex = 1;
			this.pictureBox18.TabStop = false;
			this.numericUpDownCrossbows.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownCrossbows.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownCrossbows.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownCrossbows.Name = "numericUpDownCrossbows";
			this.numericUpDownCrossbows.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownCrossbows.TabIndex = 0;
			this.numericUpDownCrossbows.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxBows.Controls.Add(this.pictureBox19);
			this.groupBoxBows.Controls.Add(this.numericUpDownBows);
			this.groupBoxBows.Location = new System.Drawing.Point(32, 192);
			this.groupBoxBows.Name = "groupBoxBows";
			this.groupBoxBows.Size = new System.Drawing.Size(142, 54);
			this.groupBoxBows.TabIndex = 3;
			this.groupBoxBows.TabStop = false;
			this.groupBoxBows.Tag = "SCENARIO_BOWS";
			this.groupBoxBows.Text = "Bows";
			this.pictureBox19.Image = (Image)resources.GetObject("pictureBox19.Image");
			this.pictureBox19.Location = new System.Drawing.Point(8, 13);
			this.pictureBox19.Name = "pictureBox19";
			this.pictureBox19.Size = new System.Drawing.Size(55, 35);
			this.pictureBox19.TabIndex = 1;
			this.pictureBox19.TabStop = false;
			this.numericUpDownBows.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownBows.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownBows.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownBows.Name = "numericUpDownBows";
			this.numericUpDownBows.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownBows.TabIndex = 0;
			this.numericUpDownBows.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxPikes.Controls.Add(this.pictureBox20);
			this.groupBoxPikes.Controls.Add(this.numericUpDownPikes);
			this.groupBoxPikes.Location = new System.Drawing.Point(32, 112);
			this.groupBoxPikes.Name = "groupBoxPikes";
			this.groupBoxPikes.Size = new System.Drawing.Size(142, 54);
			this.groupBoxPikes.TabIndex = 2;
			this.groupBoxPikes.TabStop = false;
			this.groupBoxPikes.Tag = "SCENARIO_PIKES";
			this.groupBoxPikes.Text = "Pikes";
			this.pictureBox20.Image = (Image)resources.GetObject("pictureBox20.Image");
			this.pictureBox20.Location = new System.Drawing.Point(8, 13);
			this.pictureBox20.Name = "pictureBox20";
			this.pictureBox20.Size = new System.Drawing.Size(55, 35);
			this.pictureBox20.TabIndex = 1;
			this.pictureBox20.TabStop = false;
			this.numericUpDownPikes.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownPikes.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownPikes.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownPikes.Name = "numericUpDownPikes";
			this.numericUpDownPikes.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownPikes.TabIndex = 0;
			this.numericUpDownPikes.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.groupBoxSpears.Controls.Add(this.pictureBox21);
			this.groupBoxSpears.Controls.Add(this.numericUpDownSpears);
			this.groupBoxSpears.Location = new System.Drawing.Point(32, 32);
			this.groupBoxSpears.Name = "groupBoxSpears";
			this.groupBoxSpears.Size = new System.Drawing.Size(142, 54);
			this.groupBoxSpears.TabIndex = 1;
			this.groupBoxSpears.TabStop = false;
			this.groupBoxSpears.Tag = "SCENARIO_SPEARS";
			this.groupBoxSpears.Text = "Spears";
			this.pictureBox21.Image = (Image)resources.GetObject("pictureBox21.Image");
			this.pictureBox21.Location = new System.Drawing.Point(8, 13);
			this.pictureBox21.Name = "pictureBox21";
			this.pictureBox21.Size = new System.Drawing.Size(55, 35);
			this.pictureBox21.TabIndex = 1;
			this.pictureBox21.TabStop = false;
			this.numericUpDownSpears.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownSpears.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownSpears.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownSpears.Name = "numericUpDownSpears";
			this.numericUpDownSpears.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownSpears.TabIndex = 0;
			this.numericUpDownSpears.ValueChanged += new System.EventHandler(this.OnStartingGoodsArmouryChanged);
			this.tabPageStartingGoodsKeep.BackColor = System.Drawing.Color.SkyBlue;
			this.tabPageStartingGoodsKeep.Controls.Add(this.groupBoxVegetable);
			this.tabPageStartingGoodsKeep.Controls.Add(this.groupBoxWine);
			this.tabPageStartingGoodsKeep.Controls.Add(this.groupBoxClothes);
			this.tabPageStartingGoodsKeep.Controls.Add(this.groupBoxHoney);
			this.tabPageStartingGoodsKeep.Controls.Add(this.groupBoxVenison);
			this.tabPageStartingGoodsKeep.Location = new System.Drawing.Point(4, 22);
			this.tabPageStartingGoodsKeep.Name = "tabPageStartingGoodsKeep";
			this.tabPageStartingGoodsKeep.Padding = new Padding(3);
			this.tabPageStartingGoodsKeep.Size = new System.Drawing.Size(818, 571);
			this.tabPageStartingGoodsKeep.TabIndex = 5;
			this.tabPageStartingGoodsKeep.Tag = "DIALOG_SCENARIO_KEEP_TAB";
			this.tabPageStartingGoodsKeep.Text = "Keep";
			this.groupBoxVegetable.Controls.Add(this.pictureBox33);
			this.groupBoxVegetable.Controls.Add(this.numericUpDownVegetable);
			this.groupBoxVegetable.Location = new System.Drawing.Point(32, 354);
			this.groupBoxVegetable.Name = "groupBoxVegetable";
			this.groupBoxVegetable.Size = new System.Drawing.Size(142, 54);
			this.groupBoxVegetable.TabIndex = 5;
			this.groupBoxVegetable.TabStop = false;
			this.groupBoxVegetable.Tag = "SCENARIO_VEGETABLE";
			this.groupBoxVegetable.Text = "Vegetable";
			this.pictureBox33.Image = (Image)resources.GetObject("pictureBox33.Image");
			this.pictureBox33.Location = new System.Drawing.Point(8, 13);
			this.pictureBox33.Name = "pictureBox33";
			this.pictureBox33.Size = new System.Drawing.Size(55, 35);
			this.pictureBox33.TabIndex = 1;
			this.pictureBox33.TabStop = false;
			this.numericUpDownVegetable.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownVegetable.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownVegetable.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownVegetable.Name = "numericUpDownVegetable";
			this.numericUpDownVegetable.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownVegetable.TabIndex = 0;
			this.numericUpDownVegetable.ValueChanged += new System.EventHandler(this.OnStartingGoodsKeepChanged);
			this.groupBoxWine.Controls.Add(this.pictureBox29);
			this.groupBoxWine.Controls.Add(this.numericUpDownWine);
			this.groupBoxWine.Location = new System.Drawing.Point(32, 272);
			this.groupBoxWine.Name = "groupBoxWine";
			this.groupBoxWine.Size = new System.Drawing.Size(142, 54);
			this.groupBoxWine.TabIndex = 4;
			this.groupBoxWine.TabStop = false;
			this.groupBoxWine.Tag = "SCENARIO_WINE";
			this.groupBoxWine.Text = "Wine";
			this.pictureBox29.Image = (Image)resources.GetObject("pictureBox29.Image");
			this.pictureBox29.Location = new System.Drawing.Point(8, 13);
			this.pictureBox29.Name = "pictureBox29";
			this.pictureBox29.Size = new System.Drawing.Size(55, 35);
			this.pictureBox29.TabIndex = 1;
			this.pictureBox29.TabStop = false;
			this.numericUpDownWine.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownWine.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownWine.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownWine.Name = "numericUpDownWine";
			this.numericUpDownWine.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownWine.TabIndex = 0;
			this.numericUpDownWine.ValueChanged += new System.EventHandler(this.OnStartingGoodsKeepChanged);
			this.groupBoxClothes.Controls.Add(this.pictureBox30);
			this.groupBoxClothes.Controls.Add(this.numericUpDownClothes);
			this.groupBoxClothes.Location = new System.Drawing.Point(32, 192);
			this.groupBoxClothes.Name = "groupBoxClothes";
			this.groupBoxClothes.Size = new System.Drawing.Size(142, 51);
			this.groupBoxClothes.TabIndex = 3;
			this.groupBoxClothes.TabStop = false;
			this.groupBoxClothes.Tag = "SCENARIO_CLOTHES";
			this.groupBoxClothes.Text = "Clothes";
			this.pictureBox30.BackgroundImageLayout = ImageLayout.None;
			this.pictureBox30.Image = (Image)resources.GetObject("pictureBox30.Image");
			this.pictureBox30.Location = new System.Drawing.Point(8, 13);
			this.pictureBox30.Name = "pictureBox30";
			this.pictureBox30.Size = new System.Drawing.Size(55, 35);
			this.pictureBox30.TabIndex = 1;
			this.pictureBox30.TabStop = false;
			this.numericUpDownClothes.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownClothes.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownClothes.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownClothes.Name = "numericUpDownClothes";
			this.numericUpDownClothes.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownClothes.TabIndex = 0;
			this.numericUpDownClothes.ValueChanged += new System.EventHandler(this.OnStartingGoodsKeepChanged);
			this.groupBoxHoney.Controls.Add(this.pictureBox31);
			this.groupBoxHoney.Controls.Add(this.numericUpDownHoney);
			this.groupBoxHoney.Location = new System.Drawing.Point(32, 112);
			this.groupBoxHoney.Name = "groupBoxHoney";
			this.groupBoxHoney.Size = new System.Drawing.Size(142, 54);
			this.groupBoxHoney.TabIndex = 2;
			this.groupBoxHoney.TabStop = false;
			this.groupBoxHoney.Tag = "SCENARIO_HONEY";
			this.groupBoxHoney.Text = "Honey";
			this.pictureBox31.Image = (Image)resources.GetObject("pictureBox31.Image");
			this.pictureBox31.Location = new System.Drawing.Point(8, 13);
			this.pictureBox31.Name = "pictureBox31";
			this.pictureBox31.Size = new System.Drawing.Size(55, 35);
			this.pictureBox31.TabIndex = 1;
			this.pictureBox31.TabStop = false;
			this.numericUpDownHoney.Increment = new decimal(new int[] {
			10, 
			0, 
			0, 
			0});
			this.numericUpDownHoney.Location = new System.Drawing.Point(66, 20);
			this.numericUpDownHoney.Maximum = new decimal(new int[] {
			1000, 
			0, 
			0, 
			0});
			this.numericUpDownHoney.Name = "numericUpDownHoney";
			this.numericUpDownHoney.Size = new System.Drawing.Size(66, 20);
			this.numericUpDownHoney.TabIndex = 0;
			this.numericUpDownHoney.ValueChanged += new System.EventHandler(this.OnStartingGoodsKeepChanged);
			this.groupBoxVenison.Controls.Add(this.pictureBox32);
			this.groupBoxVenison.Controls.Add(this.numericUpDownVenison);
			this.groupBoxVenison.Location = new System.Drawing.Point(32, 32);
			this.groupBoxVenison.Name = "groupBoxVenison";
			this.groupBoxVenison.Size = new System.Drawing.Size(142, 54);
			this.groupBoxVenison.TabIndex = 1;
			this.groupBoxVenison.TabStop = false;
			this.groupBoxVenison.Tag = "SCENARIO_VENISON";
			this.groupBoxVenison.Text = "Venison";
			this.pictureBox32.Image = (Image)resources.GetObject("pictureBox32.Image");
			this.pictureBox32.Location = new System.Drawing.Point(8, 13);
			this.pictureBox32.Name = "pictureBox32";
			this.pictureBox32.Size = new System.Drawing.Size(55, 35);
			this.pictureBox32.TabIndex = 1;
			this.pictureBox32.TabStop = false;
		}
	}
}
