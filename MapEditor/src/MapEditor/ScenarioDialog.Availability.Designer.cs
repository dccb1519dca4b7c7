using System;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
  partial class ScenarioDialog
  {
      private void InitializeComponentPart4()
      {
          this.checkBoxStatues.Tag = "SCENARIO_AVAILABILITY_STATUES";
          this.checkBoxStatues.Text = "Statues";
          this.checkBoxStatues.UseVisualStyleBackColor = true;
          this.checkBoxStatues.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxWell
          // 
          this.checkBoxWell.AutoSize = true;
          this.checkBoxWell.Location = new System.Drawing.Point(100, 42);
          this.checkBoxWell.Name = "checkBoxWell";
          this.checkBoxWell.Size = new System.Drawing.Size(47, 17);
          this.checkBoxWell.TabIndex = 5;
          this.checkBoxWell.Tag = "SCENARIO_AVAILABILITY_WELL";
          this.checkBoxWell.Text = "Well";
          this.checkBoxWell.UseVisualStyleBackColor = true;
          this.checkBoxWell.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxApothecary
          // 
          this.checkBoxApothecary.AutoSize = true;
          this.checkBoxApothecary.Location = new System.Drawing.Point(100, 18);
          this.checkBoxApothecary.Name = "checkBoxApothecary";
          this.checkBoxApothecary.Size = new System.Drawing.Size(80, 17);
          this.checkBoxApothecary.TabIndex = 4;
          this.checkBoxApothecary.Tag = "SCENARIO_AVAILABILITY_APOTHECARY";
          this.checkBoxApothecary.Text = "Apothecary";
          this.checkBoxApothecary.UseVisualStyleBackColor = true;
          this.checkBoxApothecary.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxMarket
          // 
          this.checkBoxMarket.AutoSize = true;
          this.checkBoxMarket.Location = new System.Drawing.Point(100, 66);
          this.checkBoxMarket.Name = "checkBoxMarket";
          this.checkBoxMarket.Size = new System.Drawing.Size(59, 17);
          this.checkBoxMarket.TabIndex = 3;
          this.checkBoxMarket.Tag = "SCENARIO_AVAILABILITY_MARKET";
          this.checkBoxMarket.Text = "Market";
          this.checkBoxMarket.UseVisualStyleBackColor = true;
          this.checkBoxMarket.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxHovel
          // 
          this.checkBoxHovel.AutoSize = true;
          this.checkBoxHovel.Location = new System.Drawing.Point(16, 66);
          this.checkBoxHovel.Name = "checkBoxHovel";
          this.checkBoxHovel.Size = new System.Drawing.Size(54, 17);
          this.checkBoxHovel.TabIndex = 2;
          this.checkBoxHovel.Tag = "SCENARIO_AVAILABILITY_HOVEL";
          this.checkBoxHovel.Text = "Hovel";
          this.checkBoxHovel.UseVisualStyleBackColor = true;
          this.checkBoxHovel.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxChurch
          // 
          this.checkBoxChurch.AutoSize = true;
          this.checkBoxChurch.Location = new System.Drawing.Point(16, 42);
          this.checkBoxChurch.Name = "checkBoxChurch";
          this.checkBoxChurch.Size = new System.Drawing.Size(60, 17);
          this.checkBoxChurch.TabIndex = 1;
          this.checkBoxChurch.Tag = "SCENARIO_AVAILABILITY_CHURCH";
          this.checkBoxChurch.Text = "Church";
          this.checkBoxChurch.UseVisualStyleBackColor = true;
          this.checkBoxChurch.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxInn
          // 
          this.checkBoxInn.AutoSize = true;
          this.checkBoxInn.Location = new System.Drawing.Point(16, 18);
          this.checkBoxInn.Name = "checkBoxInn";
          this.checkBoxInn.Size = new System.Drawing.Size(41, 17);
          this.checkBoxInn.TabIndex = 0;
          this.checkBoxInn.Tag = "SCENARIO_AVAILABILITY_INN";
          this.checkBoxInn.Text = "Inn";
          this.checkBoxInn.UseVisualStyleBackColor = true;
          this.checkBoxInn.Click += new System.EventHandler(this.OnAvailabilityChanged);

          this.groupBoxWeapons.Controls.Add(this.buttonUnselectAllWeapons);
          this.groupBoxWeapons.Controls.Add(this.buttonSelectAllWeapons);
          this.groupBoxWeapons.Controls.Add(this.checkBoxVinyard);
          this.groupBoxWeapons.Controls.Add(this.checkBoxVegetableFarm);
          this.groupBoxWeapons.Controls.Add(this.checkBoxApiary);
          this.groupBoxWeapons.Controls.Add(this.checkBoxTailors);
          this.groupBoxWeapons.Controls.Add(this.checkBoxSheepFarm);
          this.groupBoxWeapons.Controls.Add(this.checkBoxHuntersPost);
          this.groupBoxWeapons.Controls.Add(this.checkBoxArmoury);
          this.groupBoxWeapons.Controls.Add(this.checkBoxArmourer);
          this.groupBoxWeapons.Controls.Add(this.checkBoxBlacksmith);
          this.groupBoxWeapons.Controls.Add(this.checkBoxForger);
          this.groupBoxWeapons.Controls.Add(this.checkBoxArtilator);
          this.groupBoxWeapons.Controls.Add(this.checkBoxFletcher);
          this.groupBoxWeapons.Controls.Add(this.checkBoxWeaponsmith);
          this.groupBoxWeapons.Controls.Add(this.checkBoxPoleturner);
          this.groupBoxWeapons.ForeColor = System.Drawing.Color.Moccasin;
          this.groupBoxWeapons.Location = new System.Drawing.Point(194, 16);
          this.groupBoxWeapons.Name = "groupBoxWeapons";
          this.groupBoxWeapons.Size = new System.Drawing.Size(170, 438);
          this.groupBoxWeapons.TabIndex = 3;
          this.groupBoxWeapons.TabStop = false;
          this.groupBoxWeapons.Tag = "DIALOG_SCENARIO_WEAPONS_HONOUR_TITLE";
          this.groupBoxWeapons.Text = "Weapons / Honour";
          // 
          // buttonUnselectAllWeapons
          // 
          this.buttonUnselectAllWeapons.BackColor = System.Drawing.Color.IndianRed;
          this.buttonUnselectAllWeapons.Location = new System.Drawing.Point(90, 408);
          this.buttonUnselectAllWeapons.Name = "buttonUnselectAllWeapons";
          this.buttonUnselectAllWeapons.Size = new System.Drawing.Size(72, 23);
          this.buttonUnselectAllWeapons.TabIndex = 18;
          this.buttonUnselectAllWeapons.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
          this.buttonUnselectAllWeapons.Text = "None";
          this.buttonUnselectAllWeapons.UseVisualStyleBackColor = false;
          this.buttonUnselectAllWeapons.Click += new System.EventHandler(this.OnUnselectAllWeaponsClicked);
          // 
          // buttonSelectAllWeapons
          // 
          this.buttonSelectAllWeapons.BackColor = System.Drawing.Color.IndianRed;
          this.buttonSelectAllWeapons.Location = new System.Drawing.Point(9, 408);
          this.buttonSelectAllWeapons.Name = "buttonSelectAllWeapons";
          this.buttonSelectAllWeapons.Size = new System.Drawing.Size(72, 23);
          this.buttonSelectAllWeapons.TabIndex = 17;
          this.buttonSelectAllWeapons.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
          this.buttonSelectAllWeapons.Text = "All";
          this.buttonSelectAllWeapons.UseVisualStyleBackColor = false;
          this.buttonSelectAllWeapons.Click += new System.EventHandler(this.OnSelectAllWeaponsClicked);
          // 
          // checkBoxVinyard
          // 
          this.checkBoxVinyard.AutoSize = true;
          this.checkBoxVinyard.Location = new System.Drawing.Point(16, 336);
          this.checkBoxVinyard.Name = "checkBoxVinyard";
          this.checkBoxVinyard.Size = new System.Drawing.Size(61, 17);
          this.checkBoxVinyard.TabIndex = 16;
          this.checkBoxVinyard.Tag = "SCENARIO_AVAILABILITY_VINYARD";
          this.checkBoxVinyard.Text = "Vinyard";
          this.checkBoxVinyard.UseVisualStyleBackColor = true;
          this.checkBoxVinyard.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxVegetableFarm
          // 
          this.checkBoxVegetableFarm.AutoSize = true;
          this.checkBoxVegetableFarm.Location = new System.Drawing.Point(16, 312);
          this.checkBoxVegetableFarm.Name = "checkBoxVegetableFarm";
          this.checkBoxVegetableFarm.Size = new System.Drawing.Size(100, 17);
          this.checkBoxVegetableFarm.TabIndex = 15;
          this.checkBoxVegetableFarm.Tag = "SCENARIO_AVAILABILITY_VEGETABLE_FARM";
          this.checkBoxVegetableFarm.Text = "Vegetable Farm";
          this.checkBoxVegetableFarm.UseVisualStyleBackColor = true;
          this.checkBoxVegetableFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxApiary
          // 
          this.checkBoxApiary.AutoSize = true;
          this.checkBoxApiary.Location = new System.Drawing.Point(16, 288);
          this.checkBoxApiary.Name = "checkBoxApiary";
          this.checkBoxApiary.Size = new System.Drawing.Size(55, 17);
          this.checkBoxApiary.TabIndex = 14;
          this.checkBoxApiary.Tag = "SCENARIO_AVAILABILITY_APIARY";
          this.checkBoxApiary.Text = "Apiary";
          this.checkBoxApiary.UseVisualStyleBackColor = true;
          this.checkBoxApiary.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxTailors
          // 
          this.checkBoxTailors.AutoSize = true;
          this.checkBoxTailors.Location = new System.Drawing.Point(16, 264);
          this.checkBoxTailors.Name = "checkBoxTailors";
          this.checkBoxTailors.Size = new System.Drawing.Size(57, 17);
          this.checkBoxTailors.TabIndex = 13;
          this.checkBoxTailors.Tag = "SCENARIO_AVAILABILITY_TAILORS";
          this.checkBoxTailors.Text = "Tailors";
          this.checkBoxTailors.UseVisualStyleBackColor = true;
          this.checkBoxTailors.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSheepFarm
          // 
          this.checkBoxSheepFarm.AutoSize = true;
          this.checkBoxSheepFarm.Location = new System.Drawing.Point(16, 240);
          this.checkBoxSheepFarm.Name = "checkBoxSheepFarm";
          this.checkBoxSheepFarm.Size = new System.Drawing.Size(83, 17);
          this.checkBoxSheepFarm.TabIndex = 12;
          this.checkBoxSheepFarm.Tag = "SCENARIO_AVAILABILITY_SHEEP_FARM";
          this.checkBoxSheepFarm.Text = "Sheep Farm";
          this.checkBoxSheepFarm.UseVisualStyleBackColor = true;
          this.checkBoxSheepFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxHuntersPost
          // 
          this.checkBoxHuntersPost.AutoSize = true;
          this.checkBoxHuntersPost.Location = new System.Drawing.Point(16, 216);
          this.checkBoxHuntersPost.Name = "checkBoxHuntersPost";
          this.checkBoxHuntersPost.Size = new System.Drawing.Size(87, 17);
          this.checkBoxHuntersPost.TabIndex = 11;
          this.checkBoxHuntersPost.Tag = "SCENARIO_AVAILABILITY_HUNTERS_POST";
          this.checkBoxHuntersPost.Text = "Hunters Post";
          this.checkBoxHuntersPost.UseVisualStyleBackColor = true;
          this.checkBoxHuntersPost.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxArmoury
          // 
          this.checkBoxArmoury.AutoSize = true;
          this.checkBoxArmoury.Location = new System.Drawing.Point(16, 192);
          this.checkBoxArmoury.Name = "checkBoxArmoury";
          this.checkBoxArmoury.Size = new System.Drawing.Size(64, 17);
          this.checkBoxArmoury.TabIndex = 7;
          this.checkBoxArmoury.Tag = "SCENARIO_AVAILABILITY_ARMOURY";
          this.checkBoxArmoury.Text = "Armoury";
          this.checkBoxArmoury.UseVisualStyleBackColor = true;
          this.checkBoxArmoury.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxArmourer
          // 
          this.checkBoxArmourer.AutoSize = true;
          this.checkBoxArmourer.Location = new System.Drawing.Point(16, 168);
          this.checkBoxArmourer.Name = "checkBoxArmourer";
          this.checkBoxArmourer.Size = new System.Drawing.Size(68, 17);
          this.checkBoxArmourer.TabIndex = 6;
          this.checkBoxArmourer.Tag = "SCENARIO_AVAILABILITY_ARMOURER";
          this.checkBoxArmourer.Text = "Armourer";
          this.checkBoxArmourer.UseVisualStyleBackColor = true;
          this.checkBoxArmourer.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxBlacksmith
          // 
          this.checkBoxBlacksmith.AutoSize = true;
          this.checkBoxBlacksmith.Location = new System.Drawing.Point(16, 144);
          this.checkBoxBlacksmith.Name = "checkBoxBlacksmith";
          this.checkBoxBlacksmith.Size = new System.Drawing.Size(77, 17);
          this.checkBoxBlacksmith.TabIndex = 5;
          this.checkBoxBlacksmith.Tag = "SCENARIO_AVAILABILITY_BLACKSMITH";
          this.checkBoxBlacksmith.Text = "Blacksmith";
          this.checkBoxBlacksmith.UseVisualStyleBackColor = true;
          this.checkBoxBlacksmith.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxForger
          // 
          this.checkBoxForger.AutoSize = true;
          this.checkBoxForger.Location = new System.Drawing.Point(16, 120);
          this.checkBoxForger.Name = "checkBoxForger";
          this.checkBoxForger.Size = new System.Drawing.Size(56, 17);
          this.checkBoxForger.TabIndex = 4;
          this.checkBoxForger.Tag = "SCENARIO_AVAILABILITY_FORGER";
          this.checkBoxForger.Text = "Forger";
          this.checkBoxForger.UseVisualStyleBackColor = true;
          this.checkBoxForger.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxArtilator
          // 
          this.checkBoxArtilator.AutoSize = true;
          this.checkBoxArtilator.Location = new System.Drawing.Point(16, 96);
          this.checkBoxArtilator.Name = "checkBoxArtilator";
          this.checkBoxArtilator.Size = new System.Drawing.Size(61, 17);
          this.checkBoxArtilator.TabIndex = 3;
          this.checkBoxArtilator.Tag = "SCENARIO_AVAILABILITY_ARTILATOR";
          this.checkBoxArtilator.Text = "Artilator";
          this.checkBoxArtilator.UseVisualStyleBackColor = true;
          this.checkBoxArtilator.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxFletcher
          // 
          this.checkBoxFletcher.AutoSize = true;
          this.checkBoxFletcher.Location = new System.Drawing.Point(16, 72);
          this.checkBoxFletcher.Name = "checkBoxFletcher";
          this.checkBoxFletcher.Size = new System.Drawing.Size(64, 17);
          this.checkBoxFletcher.TabIndex = 2;
          this.checkBoxFletcher.Tag = "SCENARIO_AVAILABILITY_FLETCHER";
          this.checkBoxFletcher.Text = "Fletcher";
          this.checkBoxFletcher.UseVisualStyleBackColor = true;
          this.checkBoxFletcher.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxWeaponsmith
          // 
          this.checkBoxWeaponsmith.AutoSize = true;
          this.checkBoxWeaponsmith.Location = new System.Drawing.Point(16, 48);
          this.checkBoxWeaponsmith.Name = "checkBoxWeaponsmith";
          this.checkBoxWeaponsmith.Size = new System.Drawing.Size(91, 17);
          this.checkBoxWeaponsmith.TabIndex = 1;
          this.checkBoxWeaponsmith.Tag = "SCENARIO_AVAILABILITY_WEAPONSMITH";
          this.checkBoxWeaponsmith.Text = "Weaponsmith";
          this.checkBoxWeaponsmith.UseVisualStyleBackColor = true;
          this.checkBoxWeaponsmith.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxPoleturner
          // 
          this.checkBoxPoleturner.AutoSize = true;
          this.checkBoxPoleturner.Location = new System.Drawing.Point(16, 24);
          this.checkBoxPoleturner.Name = "checkBoxPoleturner";
          this.checkBoxPoleturner.Size = new System.Drawing.Size(74, 17);
          this.checkBoxPoleturner.TabIndex = 0;
          this.checkBoxPoleturner.Tag = "SCENARIO_AVAILABILITY_POLETURNER";
          this.checkBoxPoleturner.Text = "Poleturner";
          this.checkBoxPoleturner.UseVisualStyleBackColor = true;
          this.checkBoxPoleturner.Click += new System.EventHandler(this.OnAvailabilityChanged);

          this.groupBoxFood.Controls.Add(this.checkBoxOxTether);
          this.groupBoxFood.Controls.Add(this.checkBoxChandler);
          this.groupBoxFood.Controls.Add(this.checkBoxBrewery);
          this.groupBoxFood.Controls.Add(this.checkBoxHopsFarm);
          this.groupBoxFood.Controls.Add(this.checkBoxBakery);
          this.groupBoxFood.Controls.Add(this.buttonUnselectAllFood);
          this.groupBoxFood.Controls.Add(this.buttonSelectAllFood);
          this.groupBoxFood.Controls.Add(this.checkBoxWindmill);
          this.groupBoxFood.Controls.Add(this.checkBoxWheatFarm);
          this.groupBoxFood.Controls.Add(this.checkBoxPigFarm);
          this.groupBoxFood.Controls.Add(this.checkBoxDairyFarm);
          this.groupBoxFood.Controls.Add(this.checkBoxAppleFarm);
          this.groupBoxFood.Controls.Add(this.checkBoxPitchRig);
          this.groupBoxFood.Controls.Add(this.checkBoxIronMine);
          this.groupBoxFood.Controls.Add(this.checkBoxQuarry);
          this.groupBoxFood.Controls.Add(this.checkBoxWoodCamp);
          this.groupBoxFood.ForeColor = System.Drawing.Color.Moccasin;
          this.groupBoxFood.Location = new System.Drawing.Point(16, 16);
          this.groupBoxFood.Name = "groupBoxFood";
          this.groupBoxFood.Size = new System.Drawing.Size(170, 438);
          this.groupBoxFood.TabIndex = 2;
          this.groupBoxFood.TabStop = false;
          this.groupBoxFood.Tag = "DIALOG_SCENARIO_FOOD_RESOURCES_TITLE";
          this.groupBoxFood.Text = "Food / Resources";
          // 
          // checkBoxOxTether
          // 
          this.checkBoxOxTether.AutoSize = true;
          this.checkBoxOxTether.Location = new System.Drawing.Point(16, 335);
          this.checkBoxOxTether.Name = "checkBoxOxTether";
          this.checkBoxOxTether.Size = new System.Drawing.Size(73, 17);
          this.checkBoxOxTether.TabIndex = 15;
          this.checkBoxOxTether.Tag = "SCENARIO_AVAILABILITY_OX_TETHER";
          this.checkBoxOxTether.Text = "Ox Tether";
          this.checkBoxOxTether.UseVisualStyleBackColor = true;
          this.checkBoxOxTether.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxChandler
          // 
          this.checkBoxChandler.AutoSize = true;
          this.checkBoxChandler.Location = new System.Drawing.Point(16, 312);
          this.checkBoxChandler.Name = "checkBoxChandler";
          this.checkBoxChandler.Size = new System.Drawing.Size(68, 17);
          this.checkBoxChandler.TabIndex = 14;
          this.checkBoxChandler.Tag = "SCENARIO_AVAILABILITY_CHANDLER";
          this.checkBoxChandler.Text = "Chandler";
          this.checkBoxChandler.UseVisualStyleBackColor = true;
          this.checkBoxChandler.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxBrewery
          // 
          this.checkBoxBrewery.AutoSize = true;
          this.checkBoxBrewery.Location = new System.Drawing.Point(16, 288);
          this.checkBoxBrewery.Name = "checkBoxBrewery";
          this.checkBoxBrewery.Size = new System.Drawing.Size(64, 17);
          this.checkBoxBrewery.TabIndex = 13;
          this.checkBoxBrewery.Tag = "SCENARIO_AVAILABILITY_BREWERY";
          this.checkBoxBrewery.Text = "Brewery";
          this.checkBoxBrewery.UseVisualStyleBackColor = true;
          this.checkBoxBrewery.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxHopsFarm
          // 
          this.checkBoxHopsFarm.AutoSize = true;
          this.checkBoxHopsFarm.Location = new System.Drawing.Point(16, 264);
          this.checkBoxHopsFarm.Name = "checkBoxHopsFarm";
          this.checkBoxHopsFarm.Size = new System.Drawing.Size(77, 17);
          this.checkBoxHopsFarm.TabIndex = 12;
          this.checkBoxHopsFarm.Tag = "SCENARIO_AVAILABILITY_HOPS_FARM";
          this.checkBoxHopsFarm.Text = "Hops Farm";
          this.checkBoxHopsFarm.UseVisualStyleBackColor = true;
          this.checkBoxHopsFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxBakery
          // 
          this.checkBoxBakery.AutoSize = true;
          this.checkBoxBakery.Location = new System.Drawing.Point(16, 240);
          this.checkBoxBakery.Name = "checkBoxBakery";
          this.checkBoxBakery.Size = new System.Drawing.Size(59, 17);
          this.checkBoxBakery.TabIndex = 11;
          this.checkBoxBakery.Tag = "SCENARIO_AVAILABILITY_BAKERY";
          this.checkBoxBakery.Text = "Bakery";
          this.checkBoxBakery.UseVisualStyleBackColor = true;
          this.checkBoxBakery.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // buttonUnselectAllFood
          // 
          this.buttonUnselectAllFood.BackColor = System.Drawing.Color.IndianRed;
          this.buttonUnselectAllFood.Location = new System.Drawing.Point(90, 407);
          this.buttonUnselectAllFood.Name = "buttonUnselectAllFood";
          this.buttonUnselectAllFood.Size = new System.Drawing.Size(72, 23);
          this.buttonUnselectAllFood.TabIndex = 10;
          this.buttonUnselectAllFood.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
          this.buttonUnselectAllFood.Text = "None";
          this.buttonUnselectAllFood.UseVisualStyleBackColor = false;
          this.buttonUnselectAllFood.Click += new System.EventHandler(this.OnUnselectAllFoodClicked);
          // 
          // buttonSelectAllFood
          // 
          this.buttonSelectAllFood.BackColor = System.Drawing.Color.IndianRed;
          this.buttonSelectAllFood.Location = new System.Drawing.Point(11, 407);
          this.buttonSelectAllFood.Name = "buttonSelectAllFood";
          this.buttonSelectAllFood.Size = new System.Drawing.Size(72, 23);
          this.buttonSelectAllFood.TabIndex = 9;
          this.buttonSelectAllFood.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
          this.buttonSelectAllFood.Text = "All";
          this.buttonSelectAllFood.UseVisualStyleBackColor = false;
          this.buttonSelectAllFood.Click += new System.EventHandler(this.OnSelectAllFoodClicked);
          // 
          // checkBoxWindmill
          // 
          this.checkBoxWindmill.AutoSize = true;
          this.checkBoxWindmill.Location = new System.Drawing.Point(16, 216);
          this.checkBoxWindmill.Name = "checkBoxWindmill";
          this.checkBoxWindmill.Size = new System.Drawing.Size(65, 17);
          this.checkBoxWindmill.TabIndex = 8;
          this.checkBoxWindmill.Tag = "SCENARIO_AVAILABILITY_WINDMILL";
          this.checkBoxWindmill.Text = "Windmill";
          this.checkBoxWindmill.UseVisualStyleBackColor = true;
          this.checkBoxWindmill.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxWheatFarm
          // 
          this.checkBoxWheatFarm.AutoSize = true;
          this.checkBoxWheatFarm.Location = new System.Drawing.Point(16, 192);
          this.checkBoxWheatFarm.Name = "checkBoxWheatFarm";
          this.checkBoxWheatFarm.Size = new System.Drawing.Size(84, 17);
          this.checkBoxWheatFarm.TabIndex = 7;
          this.checkBoxWheatFarm.Tag = "SCENARIO_AVAILABILITY_WHEAT_FARM";
          this.checkBoxWheatFarm.Text = "Wheat Farm";
          this.checkBoxWheatFarm.UseVisualStyleBackColor = true;
          this.checkBoxWheatFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxPigFarm
          // 
          this.checkBoxPigFarm.AutoSize = true;
          this.checkBoxPigFarm.Location = new System.Drawing.Point(16, 168);
          this.checkBoxPigFarm.Name = "checkBoxPigFarm";
          this.checkBoxPigFarm.Size = new System.Drawing.Size(67, 17);
          this.checkBoxPigFarm.TabIndex = 6;
          this.checkBoxPigFarm.Tag = "SCENARIO_AVAILABILITY_PIG_FARM";
          this.checkBoxPigFarm.Text = "Pig Farm";
          this.checkBoxPigFarm.UseVisualStyleBackColor = true;
          this.checkBoxPigFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxDairyFarm
          // 
          this.checkBoxDairyFarm.AutoSize = true;
          this.checkBoxDairyFarm.Location = new System.Drawing.Point(16, 144);
          this.checkBoxDairyFarm.Name = "checkBoxDairyFarm";
          this.checkBoxDairyFarm.Size = new System.Drawing.Size(76, 17);
          this.checkBoxDairyFarm.TabIndex = 5;
          this.checkBoxDairyFarm.Tag = "SCENARIO_AVAILABILITY_DAIRY_FARM";
          this.checkBoxDairyFarm.Text = "Dairy Farm";
          this.checkBoxDairyFarm.UseVisualStyleBackColor = true;
          this.checkBoxDairyFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxAppleFarm
          // 
          this.checkBoxAppleFarm.AutoSize = true;
          this.checkBoxAppleFarm.Location = new System.Drawing.Point(16, 120);
          this.checkBoxAppleFarm.Name = "checkBoxAppleFarm";
          this.checkBoxAppleFarm.Size = new System.Drawing.Size(79, 17);
          this.checkBoxAppleFarm.TabIndex = 4;
          this.checkBoxAppleFarm.Tag = "SCENARIO_AVAILABILITY_APPLE_FARM";
          this.checkBoxAppleFarm.Text = "Apple Farm";
          this.checkBoxAppleFarm.UseVisualStyleBackColor = true;
          this.checkBoxAppleFarm.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxPitchRig
          // 
          this.checkBoxPitchRig.AutoSize = true;
          this.checkBoxPitchRig.Location = new System.Drawing.Point(16, 96);
          this.checkBoxPitchRig.Name = "checkBoxPitchRig";
          this.checkBoxPitchRig.Size = new System.Drawing.Size(69, 17);
          this.checkBoxPitchRig.TabIndex = 3;
          this.checkBoxPitchRig.Tag = "SCENARIO_AVAILABILITY_PITCH_RIG";
          this.checkBoxPitchRig.Text = "Pitch Rig";
          this.checkBoxPitchRig.UseVisualStyleBackColor = true;
          this.checkBoxPitchRig.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxIronMine
          // 
          this.checkBoxIronMine.AutoSize = true;
          this.checkBoxIronMine.Location = new System.Drawing.Point(16, 72);
          this.checkBoxIronMine.Name = "checkBoxIronMine";
          this.checkBoxIronMine.Size = new System.Drawing.Size(70, 17);
          this.checkBoxIronMine.TabIndex = 2;
          this.checkBoxIronMine.Tag = "SCENARIO_AVAILABILITY_IRON_MINE";
          this.checkBoxIronMine.Text = "Iron Mine";
          this.checkBoxIronMine.UseVisualStyleBackColor = true;
          this.checkBoxIronMine.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxQuarry
          // 
          this.checkBoxQuarry.AutoSize = true;
          this.checkBoxQuarry.Location = new System.Drawing.Point(16, 48);
          this.checkBoxQuarry.Name = "checkBoxQuarry";
          this.checkBoxQuarry.Size = new System.Drawing.Size(57, 17);
          this.checkBoxQuarry.TabIndex = 1;
          this.checkBoxQuarry.Tag = "SCENARIO_AVAILABILITY_QUARRY";
          this.checkBoxQuarry.Text = "Quarry";
          this.checkBoxQuarry.UseVisualStyleBackColor = true;
          this.checkBoxQuarry.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxWoodCamp
          // 
          this.checkBoxWoodCamp.AutoSize = true;
          this.checkBoxWoodCamp.ForeColor = System.Drawing.Color.Moccasin;
          this.checkBoxWoodCamp.Location = new System.Drawing.Point(16, 24);
          this.checkBoxWoodCamp.Name = "checkBoxWoodCamp";
          this.checkBoxWoodCamp.Size = new System.Drawing.Size(85, 17);
          this.checkBoxWoodCamp.TabIndex = 0;
          this.checkBoxWoodCamp.Tag = "SCENARIO_AVAILABILITY_WOOD_CAMP";
          this.checkBoxWoodCamp.Text = "Wood Camp";
          this.checkBoxWoodCamp.UseVisualStyleBackColor = true;
          this.checkBoxWoodCamp.Click += new System.EventHandler(this.OnAvailabilityChanged);

          this.tabPageAvailabilityTroops.BackColor = System.Drawing.Color.IndianRed;
          this.tabPageAvailabilityTroops.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.tabPageAvailabilityTroops.Controls.Add(this.groupBoxSiegeCamp);
          this.tabPageAvailabilityTroops.Controls.Add(this.groupBoxBarracks);
          this.tabPageAvailabilityTroops.ForeColor = System.Drawing.Color.WhiteSmoke;
          this.tabPageAvailabilityTroops.Location = new System.Drawing.Point(4, 22);
          this.tabPageAvailabilityTroops.Name = "tabPageAvailabilityTroops";
          this.tabPageAvailabilityTroops.Padding = new System.Windows.Forms.Padding(3);
          this.tabPageAvailabilityTroops.Size = new System.Drawing.Size(818, 570);
          this.tabPageAvailabilityTroops.TabIndex = 1;
          this.tabPageAvailabilityTroops.Tag = "DIALOG_SCENARIO_TROOPS_AVAILABILITY_TAB";
          this.tabPageAvailabilityTroops.Text = "Troops";

          this.groupBoxSiegeCamp.Controls.Add(this.buttonUnselectAllSiegeCamp);
          this.groupBoxSiegeCamp.Controls.Add(this.buttonSelectAllSiegeCamp);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxBurningCarts);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxMantlets);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxBatteringRams);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxSiegeTowers);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxTrebuchets);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxCatapults);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxSappers);
          this.groupBoxSiegeCamp.Controls.Add(this.checkBoxLaddermen);
          this.groupBoxSiegeCamp.ForeColor = System.Drawing.Color.Moccasin;
          this.groupBoxSiegeCamp.Location = new System.Drawing.Point(184, 16);
          this.groupBoxSiegeCamp.Name = "groupBoxSiegeCamp";
          this.groupBoxSiegeCamp.Size = new System.Drawing.Size(160, 280);
          this.groupBoxSiegeCamp.TabIndex = 1;
          this.groupBoxSiegeCamp.TabStop = false;
          this.groupBoxSiegeCamp.Tag = "DIALOG_SCENARIO_SIEGE_CAMP_TITLE";
          this.groupBoxSiegeCamp.Text = "Siege Camp";
          // 
          // buttonUnselectAllSiegeCamp
          // 
          this.buttonUnselectAllSiegeCamp.BackColor = System.Drawing.Color.IndianRed;
          this.buttonUnselectAllSiegeCamp.ForeColor = System.Drawing.Color.Moccasin;
          this.buttonUnselectAllSiegeCamp.Location = new System.Drawing.Point(80, 248);
          this.buttonUnselectAllSiegeCamp.Name = "buttonUnselectAllSiegeCamp";
          this.buttonUnselectAllSiegeCamp.Size = new System.Drawing.Size(72, 23);
          this.buttonUnselectAllSiegeCamp.TabIndex = 12;
          this.buttonUnselectAllSiegeCamp.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
          this.buttonUnselectAllSiegeCamp.Text = "None";
          this.buttonUnselectAllSiegeCamp.UseVisualStyleBackColor = false;
          this.buttonUnselectAllSiegeCamp.Click += new System.EventHandler(this.OnUnselectAllSiegeCampClicked);
          // 
          // buttonSelectAllSiegeCamp
          // 
          this.buttonSelectAllSiegeCamp.BackColor = System.Drawing.Color.IndianRed;
          this.buttonSelectAllSiegeCamp.ForeColor = System.Drawing.Color.Moccasin;
          this.buttonSelectAllSiegeCamp.Location = new System.Drawing.Point(8, 248);
          this.buttonSelectAllSiegeCamp.Name = "buttonSelectAllSiegeCamp";
          this.buttonSelectAllSiegeCamp.Size = new System.Drawing.Size(64, 23);
          this.buttonSelectAllSiegeCamp.TabIndex = 11;
          this.buttonSelectAllSiegeCamp.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
          this.buttonSelectAllSiegeCamp.Text = "All";
          this.buttonSelectAllSiegeCamp.UseVisualStyleBackColor = false;
          this.buttonSelectAllSiegeCamp.Click += new System.EventHandler(this.OnSelectAllSiegeCampClicked);
          // 
          // checkBoxBurningCarts
          // 
          this.checkBoxBurningCarts.AutoSize = true;
          this.checkBoxBurningCarts.Location = new System.Drawing.Point(16, 192);
          this.checkBoxBurningCarts.Name = "checkBoxBurningCarts";
          this.checkBoxBurningCarts.Size = new System.Drawing.Size(84, 17);
          this.checkBoxBurningCarts.TabIndex = 7;
          this.checkBoxBurningCarts.Tag = "SCENARIO_AVAILABILITY_BURNING_CART";
          this.checkBoxBurningCarts.Text = "Burning Cart";
          this.checkBoxBurningCarts.UseVisualStyleBackColor = true;
          this.checkBoxBurningCarts.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxMantlets
          // 
          this.checkBoxMantlets.AutoSize = true;
          this.checkBoxMantlets.Location = new System.Drawing.Point(16, 168);
          this.checkBoxMantlets.Name = "checkBoxMantlets";
          this.checkBoxMantlets.Size = new System.Drawing.Size(61, 17);
          this.checkBoxMantlets.TabIndex = 6;
          this.checkBoxMantlets.Tag = "SCENARIO_AVAILABILITY_MANTLET";
          this.checkBoxMantlets.Text = "Mantlet";
          this.checkBoxMantlets.UseVisualStyleBackColor = true;
          this.checkBoxMantlets.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxBatteringRams
          // 
          this.checkBoxBatteringRams.AutoSize = true;
          this.checkBoxBatteringRams.Location = new System.Drawing.Point(16, 144);
          this.checkBoxBatteringRams.Name = "checkBoxBatteringRams";
          this.checkBoxBatteringRams.Size = new System.Drawing.Size(93, 17);
          this.checkBoxBatteringRams.TabIndex = 5;
          this.checkBoxBatteringRams.Tag = "SCENARIO_AVAILABILITY_BATTERING_RAM";
          this.checkBoxBatteringRams.Text = "Battering Ram";
          this.checkBoxBatteringRams.UseVisualStyleBackColor = true;
          this.checkBoxBatteringRams.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSiegeTowers
          // 
          this.checkBoxSiegeTowers.AutoSize = true;
          this.checkBoxSiegeTowers.Location = new System.Drawing.Point(16, 120);
          this.checkBoxSiegeTowers.Name = "checkBoxSiegeTowers";
          this.checkBoxSiegeTowers.Size = new System.Drawing.Size(86, 17);
          this.checkBoxSiegeTowers.TabIndex = 4;
          this.checkBoxSiegeTowers.Tag = "SCENARIO_AVAILABILITY_SIEGE_TOWER";
          this.checkBoxSiegeTowers.Text = "Siege Tower";
          this.checkBoxSiegeTowers.UseVisualStyleBackColor = true;
          this.checkBoxSiegeTowers.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxTrebuchets
          // 
          this.checkBoxTrebuchets.AutoSize = true;
          this.checkBoxTrebuchets.Location = new System.Drawing.Point(16, 96);
          this.checkBoxTrebuchets.Name = "checkBoxTrebuchets";
          this.checkBoxTrebuchets.Size = new System.Drawing.Size(75, 17);
          this.checkBoxTrebuchets.TabIndex = 3;
          this.checkBoxTrebuchets.Tag = "SCENARIO_AVAILABILITY_TREBUCHET";
          this.checkBoxTrebuchets.Text = "Trebuchet";
          this.checkBoxTrebuchets.UseVisualStyleBackColor = true;
          this.checkBoxTrebuchets.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxCatapults
          // 
          this.checkBoxCatapults.AutoSize = true;
          this.checkBoxCatapults.Location = new System.Drawing.Point(16, 72);
          this.checkBoxCatapults.Name = "checkBoxCatapults";
          this.checkBoxCatapults.Size = new System.Drawing.Size(65, 17);
          this.checkBoxCatapults.TabIndex = 2;
          this.checkBoxCatapults.Tag = "SCENARIO_AVAILABILITY_CATAPULT";
          this.checkBoxCatapults.Text = "Catapult";
          this.checkBoxCatapults.UseVisualStyleBackColor = true;
          this.checkBoxCatapults.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSappers
          // 
          this.checkBoxSappers.AutoSize = true;
          this.checkBoxSappers.Location = new System.Drawing.Point(16, 48);
          this.checkBoxSappers.Name = "checkBoxSappers";
          this.checkBoxSappers.Size = new System.Drawing.Size(60, 17);
          this.checkBoxSappers.TabIndex = 1;
          this.checkBoxSappers.Tag = "SCENARIO_AVAILABILITY_SAPPER";
          this.checkBoxSappers.Text = "Sapper";
          this.checkBoxSappers.UseVisualStyleBackColor = true;
          this.checkBoxSappers.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxLaddermen
          // 
          this.checkBoxLaddermen.AutoSize = true;
          this.checkBoxLaddermen.Location = new System.Drawing.Point(16, 24);
          this.checkBoxLaddermen.Name = "checkBoxLaddermen";
          this.checkBoxLaddermen.Size = new System.Drawing.Size(79, 17);
          this.checkBoxLaddermen.TabIndex = 0;
          this.checkBoxLaddermen.Tag = "SCENARIO_AVAILABILITY_LADDERMAN";
          this.checkBoxLaddermen.Text = "Ladderman";
          this.checkBoxLaddermen.UseVisualStyleBackColor = true;
          this.checkBoxLaddermen.Click += new System.EventHandler(this.OnAvailabilityChanged);

          this.groupBoxBarracks.Controls.Add(this.buttonUnselectAllBarracks);
          this.groupBoxBarracks.Controls.Add(this.buttonSelectAllBarracks);
          this.groupBoxBarracks.Controls.Add(this.checkBoxKnights);
          this.groupBoxBarracks.Controls.Add(this.checkBoxRangers);
          this.groupBoxBarracks.Controls.Add(this.checkBoxSwordsmen);
          this.groupBoxBarracks.Controls.Add(this.checkBoxPikemen);
          this.groupBoxBarracks.Controls.Add(this.checkBoxMacemen);
          this.groupBoxBarracks.Controls.Add(this.checkBoxCrossbowmen);
          this.groupBoxBarracks.Controls.Add(this.checkBoxArchers);
          this.groupBoxBarracks.Controls.Add(this.checkBoxMenAtArms);
          this.groupBoxBarracks.Controls.Add(this.checkBoxPeasants);
          this.groupBoxBarracks.ForeColor = System.Drawing.Color.Moccasin;
          this.groupBoxBarracks.Location = new System.Drawing.Point(16, 16);
          this.groupBoxBarracks.Name = "groupBoxBarracks";
          this.groupBoxBarracks.Size = new System.Drawing.Size(160, 280);
          this.groupBoxBarracks.TabIndex = 0;
          this.groupBoxBarracks.TabStop = false;
          this.groupBoxBarracks.Tag = "DIALOG_SCENARIO_BARRACKS_TITLE";
          this.groupBoxBarracks.Text = "Barracks";
          // 
          // buttonUnselectAllBarracks
          // 
          this.buttonUnselectAllBarracks.BackColor = System.Drawing.Color.IndianRed;
          this.buttonUnselectAllBarracks.ForeColor = System.Drawing.Color.Moccasin;
          this.buttonUnselectAllBarracks.Location = new System.Drawing.Point(80, 248);
          this.buttonUnselectAllBarracks.Name = "buttonUnselectAllBarracks";
          this.buttonUnselectAllBarracks.Size = new System.Drawing.Size(72, 23);
          this.buttonUnselectAllBarracks.TabIndex = 12;
          this.buttonUnselectAllBarracks.Tag = "DIALOG_SCENARIO_NONE_BUTTON";
          this.buttonUnselectAllBarracks.Text = "None";
          this.buttonUnselectAllBarracks.UseVisualStyleBackColor = false;
          this.buttonUnselectAllBarracks.Click += new System.EventHandler(this.OnUnselectAllBarracksClicked);
          // 
          // buttonSelectAllBarracks
          // 
          this.buttonSelectAllBarracks.BackColor = System.Drawing.Color.IndianRed;
          this.buttonSelectAllBarracks.ForeColor = System.Drawing.Color.Moccasin;
          this.buttonSelectAllBarracks.Location = new System.Drawing.Point(8, 248);
          this.buttonSelectAllBarracks.Name = "buttonSelectAllBarracks";
          this.buttonSelectAllBarracks.Size = new System.Drawing.Size(64, 23);
          this.buttonSelectAllBarracks.TabIndex = 11;
          this.buttonSelectAllBarracks.Tag = "DIALOG_SCENARIO_ALL_BUTTON";
          this.buttonSelectAllBarracks.Text = "All";
          this.buttonSelectAllBarracks.UseVisualStyleBackColor = false;
          this.buttonSelectAllBarracks.Click += new System.EventHandler(this.OnSelectAllBarracksClicked);
          // 
          // checkBoxKnights
          // 
          this.checkBoxKnights.AutoSize = true;
          this.checkBoxKnights.Location = new System.Drawing.Point(16, 216);
          this.checkBoxKnights.Name = "checkBoxKnights";
          this.checkBoxKnights.Size = new System.Drawing.Size(56, 17);
          this.checkBoxKnights.TabIndex = 8;
          this.checkBoxKnights.Tag = "SCENARIO_AVAILABILITY_KNIGHT";
          this.checkBoxKnights.Text = "Knight";
          this.checkBoxKnights.UseVisualStyleBackColor = true;
          this.checkBoxKnights.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxRangers
          // 
          this.checkBoxRangers.AutoSize = true;
          this.checkBoxRangers.Location = new System.Drawing.Point(16, 192);
          this.checkBoxRangers.Name = "checkBoxRangers";
          this.checkBoxRangers.Size = new System.Drawing.Size(61, 17);
          this.checkBoxRangers.TabIndex = 7;
          this.checkBoxRangers.Tag = "SCENARIO_AVAILABILITY_RANGER";
          this.checkBoxRangers.Text = "Ranger";
          this.checkBoxRangers.UseVisualStyleBackColor = true;
          this.checkBoxRangers.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSwordsmen
          // 
          this.checkBoxSwordsmen.AutoSize = true;
          this.checkBoxSwordsmen.Location = new System.Drawing.Point(16, 168);
          this.checkBoxSwordsmen.Name = "checkBoxSwordsmen";
          this.checkBoxSwordsmen.Size = new System.Drawing.Size(81, 17);
          this.checkBoxSwordsmen.TabIndex = 6;
          this.checkBoxSwordsmen.Tag = "SCENARIO_AVAILABILITY_SWORDSMAN";
          this.checkBoxSwordsmen.Text = "Swordsman";
          this.checkBoxSwordsmen.UseVisualStyleBackColor = true;
          this.checkBoxSwordsmen.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxPikemen
          // 
          this.checkBoxPikemen.AutoSize = true;
          this.checkBoxPikemen.Location = new System.Drawing.Point(16, 144);
          this.checkBoxPikemen.Name = "checkBoxPikemen";
          this.checkBoxPikemen.Size = new System.Drawing.Size(67, 17);
          this.checkBoxPikemen.TabIndex = 5;
          this.checkBoxPikemen.Tag = "SCENARIO_AVAILABILITY_PIKEMAN";
          this.checkBoxPikemen.Text = "Pikeman";
          this.checkBoxPikemen.UseVisualStyleBackColor = true;
          this.checkBoxPikemen.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxMacemen
          // 
          this.checkBoxMacemen.AutoSize = true;
          this.checkBoxMacemen.Location = new System.Drawing.Point(16, 120);
          this.checkBoxMacemen.Name = "checkBoxMacemen";
          this.checkBoxMacemen.Size = new System.Drawing.Size(74, 17);
          this.checkBoxMacemen.TabIndex = 4;
          this.checkBoxMacemen.Tag = "SCENARIO_AVAILABILITY_MACEMAN";
          this.checkBoxMacemen.Text = "MacemAn";
          this.checkBoxMacemen.UseVisualStyleBackColor = true;
          this.checkBoxMacemen.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxCrossbowmen
          // 
          this.checkBoxCrossbowmen.AutoSize = true;
          this.checkBoxCrossbowmen.Location = new System.Drawing.Point(16, 96);
          this.checkBoxCrossbowmen.Name = "checkBoxCrossbowmen";
          this.checkBoxCrossbowmen.Size = new System.Drawing.Size(92, 17);
          this.checkBoxCrossbowmen.TabIndex = 3;
          this.checkBoxCrossbowmen.Tag = "SCENARIO_AVAILABILITY_CROSSBOWMAN";
          this.checkBoxCrossbowmen.Text = "Crossbowman";
          this.checkBoxCrossbowmen.UseVisualStyleBackColor = true;
          this.checkBoxCrossbowmen.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxArchers
          // 
          this.checkBoxArchers.AutoSize = true;
          this.checkBoxArchers.Location = new System.Drawing.Point(16, 72);
          this.checkBoxArchers.Name = "checkBoxArchers";
          this.checkBoxArchers.Size = new System.Drawing.Size(57, 17);
          this.checkBoxArchers.TabIndex = 2;
          this.checkBoxArchers.Tag = "SCENARIO_AVAILABILITY_ARCHER";
          this.checkBoxArchers.Text = "Archer";
          this.checkBoxArchers.UseVisualStyleBackColor = true;
          this.checkBoxArchers.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxMenAtArms
          // 
          this.checkBoxMenAtArms.AutoSize = true;
          this.checkBoxMenAtArms.Location = new System.Drawing.Point(16, 48);
          this.checkBoxMenAtArms.Name = "checkBoxMenAtArms";
          this.checkBoxMenAtArms.Size = new System.Drawing.Size(86, 17);
          this.checkBoxMenAtArms.TabIndex = 1;
          this.checkBoxMenAtArms.Tag = "SCENARIO_AVAILABILITY_MAN_AT_ARMS";
          this.checkBoxMenAtArms.Text = "Man At Arms";
          this.checkBoxMenAtArms.UseVisualStyleBackColor = true;
          this.checkBoxMenAtArms.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxPeasants
          // 
          this.checkBoxPeasants.AutoSize = true;
          this.checkBoxPeasants.Location = new System.Drawing.Point(16, 24);
          this.checkBoxPeasants.Name = "checkBoxPeasants";
          this.checkBoxPeasants.Size = new System.Drawing.Size(65, 17);
          this.checkBoxPeasants.TabIndex = 0;
          this.checkBoxPeasants.Tag = "SCENARIO_AVAILABILITY_PEASANT";
          this.checkBoxPeasants.Text = "Peasant";
          this.checkBoxPeasants.UseVisualStyleBackColor = true;
          this.checkBoxPeasants.Click += new System.EventHandler(this.OnAvailabilityChanged);

          this.tabPageAvailabilityGoods.BackColor = System.Drawing.Color.IndianRed;
          this.tabPageAvailabilityGoods.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
          this.tabPageAvailabilityGoods.Controls.Add(this.groupBoxCanSell);
          this.tabPageAvailabilityGoods.Controls.Add(this.groupBoxCanBuy);
          this.tabPageAvailabilityGoods.Location = new System.Drawing.Point(4, 22);
          this.tabPageAvailabilityGoods.Name = "tabPageAvailabilityGoods";
          this.tabPageAvailabilityGoods.Padding = new System.Windows.Forms.Padding(3);
          this.tabPageAvailabilityGoods.Size = new System.Drawing.Size(818, 570);
          this.tabPageAvailabilityGoods.TabIndex = 2;
          this.tabPageAvailabilityGoods.Tag = "DIALOG_SCENARIO_GOODS_AVAILABILITY_TAB";
          this.tabPageAvailabilityGoods.Text = "Goods";

          this.groupBoxCanSell.Controls.Add(this.checkBoxSellWine);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellClothes);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellVegetables);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellHoney);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellVenison);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellCandles);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellArmour);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellSwords);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellMaces);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellPikes);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellCrossbows);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellBows);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellSpears);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellBread);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellMeat);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellCheese);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellApples);
          this.groupBoxCanSell.Controls.Add(this.buttonUnselectAllCanSell);
          this.groupBoxCanSell.Controls.Add(this.buttonSelectAllCanSell);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellAle);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellHops);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellWool);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellFlour);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellWheat);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellPitch);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellIron);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellStone);
          this.groupBoxCanSell.Controls.Add(this.checkBoxSellWood);
          this.groupBoxCanSell.ForeColor = System.Drawing.Color.Moccasin;
          this.groupBoxCanSell.Location = new System.Drawing.Point(280, 16);
          this.groupBoxCanSell.Name = "groupBoxCanSell";
          this.groupBoxCanSell.Size = new System.Drawing.Size(256, 384);
          this.groupBoxCanSell.TabIndex = 30;
          this.groupBoxCanSell.TabStop = false;
          this.groupBoxCanSell.Tag = "DIALOG_SCENARIO_CAN_SELL_TITLE";
          this.groupBoxCanSell.Text = "Can Sell";
          // 
          // checkBoxSellWine
          // 
          this.checkBoxSellWine.AutoSize = true;
          this.checkBoxSellWine.Location = new System.Drawing.Point(136, 312);
          this.checkBoxSellWine.Name = "checkBoxSellWine";
          this.checkBoxSellWine.Size = new System.Drawing.Size(51, 17);
          this.checkBoxSellWine.TabIndex = 29;
          this.checkBoxSellWine.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_WINE";
          this.checkBoxSellWine.Text = "Wine";
          this.checkBoxSellWine.UseVisualStyleBackColor = true;
          this.checkBoxSellWine.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellClothes
          // 
          this.checkBoxSellClothes.AutoSize = true;
          this.checkBoxSellClothes.Location = new System.Drawing.Point(136, 288);
          this.checkBoxSellClothes.Name = "checkBoxSellClothes";
          this.checkBoxSellClothes.Size = new System.Drawing.Size(61, 17);
          this.checkBoxSellClothes.TabIndex = 28;
          this.checkBoxSellClothes.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CLOTHES";
          this.checkBoxSellClothes.Text = "Clothes";
          this.checkBoxSellClothes.UseVisualStyleBackColor = true;
          this.checkBoxSellClothes.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellVegetables
          // 
          this.checkBoxSellVegetables.AutoSize = true;
          this.checkBoxSellVegetables.Location = new System.Drawing.Point(136, 264);
          this.checkBoxSellVegetables.Name = "checkBoxSellVegetables";
          this.checkBoxSellVegetables.Size = new System.Drawing.Size(79, 17);
          this.checkBoxSellVegetables.TabIndex = 27;
          this.checkBoxSellVegetables.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_VEGETABLES";
          this.checkBoxSellVegetables.Text = "Vegetables";
          this.checkBoxSellVegetables.UseVisualStyleBackColor = true;
          this.checkBoxSellVegetables.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellHoney
          // 
          this.checkBoxSellHoney.AutoSize = true;
          this.checkBoxSellHoney.Location = new System.Drawing.Point(136, 240);
          this.checkBoxSellHoney.Name = "checkBoxSellHoney";
          this.checkBoxSellHoney.Size = new System.Drawing.Size(57, 17);
          this.checkBoxSellHoney.TabIndex = 26;
          this.checkBoxSellHoney.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_HONEY";
          this.checkBoxSellHoney.Text = "Honey";
          this.checkBoxSellHoney.UseVisualStyleBackColor = true;
          this.checkBoxSellHoney.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellVenison
          // 
          this.checkBoxSellVenison.AutoSize = true;
          this.checkBoxSellVenison.Location = new System.Drawing.Point(136, 216);
          this.checkBoxSellVenison.Name = "checkBoxSellVenison";
          this.checkBoxSellVenison.Size = new System.Drawing.Size(64, 17);
          this.checkBoxSellVenison.TabIndex = 25;
          this.checkBoxSellVenison.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_VENISON";
          this.checkBoxSellVenison.Text = "Venison";
          this.checkBoxSellVenison.UseVisualStyleBackColor = true;
          this.checkBoxSellVenison.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellCandles
          // 
          this.checkBoxSellCandles.AutoSize = true;
          this.checkBoxSellCandles.Location = new System.Drawing.Point(136, 192);
          this.checkBoxSellCandles.Name = "checkBoxSellCandles";
          this.checkBoxSellCandles.Size = new System.Drawing.Size(64, 17);
          this.checkBoxSellCandles.TabIndex = 24;
          this.checkBoxSellCandles.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_CANDLES";
          this.checkBoxSellCandles.Text = "Candles";
          this.checkBoxSellCandles.UseVisualStyleBackColor = true;
          this.checkBoxSellCandles.Click += new System.EventHandler(this.OnAvailabilityChanged);
          // 
          // checkBoxSellArmour
          // 
          this.checkBoxSellArmour.AutoSize = true;
          this.checkBoxSellArmour.Location = new System.Drawing.Point(136, 168);
          this.checkBoxSellArmour.Name = "checkBoxSellArmour";
          this.checkBoxSellArmour.Size = new System.Drawing.Size(59, 17);
          this.checkBoxSellArmour.TabIndex = 23;
          this.checkBoxSellArmour.Tag = "SCENARIO_AVAILABILITY_BUY_SELL_ARMOUR";
          this.checkBoxSellArmour.Text = "Armour";
          this.checkBoxSellArmour.UseVisualStyleBackColor = true;
      }
  }
}
