using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
public partial class ScenarioDialog : Form
{
	/// <summary>
	/// Buy and sell boxes share Tag keys; every goods box calls OnAvailabilityChanged.
	/// </summary>
	private void InitializeComponentPart5()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioDialog));
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
		// 
		// checkBoxSellArmour
		// 
		checkBoxSellArmour.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellSwords
		// 
		this.checkBoxSellSwords.AutoSize = true;
		this.checkBoxSellSwords.Location = new System.Drawing.Point(136, 144);
		this.checkBoxSellSwords.Name = "checkBoxSellSwords";
		this.checkBoxSellSwords.Size = new System.Drawing.Size(61, 17);
		this.checkBoxSellSwords.TabIndex = 22;
		this.checkBoxSellSwords.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_SWORDS";
		this.checkBoxSellSwords.Text = "Swords";
		this.checkBoxSellSwords.UseVisualStyleBackColor = true;
		this.checkBoxSellSwords.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellMaces
		// 
		this.checkBoxSellMaces.AutoSize = true;
		this.checkBoxSellMaces.Location = new System.Drawing.Point(136, 120);
		this.checkBoxSellMaces.Name = "checkBoxSellMaces";
		this.checkBoxSellMaces.Size = new System.Drawing.Size(58, 17);
		this.checkBoxSellMaces.TabIndex = 21;
		this.checkBoxSellMaces.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_MACES";
		this.checkBoxSellMaces.Text = "Maces";
		this.checkBoxSellMaces.UseVisualStyleBackColor = true;
		this.checkBoxSellMaces.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellPikes
		// 
		this.checkBoxSellPikes.AutoSize = true;
		this.checkBoxSellPikes.Location = new System.Drawing.Point(136, 96);
		this.checkBoxSellPikes.Name = "checkBoxSellPikes";
		this.checkBoxSellPikes.Size = new System.Drawing.Size(52, 17);
		this.checkBoxSellPikes.TabIndex = 20;
		this.checkBoxSellPikes.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_PIKES";
		this.checkBoxSellPikes.Text = "Pikes";
		this.checkBoxSellPikes.UseVisualStyleBackColor = true;
		this.checkBoxSellPikes.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellCrossbows
		// 
		this.checkBoxSellCrossbows.AutoSize = true;
		this.checkBoxSellCrossbows.Location = new System.Drawing.Point(136, 72);
		this.checkBoxSellCrossbows.Name = "checkBoxSellCrossbows";
		this.checkBoxSellCrossbows.Size = new System.Drawing.Size(77, 17);
		this.checkBoxSellCrossbows.TabIndex = 19;
		this.checkBoxSellCrossbows.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CROSSBOWS";
		this.checkBoxSellCrossbows.Text = "Crossbows";
		this.checkBoxSellCrossbows.UseVisualStyleBackColor = true;
		this.checkBoxSellCrossbows.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellBows
		// 
		this.checkBoxSellBows.AutoSize = true;
		this.checkBoxSellBows.Location = new System.Drawing.Point(136, 48);
		this.checkBoxSellBows.Name = "checkBoxSellBows";
		this.checkBoxSellBows.Size = new System.Drawing.Size(52, 17);
		this.checkBoxSellBows.TabIndex = 18;
		this.checkBoxSellBows.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_BOWS";
		this.checkBoxSellBows.Text = "Bows";
		this.checkBoxSellBows.UseVisualStyleBackColor = true;
		this.checkBoxSellBows.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellSpears
		// 
		this.checkBoxSellSpears.AutoSize = true;
		this.checkBoxSellSpears.Location = new System.Drawing.Point(136, 24);
		this.checkBoxSellSpears.Name = "checkBoxSellSpears";
		this.checkBoxSellSpears.Size = new System.Drawing.Size(59, 17);
		this.checkBoxSellSpears.TabIndex = 17;
		this.checkBoxSellSpears.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_SPEARS";
		this.checkBoxSellSpears.Text = "Spears";
		this.checkBoxSellSpears.UseVisualStyleBackColor = true;
		this.checkBoxSellSpears.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellBread
		// 
		this.checkBoxSellBread.AutoSize = true;
		this.checkBoxSellBread.Location = new System.Drawing.Point(16, 312);
		this.checkBoxSellBread.Name = "checkBoxSellBread";
		this.checkBoxSellBread.Size = new System.Drawing.Size(54, 17);
		this.checkBoxSellBread.TabIndex = 16;
		this.checkBoxSellBread.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_BREAD";
		this.checkBoxSellBread.Text = "Bread";
		this.checkBoxSellBread.UseVisualStyleBackColor = true;
		this.checkBoxSellBread.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellMeat
		// 
		this.checkBoxSellMeat.AutoSize = true;
		this.checkBoxSellMeat.Location = new System.Drawing.Point(16, 288);
		this.checkBoxSellMeat.Name = "checkBoxSellMeat";
		this.checkBoxSellMeat.Size = new System.Drawing.Size(50, 17);
		this.checkBoxSellMeat.TabIndex = 15;
		this.checkBoxSellMeat.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_MEAT";
		this.checkBoxSellMeat.Text = "Meat";
		this.checkBoxSellMeat.UseVisualStyleBackColor = true;
		this.checkBoxSellMeat.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellCheese
		// 
		this.checkBoxSellCheese.AutoSize = true;
		this.checkBoxSellCheese.Location = new System.Drawing.Point(16, 264);
		this.checkBoxSellCheese.Name = "checkBoxSellCheese";
		this.checkBoxSellCheese.Size = new System.Drawing.Size(62, 17);
		this.checkBoxSellCheese.TabIndex = 14;
		this.checkBoxSellCheese.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CHEESE";
		this.checkBoxSellCheese.Text = "Cheese";
		this.checkBoxSellCheese.UseVisualStyleBackColor = true;
		this.checkBoxSellCheese.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellApples
		// 
		this.checkBoxSellApples.AutoSize = true;
		this.checkBoxSellApples.Location = new System.Drawing.Point(16, 240);
		this.checkBoxSellApples.Name = "checkBoxSellApples";
		this.checkBoxSellApples.Size = new System.Drawing.Size(58, 17);
		this.checkBoxSellApples.TabIndex = 13;
		this.checkBoxSellApples.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_APPLES";
		this.checkBoxSellApples.Text = "Apples";
		this.checkBoxSellApples.UseVisualStyleBackColor = true;
		this.checkBoxSellApples.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// buttonUnselectAllCanSell
		// 
		this.buttonUnselectAllCanSell.BackColor = System.Drawing.Color.IndianRed;
		this.buttonUnselectAllCanSell.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonUnselectAllCanSell.Location = new System.Drawing.Point(131, 352);
		this.buttonUnselectAllCanSell.Name = "buttonUnselectAllCanSell";
		this.buttonUnselectAllCanSell.Size = new System.Drawing.Size(72, 23);
		this.buttonUnselectAllCanSell.TabIndex = 12;
		this.buttonUnselectAllCanSell.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
		this.buttonUnselectAllCanSell.Text = "None";
		this.buttonUnselectAllCanSell.UseVisualStyleBackColor = false;
		this.buttonUnselectAllCanSell.Click += new System.EventHandler(this.OnUnselectAllCanSellClicked);
		// 
		// buttonSelectAllCanSell
		// 
		this.buttonSelectAllCanSell.BackColor = System.Drawing.Color.IndianRed;
		this.buttonSelectAllCanSell.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonSelectAllCanSell.Location = new System.Drawing.Point(59, 352);
		this.buttonSelectAllCanSell.Name = "buttonSelectAllCanSell";
		this.buttonSelectAllCanSell.Size = new System.Drawing.Size(64, 23);
		this.buttonSelectAllCanSell.TabIndex = 11;
		this.buttonSelectAllCanSell.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
		this.buttonSelectAllCanSell.Text = "All";
		this.buttonSelectAllCanSell.UseVisualStyleBackColor = false;
		this.buttonSelectAllCanSell.Click += new System.EventHandler(this.OnSelectAllCanSellClicked);
		// 
		// checkBoxSellAle
		// 
		this.checkBoxSellAle.AutoSize = true;
		this.checkBoxSellAle.Location = new System.Drawing.Point(16, 216);
		this.checkBoxSellAle.Name = "checkBoxSellAle";
		this.checkBoxSellAle.Size = new System.Drawing.Size(41, 17);
		this.checkBoxSellAle.TabIndex = 8;
		this.checkBoxSellAle.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_ALE";
		this.checkBoxSellAle.Text = "Ale";
		this.checkBoxSellAle.UseVisualStyleBackColor = true;
		this.checkBoxSellAle.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellHops
		// 
		this.checkBoxSellHops.AutoSize = true;
		this.checkBoxSellHops.Location = new System.Drawing.Point(16, 192);
		this.checkBoxSellHops.Name = "checkBoxSellHops";
		this.checkBoxSellHops.Size = new System.Drawing.Size(51, 17);
		this.checkBoxSellHops.TabIndex = 7;
		this.checkBoxSellHops.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_HOPS";
		this.checkBoxSellHops.Text = "Hops";
		this.checkBoxSellHops.UseVisualStyleBackColor = true;
		this.checkBoxSellHops.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellWool
		// 
		this.checkBoxSellWool.AutoSize = true;
		this.checkBoxSellWool.Location = new System.Drawing.Point(16, 168);
		this.checkBoxSellWool.Name = "checkBoxSellWool";
		this.checkBoxSellWool.Size = new System.Drawing.Size(51, 17);
		this.checkBoxSellWool.TabIndex = 6;
		this.checkBoxSellWool.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WOOL";
		this.checkBoxSellWool.Text = "Wool";
		this.checkBoxSellWool.UseVisualStyleBackColor = true;
		this.checkBoxSellWool.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellFlour
		// 
		this.checkBoxSellFlour.AutoSize = true;
		this.checkBoxSellFlour.Location = new System.Drawing.Point(16, 144);
		this.checkBoxSellFlour.Name = "checkBoxSellFlour";
		this.checkBoxSellFlour.Size = new System.Drawing.Size(49, 17);
		this.checkBoxSellFlour.TabIndex = 5;
		this.checkBoxSellFlour.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_FLOUR";
		this.checkBoxSellFlour.Text = "Flour";
		this.checkBoxSellFlour.UseVisualStyleBackColor = true;
		this.checkBoxSellFlour.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellWheat
		// 
		this.checkBoxSellWheat.AutoSize = true;
		this.checkBoxSellWheat.Location = new System.Drawing.Point(16, 120);
		this.checkBoxSellWheat.Name = "checkBoxSellWheat";
		this.checkBoxSellWheat.Size = new System.Drawing.Size(58, 17);
		this.checkBoxSellWheat.TabIndex = 4;
		this.checkBoxSellWheat.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WHEAT";
		this.checkBoxSellWheat.Text = "Wheat";
		this.checkBoxSellWheat.UseVisualStyleBackColor = true;
		this.checkBoxSellWheat.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellPitch
		// 
		this.checkBoxSellPitch.AutoSize = true;
		this.checkBoxSellPitch.Location = new System.Drawing.Point(16, 96);
		this.checkBoxSellPitch.Name = "checkBoxSellPitch";
		this.checkBoxSellPitch.Size = new System.Drawing.Size(50, 17);
		this.checkBoxSellPitch.TabIndex = 3;
		this.checkBoxSellPitch.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_PITCH";
		this.checkBoxSellPitch.Text = "Pitch";
		this.checkBoxSellPitch.UseVisualStyleBackColor = true;
		this.checkBoxSellPitch.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellIron
		// 
		this.checkBoxSellIron.AutoSize = true;
		this.checkBoxSellIron.Location = new System.Drawing.Point(16, 72);
		this.checkBoxSellIron.Name = "checkBoxSellIron";
		this.checkBoxSellIron.Size = new System.Drawing.Size(44, 17);
		this.checkBoxSellIron.TabIndex = 2;
		this.checkBoxSellIron.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_IRON";
		this.checkBoxSellIron.Text = "Iron";
		this.checkBoxSellIron.UseVisualStyleBackColor = true;
		this.checkBoxSellIron.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellStone
		// 
		this.checkBoxSellStone.AutoSize = true;
		this.checkBoxSellStone.Location = new System.Drawing.Point(16, 48);
		this.checkBoxSellStone.Name = "checkBoxSellStone";
		this.checkBoxSellStone.Size = new System.Drawing.Size(54, 17);
		this.checkBoxSellStone.TabIndex = 1;
		this.checkBoxSellStone.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_STONE";
		this.checkBoxSellStone.Text = "Stone";
		this.checkBoxSellStone.UseVisualStyleBackColor = true;
		this.checkBoxSellStone.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxSellWood
		// 
		this.checkBoxSellWood.AutoSize = true;
		this.checkBoxSellWood.Location = new System.Drawing.Point(16, 24);
		this.checkBoxSellWood.Name = "checkBoxSellWood";
		this.checkBoxSellWood.Size = new System.Drawing.Size(55, 17);
		this.checkBoxSellWood.TabIndex = 0;
		this.checkBoxSellWood.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WOOD";
		this.checkBoxSellWood.Text = "Wood";
		this.checkBoxSellWood.UseVisualStyleBackColor = true;
		this.checkBoxSellWood.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// groupBoxCanBuy
		// 
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyWine);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyClothes);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyVegetables);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyHoney);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyVenison);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyCandles);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyArmour);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuySwords);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyMaces);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyPikes);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyCrossbows);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyBows);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuySpears);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyBread);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyMeat);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyCheese);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyApples);
		this.groupBoxCanBuy.Controls.Add(this.buttonUnselectAllCanBuy);
		this.groupBoxCanBuy.Controls.Add(this.buttonSelectAllCanBuy);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyAle);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyHops);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyWool);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyFlour);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyWheat);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyPitch);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyIron);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyStone);
		this.groupBoxCanBuy.Controls.Add(this.checkBoxBuyWood);
		this.groupBoxCanBuy.ForeColor = System.Drawing.Color.Moccasin;
		this.groupBoxCanBuy.Location = new System.Drawing.Point(16, 16);
		this.groupBoxCanBuy.Name = "groupBoxCanBuy";
		this.groupBoxCanBuy.Size = new System.Drawing.Size(256, 384);
		this.groupBoxCanBuy.TabIndex = 1;
		this.groupBoxCanBuy.TabStop = false;
		this.groupBoxCanBuy.Tag = "DIALOG_SCENARIO_CAN_BUY_TITLE";
		this.groupBoxCanBuy.Text = "Can Buy";
		// 
		// checkBoxBuyWine
		// 
		this.checkBoxBuyWine.AutoSize = true;
		this.checkBoxBuyWine.Location = new System.Drawing.Point(136, 312);
		this.checkBoxBuyWine.Name = "checkBoxBuyWine";
		this.checkBoxBuyWine.Size = new System.Drawing.Size(51, 17);
		this.checkBoxBuyWine.TabIndex = 29;
		this.checkBoxBuyWine.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WINE";
		this.checkBoxBuyWine.Text = "Wine";
		this.checkBoxBuyWine.UseVisualStyleBackColor = true;
		this.checkBoxBuyWine.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyClothes
		// 
		this.checkBoxBuyClothes.AutoSize = true;
		this.checkBoxBuyClothes.Location = new System.Drawing.Point(136, 288);
		this.checkBoxBuyClothes.Name = "checkBoxBuyClothes";
		this.checkBoxBuyClothes.Size = new System.Drawing.Size(61, 17);
		this.checkBoxBuyClothes.TabIndex = 28;
		this.checkBoxBuyClothes.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CLOTHES";
		this.checkBoxBuyClothes.Text = "Clothes";
		this.checkBoxBuyClothes.UseVisualStyleBackColor = true;
		this.checkBoxBuyClothes.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyVegetables
		// 
		this.checkBoxBuyVegetables.AutoSize = true;
		this.checkBoxBuyVegetables.Location = new System.Drawing.Point(136, 264);
		this.checkBoxBuyVegetables.Name = "checkBoxBuyVegetables";
		this.checkBoxBuyVegetables.Size = new System.Drawing.Size(79, 17);
		this.checkBoxBuyVegetables.TabIndex = 27;
		this.checkBoxBuyVegetables.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_VEGETABLES";
		this.checkBoxBuyVegetables.Text = "Vegetables";
		this.checkBoxBuyVegetables.UseVisualStyleBackColor = true;
		this.checkBoxBuyVegetables.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyHoney
		// 
		this.checkBoxBuyHoney.AutoSize = true;
		this.checkBoxBuyHoney.Location = new System.Drawing.Point(136, 240);
		this.checkBoxBuyHoney.Name = "checkBoxBuyHoney";
		this.checkBoxBuyHoney.Size = new System.Drawing.Size(57, 17);
		this.checkBoxBuyHoney.TabIndex = 26;
		this.checkBoxBuyHoney.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_HONEY";
		this.checkBoxBuyHoney.Text = "Honey";
		this.checkBoxBuyHoney.UseVisualStyleBackColor = true;
		this.checkBoxBuyHoney.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyVenison
		// 
		this.checkBoxBuyVenison.AutoSize = true;
		this.checkBoxBuyVenison.Location = new System.Drawing.Point(136, 216);
		this.checkBoxBuyVenison.Name = "checkBoxBuyVenison";
		this.checkBoxBuyVenison.Size = new System.Drawing.Size(64, 17);
		this.checkBoxBuyVenison.TabIndex = 25;
		this.checkBoxBuyVenison.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_VENISON";
		this.checkBoxBuyVenison.Text = "Venison";
		this.checkBoxBuyVenison.UseVisualStyleBackColor = true;
		this.checkBoxBuyVenison.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyCandles
		// 
		this.checkBoxBuyCandles.AutoSize = true;
		this.checkBoxBuyCandles.Location = new System.Drawing.Point(136, 192);
		this.checkBoxBuyCandles.Name = "checkBoxBuyCandles";
		this.checkBoxBuyCandles.Size = new System.Drawing.Size(64, 17);
		this.checkBoxBuyCandles.TabIndex = 24;
		this.checkBoxBuyCandles.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CANDLES";
		this.checkBoxBuyCandles.Text = "Candles";
		this.checkBoxBuyCandles.UseVisualStyleBackColor = true;
		this.checkBoxBuyCandles.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyArmour
		// 
		this.checkBoxBuyArmour.AutoSize = true;
		this.checkBoxBuyArmour.Location = new System.Drawing.Point(136, 168);
		this.checkBoxBuyArmour.Name = "checkBoxBuyArmour";
		this.checkBoxBuyArmour.Size = new System.Drawing.Size(59, 17);
		this.checkBoxBuyArmour.TabIndex = 23;
		this.checkBoxBuyArmour.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_ARMOUR";
		this.checkBoxBuyArmour.Text = "Armour";
		this.checkBoxBuyArmour.UseVisualStyleBackColor = true;
		this.checkBoxBuyArmour.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuySwords
		// 
		this.checkBoxBuySwords.AutoSize = true;
		this.checkBoxBuySwords.Location = new System.Drawing.Point(136, 144);
		this.checkBoxBuySwords.Name = "checkBoxBuySwords";
		this.checkBoxBuySwords.Size = new System.Drawing.Size(61, 17);
		this.checkBoxBuySwords.TabIndex = 22;
		this.checkBoxBuySwords.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_SWORDS";
		this.checkBoxBuySwords.Text = "Swords";
		this.checkBoxBuySwords.UseVisualStyleBackColor = true;
		this.checkBoxBuySwords.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyMaces
		// 
		this.checkBoxBuyMaces.AutoSize = true;
		this.checkBoxBuyMaces.Location = new System.Drawing.Point(136, 120);
		this.checkBoxBuyMaces.Name = "checkBoxBuyMaces";
		this.checkBoxBuyMaces.Size = new System.Drawing.Size(58, 17);
		this.checkBoxBuyMaces.TabIndex = 21;
		this.checkBoxBuyMaces.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_MACES";
		this.checkBoxBuyMaces.Text = "Maces";
		this.checkBoxBuyMaces.UseVisualStyleBackColor = true;
		this.checkBoxBuyMaces.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyPikes
		// 
		this.checkBoxBuyPikes.AutoSize = true;
		this.checkBoxBuyPikes.Location = new System.Drawing.Point(136, 96);
		this.checkBoxBuyPikes.Name = "checkBoxBuyPikes";
		this.checkBoxBuyPikes.Size = new System.Drawing.Size(52, 17);
		this.checkBoxBuyPikes.TabIndex = 20;
		this.checkBoxBuyPikes.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_PIKES";
		this.checkBoxBuyPikes.Text = "Pikes";
		this.checkBoxBuyPikes.UseVisualStyleBackColor = true;
		this.checkBoxBuyPikes.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyCrossbows
		// 
		this.checkBoxBuyCrossbows.AutoSize = true;
		this.checkBoxBuyCrossbows.Location = new System.Drawing.Point(136, 72);
		this.checkBoxBuyCrossbows.Name = "checkBoxBuyCrossbows";
		this.checkBoxBuyCrossbows.Size = new System.Drawing.Size(77, 17);
		this.checkBoxBuyCrossbows.TabIndex = 19;
		this.checkBoxBuyCrossbows.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CROSSBOWS";
		this.checkBoxBuyCrossbows.Text = "Crossbows";
		this.checkBoxBuyCrossbows.UseVisualStyleBackColor = true;
		this.checkBoxBuyCrossbows.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyBows
		// 
		this.checkBoxBuyBows.AutoSize = true;
		this.checkBoxBuyBows.Location = new System.Drawing.Point(136, 48);
		this.checkBoxBuyBows.Name = "checkBoxBuyBows";
		this.checkBoxBuyBows.Size = new System.Drawing.Size(52, 17);
		this.checkBoxBuyBows.TabIndex = 18;
		this.checkBoxBuyBows.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_BOWS";
		this.checkBoxBuyBows.Text = "Bows";
		this.checkBoxBuyBows.UseVisualStyleBackColor = true;
		this.checkBoxBuyBows.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuySpears
		// 
		this.checkBoxBuySpears.AutoSize = true;
		this.checkBoxBuySpears.Location = new System.Drawing.Point(136, 24);
		this.checkBoxBuySpears.Name = "checkBoxBuySpears";
		this.checkBoxBuySpears.Size = new System.Drawing.Size(59, 17);
		this.checkBoxBuySpears.TabIndex = 17;
		this.checkBoxBuySpears.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_SPEARS";
		this.checkBoxBuySpears.Text = "Spears";
		this.checkBoxBuySpears.UseVisualStyleBackColor = true;
		this.checkBoxBuySpears.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyBread
		// 
		this.checkBoxBuyBread.AutoSize = true;
		this.checkBoxBuyBread.Location = new System.Drawing.Point(16, 312);
		this.checkBoxBuyBread.Name = "checkBoxBuyBread";
		this.checkBoxBuyBread.Size = new System.Drawing.Size(54, 17);
		this.checkBoxBuyBread.TabIndex = 16;
		this.checkBoxBuyBread.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_BREAD";
		this.checkBoxBuyBread.Text = "Bread";
		this.checkBoxBuyBread.UseVisualStyleBackColor = true;
		this.checkBoxBuyBread.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyMeat
		// 
		this.checkBoxBuyMeat.AutoSize = true;
		this.checkBoxBuyMeat.Location = new System.Drawing.Point(16, 288);
		this.checkBoxBuyMeat.Name = "checkBoxBuyMeat";
		this.checkBoxBuyMeat.Size = new System.Drawing.Size(50, 17);
		this.checkBoxBuyMeat.TabIndex = 15;
		this.checkBoxBuyMeat.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_MEAT";
		this.checkBoxBuyMeat.Text = "Meat";
		this.checkBoxBuyMeat.UseVisualStyleBackColor = true;
		this.checkBoxBuyMeat.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyCheese
		// 
		this.checkBoxBuyCheese.AutoSize = true;
		this.checkBoxBuyCheese.Location = new System.Drawing.Point(16, 264);
		this.checkBoxBuyCheese.Name = "checkBoxBuyCheese";
		this.checkBoxBuyCheese.Size = new System.Drawing.Size(62, 17);
		this.checkBoxBuyCheese.TabIndex = 14;
		this.checkBoxBuyCheese.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CHEESE";
		this.checkBoxBuyCheese.Text = "Cheese";
		this.checkBoxBuyCheese.UseVisualStyleBackColor = true;
		this.checkBoxBuyCheese.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyApples
		// 
		this.checkBoxBuyApples.AutoSize = true;
		this.checkBoxBuyApples.Location = new System.Drawing.Point(16, 240);
		this.checkBoxBuyApples.Name = "checkBoxBuyApples";
		this.checkBoxBuyApples.Size = new System.Drawing.Size(58, 17);
		this.checkBoxBuyApples.TabIndex = 13;
		this.checkBoxBuyApples.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_APPLES";
		this.checkBoxBuyApples.Text = "Apples";
		this.checkBoxBuyApples.UseVisualStyleBackColor = true;
		this.checkBoxBuyApples.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// buttonUnselectAllCanBuy
		// 
		this.buttonUnselectAllCanBuy.BackColor = System.Drawing.Color.IndianRed;
		this.buttonUnselectAllCanBuy.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonUnselectAllCanBuy.Location = new System.Drawing.Point(123, 352);
		this.buttonUnselectAllCanBuy.Name = "buttonUnselectAllCanBuy";
		this.buttonUnselectAllCanBuy.Size = new System.Drawing.Size(72, 23);
		this.buttonUnselectAllCanBuy.TabIndex = 12;
		this.buttonUnselectAllCanBuy.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
		this.buttonUnselectAllCanBuy.Text = "None";
		this.buttonUnselectAllCanBuy.UseVisualStyleBackColor = false;
		this.buttonUnselectAllCanBuy.Click += new System.EventHandler(this.OnUnselectAllCanBuyClicked);
		// 
		// buttonSelectAllCanBuy
		// 
		this.buttonSelectAllCanBuy.BackColor = System.Drawing.Color.IndianRed;
		this.buttonSelectAllCanBuy.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonSelectAllCanBuy.Location = new System.Drawing.Point(51, 352);
		this.buttonSelectAllCanBuy.Name = "buttonSelectAllCanBuy";
		this.buttonSelectAllCanBuy.Size = new System.Drawing.Size(64, 23);
		this.buttonSelectAllCanBuy.TabIndex = 11;
		this.buttonSelectAllCanBuy.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
		this.buttonSelectAllCanBuy.Text = "All";
		this.buttonSelectAllCanBuy.UseVisualStyleBackColor = false;
		this.buttonSelectAllCanBuy.Click += new System.EventHandler(this.OnSelectAllCanBuyClicked);
		// 
		// checkBoxBuyAle
		// 
		this.checkBoxBuyAle.AutoSize = true;
		this.checkBoxBuyAle.Location = new System.Drawing.Point(16, 216);
		this.checkBoxBuyAle.Name = "checkBoxBuyAle";
		this.checkBoxBuyAle.Size = new System.Drawing.Size(41, 17);
		this.checkBoxBuyAle.TabIndex = 8;
		this.checkBoxBuyAle.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_ALE";
		this.checkBoxBuyAle.Text = "Ale";
		this.checkBoxBuyAle.UseVisualStyleBackColor = true;
		this.checkBoxBuyAle.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyHops
		// 
		this.checkBoxBuyHops.AutoSize = true;
		this.checkBoxBuyHops.Location = new System.Drawing.Point(16, 192);
		this.checkBoxBuyHops.Name = "checkBoxBuyHops";
		this.checkBoxBuyHops.Size = new System.Drawing.Size(51, 17);
		this.checkBoxBuyHops.TabIndex = 7;
		this.checkBoxBuyHops.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_HOPS";
		this.checkBoxBuyHops.Text = "Hops";
		this.checkBoxBuyHops.UseVisualStyleBackColor = true;
		this.checkBoxBuyHops.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyWool
		// 
		this.checkBoxBuyWool.AutoSize = true;
		this.checkBoxBuyWool.Location = new System.Drawing.Point(16, 168);
		this.checkBoxBuyWool.Name = "checkBoxBuyWool";
		this.checkBoxBuyWool.Size = new System.Drawing.Size(51, 17);
		this.checkBoxBuyWool.TabIndex = 6;
		this.checkBoxBuyWool.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WOOL";
		this.checkBoxBuyWool.Text = "Wool";
		this.checkBoxBuyWool.UseVisualStyleBackColor = true;
		this.checkBoxBuyWool.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyFlour
		// 
		this.checkBoxBuyFlour.AutoSize = true;
		this.checkBoxBuyFlour.Location = new System.Drawing.Point(16, 144);
		this.checkBoxBuyFlour.Name = "checkBoxBuyFlour";
		this.checkBoxBuyFlour.Size = new System.Drawing.Size(49, 17);
		this.checkBoxBuyFlour.TabIndex = 5;
		this.checkBoxBuyFlour.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_FLOUR";
		this.checkBoxBuyFlour.Text = "Flour";
		this.checkBoxBuyFlour.UseVisualStyleBackColor = true;
		this.checkBoxBuyFlour.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyWheat
		// 
		this.checkBoxBuyWheat.AutoSize = true;
		this.checkBoxBuyWheat.Location = new System.Drawing.Point(16, 120);
		this.checkBoxBuyWheat.Name = "checkBoxBuyWheat";
		this.checkBoxBuyWheat.Size = new System.Drawing.Size(58, 17);
		this.checkBoxBuyWheat.TabIndex = 4;
		this.checkBoxBuyWheat.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WHEAT";
		this.checkBoxBuyWheat.Text = "Wheat";
		this.checkBoxBuyWheat.UseVisualStyleBackColor = true;
		this.checkBoxBuyWheat.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyPitch
		// 
		this.checkBoxBuyPitch.AutoSize = true;
		this.checkBoxBuyPitch.Location = new System.Drawing.Point(16, 96);
		this.checkBoxBuyPitch.Name = "checkBoxBuyPitch";
		this.checkBoxBuyPitch.Size = new System.Drawing.Size(50, 17);
		this.checkBoxBuyPitch.TabIndex = 3;
		this.checkBoxBuyPitch.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_PITCH";
		this.checkBoxBuyPitch.Text = "Pitch";
		this.checkBoxBuyPitch.UseVisualStyleBackColor = true;
		this.checkBoxBuyPitch.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyIron
		// 
		this.checkBoxBuyIron.AutoSize = true;
		this.checkBoxBuyIron.Location = new System.Drawing.Point(16, 72);
		this.checkBoxBuyIron.Name = "checkBoxBuyIron";
		this.checkBoxBuyIron.Size = new System.Drawing.Size(44, 17);
		this.checkBoxBuyIron.TabIndex = 2;
		this.checkBoxBuyIron.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_IRON";
		this.checkBoxBuyIron.Text = "Iron";
		this.checkBoxBuyIron.UseVisualStyleBackColor = true;
		this.checkBoxBuyIron.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyStone
		// 
		this.checkBoxBuyStone.AutoSize = true;
		this.checkBoxBuyStone.Location = new System.Drawing.Point(16, 48);
		this.checkBoxBuyStone.Name = "checkBoxBuyStone";
		this.checkBoxBuyStone.Size = new System.Drawing.Size(54, 17);
		this.checkBoxBuyStone.TabIndex = 1;
		this.checkBoxBuyStone.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_STONE";
		this.checkBoxBuyStone.Text = "Stone";
		this.checkBoxBuyStone.UseVisualStyleBackColor = true;
		this.checkBoxBuyStone.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxBuyWood
		// 
		this.checkBoxBuyWood.AutoSize = true;
		this.checkBoxBuyWood.Location = new System.Drawing.Point(16, 24);
		this.checkBoxBuyWood.Name = "checkBoxBuyWood";
		this.checkBoxBuyWood.Size = new System.Drawing.Size(55, 17);
		this.checkBoxBuyWood.TabIndex = 0;
		this.checkBoxBuyWood.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WOOD";
		this.checkBoxBuyWood.Text = "Wood";
		this.checkBoxBuyWood.UseVisualStyleBackColor = true;
		this.checkBoxBuyWood.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// tabPageAvailabilityTools
		// 
		this.tabPageAvailabilityTools.BackColor = System.Drawing.Color.IndianRed;
		this.tabPageAvailabilityTools.Controls.Add(this.groupBoxBuildingTools);
		this.tabPageAvailabilityTools.Location = new System.Drawing.Point(4, 22);
		this.tabPageAvailabilityTools.Name = "tabPageAvailabilityTools";
		this.tabPageAvailabilityTools.Padding = new System.Windows.Forms.Padding(3);
		this.tabPageAvailabilityTools.Size = new System.Drawing.Size(818, 570);
		this.tabPageAvailabilityTools.TabIndex = 3;
		this.tabPageAvailabilityTools.Tag = "DIALOG_SCENARIO_TOOLS_AVAILABILITY_TAB";
		this.tabPageAvailabilityTools.Text = "Tools";
		// 
		// groupBoxBuildingTools
		// 
		this.groupBoxBuildingTools.Controls.Add(this.buttonUnselectAllBuildingTools);
		this.groupBoxBuildingTools.Controls.Add(this.buttonSelectAllBuildingTools);
		this.groupBoxBuildingTools.Controls.Add(this.checkBoxDeleteBuilding);
		this.groupBoxBuildingTools.Controls.Add(this.checkBoxRepairBuilding);
		this.groupBoxBuildingTools.ForeColor = System.Drawing.Color.Moccasin;
		this.groupBoxBuildingTools.Location = new System.Drawing.Point(16, 16);
		this.groupBoxBuildingTools.Name = "groupBoxBuildingTools";
		this.groupBoxBuildingTools.Size = new System.Drawing.Size(160, 136);
		this.groupBoxBuildingTools.TabIndex = 1;
		this.groupBoxBuildingTools.TabStop = false;
		this.groupBoxBuildingTools.Tag = "DIALOG_SCENARIO_BUILDING_TOOLS_TITLE";
		this.groupBoxBuildingTools.Text = "Building Tools";
		// 
		// buttonUnselectAllBuildingTools
		// 
		this.buttonUnselectAllBuildingTools.BackColor = System.Drawing.Color.IndianRed;
		this.buttonUnselectAllBuildingTools.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonUnselectAllBuildingTools.Location = new System.Drawing.Point(80, 102);
		this.buttonUnselectAllBuildingTools.Name = "buttonUnselectAllBuildingTools";
		this.buttonUnselectAllBuildingTools.Size = new System.Drawing.Size(72, 23);
		this.buttonUnselectAllBuildingTools.TabIndex = 12;
		this.buttonUnselectAllBuildingTools.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
		this.buttonUnselectAllBuildingTools.Text = "None";
		this.buttonUnselectAllBuildingTools.UseVisualStyleBackColor = false;
		this.buttonUnselectAllBuildingTools.Click += new System.EventHandler(this.OnUnselectAllBuildingToolsClicked);
		// 
		// buttonSelectAllBuildingTools
		// 
		this.buttonSelectAllBuildingTools.BackColor = System.Drawing.Color.IndianRed;
		this.buttonSelectAllBuildingTools.ForeColor = System.Drawing.Color.Moccasin;
		this.buttonSelectAllBuildingTools.Location = new System.Drawing.Point(8, 102);
		this.buttonSelectAllBuildingTools.Name = "buttonSelectAllBuildingTools";
		this.buttonSelectAllBuildingTools.Size = new System.Drawing.Size(64, 23);
		this.buttonSelectAllBuildingTools.TabIndex = 11;
		this.buttonSelectAllBuildingTools.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
		this.buttonSelectAllBuildingTools.Text = "All";
		this.buttonSelectAllBuildingTools.UseVisualStyleBackColor = false;
		this.buttonSelectAllBuildingTools.Click += new System.EventHandler(this.OnSelectAllBuildingToolsClicked);
		// 
		// checkBoxDeleteBuilding
		// 
		this.checkBoxDeleteBuilding.AutoSize = true;
		this.checkBoxDeleteBuilding.Location = new System.Drawing.Point(16, 48);
		this.checkBoxDeleteBuilding.Name = "checkBoxDeleteBuilding";
		this.checkBoxDeleteBuilding.Size = new System.Drawing.Size(57, 17);
		this.checkBoxDeleteBuilding.TabIndex = 1;
		this.checkBoxDeleteBuilding.Tag = "SCENARIO_AVAILABILITY_DELETE_BUILDING";
		this.checkBoxDeleteBuilding.Text = "Delete";
		this.checkBoxDeleteBuilding.UseVisualStyleBackColor = true;
		this.checkBoxDeleteBuilding.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// checkBoxRepairBuilding
		// 
		this.checkBoxRepairBuilding.AutoSize = true;
		this.checkBoxRepairBuilding.Location = new System.Drawing.Point(16, 24);
		this.checkBoxRepairBuilding.Name = "checkBoxRepairBuilding";
		this.checkBoxRepairBuilding.Size = new System.Drawing.Size(57, 17);
		this.checkBoxRepairBuilding.TabIndex = 0;
		this.checkBoxRepairBuilding.Tag = "SCENARIO_AVAILABILITY_REPAIR_BUILDING";
		this.checkBoxRepairBuilding.Text = "Repair";
		this.checkBoxRepairBuilding.UseVisualStyleBackColor = true;
		this.checkBoxRepairBuilding.Click += new System.EventHandler(this.OnAvailabilityChanged);
		// 
		// panel3
		// 
		this.panel3.BackColor = System.Drawing.Color.White;
		this.panel3.Controls.Add(this.pictureBox3);
		this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel3.Location = new System.Drawing.Point(3, 3);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(200, 643);
		this.panel3.TabIndex = 0;
		// 
		// pictureBox3
		// 
		this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
		this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pictureBox3.Location = new System.Drawing.Point(0, 469);
		this.pictureBox3.Name = "pictureBox3";
		this.pictureBox3.Size = new System.Drawing.Size(200, 174);
		this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.pictureBox3.TabIndex = 0;
		this.pictureBox3.TabStop = false;
		// 
		// tabPageMainEvents
		// 
		this.tabPageMainEvents.BackColor = System.Drawing.Color.Transparent;
		this.tabPageMainEvents.Controls.Add(this.labelEventsTitle);
		this.tabPageMainEvents.Controls.Add(this.dataGridViewEvents);
		this.tabPageMainEvents.Controls.Add(this.panel5);
		this.tabPageMainEvents.ImageIndex = 2;
		this.tabPageMainEvents.Location = new System.Drawing.Point(4, 23);
		this.tabPageMainEvents.Name = "tabPageMainEvents";
		this.tabPageMainEvents.Padding = new System.Windows.Forms.Padding(3);
		this.tabPageMainEvents.Size = new System.Drawing.Size(1032, 649);
		this.tabPageMainEvents.TabIndex = 4;
		this.tabPageMainEvents.Tag = "DIALOG_SCENARIO_EVENTS_TAB";
		this.tabPageMainEvents.Text = "Events";
		this.tabPageMainEvents.UseVisualStyleBackColor = true;
		// 
		// labelEventsTitle
		// 
		this.labelEventsTitle.BackColor = System.Drawing.Color.White;
		this.labelEventsTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.labelEventsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelEventsTitle.Location = new System.Drawing.Point(203, 3);
		this.labelEventsTitle.Name = "labelEventsTitle";
		this.labelEventsTitle.Size = new System.Drawing.Size(826, 42);
		this.labelEventsTitle.TabIndex = 2;
		this.labelEventsTitle.Tag = "DIALOG_SCENARIO_EVENTS_DESCRIPTION";
		this.labelEventsTitle.Text = "Edit the scenario events";
		this.labelEventsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// dataGridViewEvents
		// 
		this.dataGridViewEvents.AllowUserToResizeRows = false;
		dataGridViewCellStyle1.BackColor = System.Drawing.Color.Moccasin;
		dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		this.dataGridViewEvents.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
		this.dataGridViewEvents.BackgroundColor = System.Drawing.Color.DarkOrange;
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridViewEvents.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
		this.dataGridViewEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDay,
            this.columnObjective,
            this.columnTriggers,
            this.columnActions});
		dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = System.Drawing.Color.Cornsilk;
		dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
		dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridViewEvents.DefaultCellStyle = dataGridViewCellStyle3;
		this.dataGridViewEvents.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.dataGridViewEvents.Location = new System.Drawing.Point(203, 47);
		this.dataGridViewEvents.MultiSelect = false;
		this.dataGridViewEvents.Name = "dataGridViewEvents";
		this.dataGridViewEvents.ReadOnly = true;
		dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridViewEvents.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
		this.dataGridViewEvents.RowHeadersVisible = false;
		this.dataGridViewEvents.RowHeadersWidth = 50;
		this.dataGridViewEvents.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
		this.dataGridViewEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGridViewEvents.Size = new System.Drawing.Size(826, 599);
		this.dataGridViewEvents.TabIndex = 5;
		this.dataGridViewEvents.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnEventCellDoubleClicked);
		this.dataGridViewEvents.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEventGridKeyDown);
		// 
		// columnDay
		// 
		dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		this.columnDay.DefaultCellStyle = dataGridViewCellStyle5;
		this.columnDay.HeaderText = "Day";
		this.columnDay.Name = "columnDay";
		this.columnDay.Tag = "DIALOG_EVENT_DAY";
		this.columnDay.ReadOnly = true;
		this.columnDay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.columnDay.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		this.columnDay.Width = 50;
		// 
		// columnObjective
		// 
		this.columnObjective.HeaderText = "Objective";
		this.columnObjective.Name = "columnObjective";
		this.columnObjective.Tag = "DIALOG_EVENT_OBJECTIVE_TYPE";
		this.columnObjective.ReadOnly = true;
		this.columnObjective.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.columnObjective.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		this.columnObjective.Width = 60;
		// 
		// columnTriggers
		// 
		this.columnTriggers.HeaderText = "Triggers";
		this.columnTriggers.Name = "columnTriggers";
		this.columnTriggers.Tag = "DIALOG_EVENT_CONDITIONS";
		this.columnTriggers.ReadOnly = true;
		this.columnTriggers.Resizable = System.Windows.Forms.DataGridViewTriState.True;
		this.columnTriggers.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		this.columnTriggers.Width = 400;
		// 
		// columnActions
		// 
		this.columnActions.HeaderText = "Actions";
		this.columnActions.MinimumWidth = 100;
		this.columnActions.Name = "columnActions";
		this.columnActions.Tag = "DIALOG_EVENT_ACTIONS";
		this.columnActions.ReadOnly = true;
		this.columnActions.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.columnActions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		this.columnActions.Width = 400;
		// 
		// panel5
		// 
		this.panel5.BackColor = System.Drawing.Color.White;
		this.panel5.Controls.Add(this.buttonRemoveAllEvents);
		this.panel5.Controls.Add(this.buttonEditEvent);
		this.panel5.Controls.Add(this.buttonRemoveEvent);
		this.panel5.Controls.Add(this.buttonNewEvent);
		this.panel5.Controls.Add(this.pictureBox5);
		this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel5.Location = new System.Drawing.Point(3, 3);
		this.panel5.Name = "panel5";
		this.panel5.Size = new System.Drawing.Size(200, 643);
		this.panel5.TabIndex = 0;
		// 
		// buttonRemoveAllEvents
		// 
		this.buttonRemoveAllEvents.Location = new System.Drawing.Point(34, 176);
		this.buttonRemoveAllEvents.Name = "buttonRemoveAllEvents";
		this.buttonRemoveAllEvents.Size = new System.Drawing.Size(132, 38);
		this.buttonRemoveAllEvents.TabIndex = 4;
		this.buttonRemoveAllEvents.Tag = "DIALOG_SCENARIO_REMOVE_ALL_EVENTS";
		this.buttonRemoveAllEvents.Text = "Remove All Events";
		this.buttonRemoveAllEvents.UseVisualStyleBackColor = true;
		this.buttonRemoveAllEvents.Click += new System.EventHandler(this.OnRemoveAllEventsButtonClicked);
		// 
		// buttonEditEvent
		// 
		this.buttonEditEvent.Location = new System.Drawing.Point(34, 88);
		this.buttonEditEvent.Name = "buttonEditEvent";
		this.buttonEditEvent.Size = new System.Drawing.Size(132, 38);
		this.buttonEditEvent.TabIndex = 2;
		this.buttonEditEvent.Tag = "DIALOG_SCENARIO_EDIT_EVENT";
		this.buttonEditEvent.Text = "Edit Event";
		this.buttonEditEvent.UseVisualStyleBackColor = true;
		this.buttonEditEvent.Click += new System.EventHandler(this.OnEditEventButtonClicked);
		// 
		// buttonRemoveEvent
		// 
		this.buttonRemoveEvent.Location = new System.Drawing.Point(34, 132);
		this.buttonRemoveEvent.Name = "buttonRemoveEvent";
		this.buttonRemoveEvent.Size = new System.Drawing.Size(132, 38);
		this.buttonRemoveEvent.TabIndex = 3;
		this.buttonRemoveEvent.Tag = "DIALOG_SCENARIO_REMOVE_EVENT";
		this.buttonRemoveEvent.Text = "Remove Event";
		this.buttonRemoveEvent.UseVisualStyleBackColor = true;
		this.buttonRemoveEvent.Click += new System.EventHandler(this.OnRemoveEventButtonClicked);
		// 
		// buttonNewEvent
		// 
		this.buttonNewEvent.Location = new System.Drawing.Point(34, 44);
		this.buttonNewEvent.Name = "buttonNewEvent";
		this.buttonNewEvent.Size = new System.Drawing.Size(132, 38);
		this.buttonNewEvent.TabIndex = 1;
		this.buttonNewEvent.Tag = "DIALOG_SCENARIO_CREATE_NEW_EVENT";
		this.buttonNewEvent.Text = "Create New Event";
		this.buttonNewEvent.UseVisualStyleBackColor = true;
		this.buttonNewEvent.Click += new System.EventHandler(this.OnNewEventButtonClicked);
		// 
		// pictureBox5
		// 
		this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
		this.pictureBox5.Location = new System.Drawing.Point(0, 469);
		this.pictureBox5.Name = "pictureBox5";
		this.pictureBox5.Size = new System.Drawing.Size(200, 174);
		this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.pictureBox5.TabIndex = 0;
		this.pictureBox5.TabStop = false;
		// 
		// tabPageMainMissionBriefing
		// 
		this.tabPageMainMissionBriefing.BackColor = System.Drawing.Color.White;
		this.tabPageMainMissionBriefing.Controls.Add(this.splitContainer4);
		this.tabPageMainMissionBriefing.Controls.Add(this.panel4);
		this.tabPageMainMissionBriefing.ImageIndex = 4;
		this.tabPageMainMissionBriefing.Location = new System.Drawing.Point(4, 23);
		this.tabPageMainMissionBriefing.Name = "tabPageMainMissionBriefing";
		this.tabPageMainMissionBriefing.Padding = new System.Windows.Forms.Padding(3);
		this.tabPageMainMissionBriefing.Size = new System.Drawing.Size(1032, 649);
		this.tabPageMainMissionBriefing.TabIndex = 3;
		this.tabPageMainMissionBriefing.Tag = "DIALOG_SCENARIO_MISSION_BRIEFING_TAB";
		this.tabPageMainMissionBriefing.Text = "Mission Briefing";
		// 
		// splitContainer4
		// 
		this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer4.Location = new System.Drawing.Point(203, 3);
		this.splitContainer4.Name = "splitContainer4";
		this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
		// 
		// splitContainer4.Panel1
		// 
		this.splitContainer4.Panel1.Controls.Add(this.labelMissionBriefingDescription);
		// 
		// splitContainer4.Panel2
		// 
		this.splitContainer4.Panel2.Controls.Add(this.panelMissionBriefingMain);
		this.splitContainer4.Size = new System.Drawing.Size(826, 643);
		this.splitContainer4.SplitterDistance = 39;
		this.splitContainer4.TabIndex = 1;
		// 
		// labelMissionBriefingDescription
		// 
		this.labelMissionBriefingDescription.BackColor = System.Drawing.Color.White;
		this.labelMissionBriefingDescription.Dock = System.Windows.Forms.DockStyle.Fill;
	}
}
}
