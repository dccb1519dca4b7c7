namespace MapEditor
{
    public partial class ScenarioDialog : System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(ScenarioDialog));
            this.labelMissionBriefingDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F,
                                                                                System.Drawing.FontStyle.Bold,
                                                                                System.Drawing.GraphicsUnit.Point,
                                                                                ((byte) (0)));
            this.labelMissionBriefingDescription.Location = new System.Drawing.Point(0, 0);
            this.labelMissionBriefingDescription.Name = "labelMissionBriefingDescription";
            this.labelMissionBriefingDescription.Size = new System.Drawing.Size(826, 39);
            this.labelMissionBriefingDescription.TabIndex = 0;
            this.labelMissionBriefingDescription.Tag = "DIALOG_SCENARIO_MISSION_BRIEFING_DESCRIPTION";
            this.labelMissionBriefingDescription.Text = "Setup mission briefing";
            this.labelMissionBriefingDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMissionBriefingMain
            // 
            this.panelMissionBriefingMain.BackColor = System.Drawing.Color.DarkGray;
            this.panelMissionBriefingMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMissionBriefingMain.Controls.Add(this.groupBoxMissionBriefingArt);
            this.panelMissionBriefingMain.Controls.Add(this.groupBoxMissionBriefingScreenshot);
            this.panelMissionBriefingMain.Controls.Add(this.groupBoxMissionBriefingDescription);
            this.panelMissionBriefingMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMissionBriefingMain.Location = new System.Drawing.Point(0, 0);
            this.panelMissionBriefingMain.Name = "panelMissionBriefingMain";
            this.panelMissionBriefingMain.Size = new System.Drawing.Size(826, 600);
            this.panelMissionBriefingMain.TabIndex = 0;
            // 
            // groupBoxMissionBriefingArt
            // 
            this.groupBoxMissionBriefingArt.Controls.Add(this.buttonMissionBriefingArt);
            this.groupBoxMissionBriefingArt.Controls.Add(this.pictureBoxMissionBriefingArt);
            this.groupBoxMissionBriefingArt.Location = new System.Drawing.Point(299, 123);
            this.groupBoxMissionBriefingArt.Name = "groupBoxMissionBriefingArt";
            this.groupBoxMissionBriefingArt.Size = new System.Drawing.Size(261, 315);
            this.groupBoxMissionBriefingArt.TabIndex = 5;
            this.groupBoxMissionBriefingArt.TabStop = false;
            this.groupBoxMissionBriefingArt.Tag = "DIALOG_SCENARIO_SCREENSHOT_ART";
            this.groupBoxMissionBriefingArt.Text = "Art";
            // 
            // buttonMissionBriefingArt
            // 
            this.buttonMissionBriefingArt.Location = new System.Drawing.Point(3, 18);
            this.buttonMissionBriefingArt.Name = "buttonMissionBriefingArt";
            this.buttonMissionBriefingArt.Size = new System.Drawing.Size(255, 33);
            this.buttonMissionBriefingArt.TabIndex = 2;
            this.buttonMissionBriefingArt.Tag = "DIALOG_SCENARIO_SELECT_IMAGE_BUTTON";
            this.buttonMissionBriefingArt.Text = "Select Image";
            this.buttonMissionBriefingArt.UseVisualStyleBackColor = true;
            this.buttonMissionBriefingArt.Click += new System.EventHandler(this.OnMissionBriefingArtButtonClicked);
            // 
            // pictureBoxMissionBriefingArt
            // 
            this.pictureBoxMissionBriefingArt.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxMissionBriefingArt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMissionBriefingArt.Location = new System.Drawing.Point(3, 58);
            this.pictureBoxMissionBriefingArt.Name = "pictureBoxMissionBriefingArt";
            this.pictureBoxMissionBriefingArt.Size = new System.Drawing.Size(255, 255);
            this.pictureBoxMissionBriefingArt.TabIndex = 2;
            this.pictureBoxMissionBriefingArt.TabStop = false;
            // 
            // groupBoxMissionBriefingScreenshot
            // 
            this.groupBoxMissionBriefingScreenshot.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxMissionBriefingScreenshot.Controls.Add(this.buttonMissionBriefingScreenshot);
            this.groupBoxMissionBriefingScreenshot.Controls.Add(this.pictureBoxMissionBriefingScreenshot);
            this.groupBoxMissionBriefingScreenshot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxMissionBriefingScreenshot.Location = new System.Drawing.Point(18, 123);
            this.groupBoxMissionBriefingScreenshot.Name = "groupBoxMissionBriefingScreenshot";
            this.groupBoxMissionBriefingScreenshot.Size = new System.Drawing.Size(261, 315);
            this.groupBoxMissionBriefingScreenshot.TabIndex = 4;
            this.groupBoxMissionBriefingScreenshot.TabStop = false;
            this.groupBoxMissionBriefingScreenshot.Tag = "DIALOG_SCENARIO_SCREENSHOT_IMAGE";
            this.groupBoxMissionBriefingScreenshot.Text = "Screenshot";
            // 
            // buttonMissionBriefingScreenshot
            // 
            this.buttonMissionBriefingScreenshot.Location = new System.Drawing.Point(3, 18);
            this.buttonMissionBriefingScreenshot.Name = "buttonMissionBriefingScreenshot";
            this.buttonMissionBriefingScreenshot.Size = new System.Drawing.Size(255, 33);
            this.buttonMissionBriefingScreenshot.TabIndex = 1;
            this.buttonMissionBriefingScreenshot.Tag = "DIALOG_SCENARIO_SELECT_IMAGE_BUTTON";
            this.buttonMissionBriefingScreenshot.Text = "Select Image";
            this.buttonMissionBriefingScreenshot.UseVisualStyleBackColor = true;
            this.buttonMissionBriefingScreenshot.Click += new System.EventHandler(this.OnMissionBriefingScreenshotButtonClicked);
            // 
            // pictureBoxMissionBriefingScreenshot
            // 
            this.pictureBoxMissionBriefingScreenshot.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxMissionBriefingScreenshot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMissionBriefingScreenshot.Location = new System.Drawing.Point(3, 58);
            this.pictureBoxMissionBriefingScreenshot.Name = "pictureBoxMissionBriefingScreenshot";
            this.pictureBoxMissionBriefingScreenshot.Size = new System.Drawing.Size(255, 255);
            this.pictureBoxMissionBriefingScreenshot.TabIndex = 2;
            this.pictureBoxMissionBriefingScreenshot.TabStop = false;
            // 
            // groupBoxMissionBriefingDescription
            // 
            this.groupBoxMissionBriefingDescription.Controls.Add(this.textBoxMissionDescription);
            this.groupBoxMissionBriefingDescription.Location = new System.Drawing.Point(18, 17);
            this.groupBoxMissionBriefingDescription.Name = "groupBoxMissionBriefingDescription";
            this.groupBoxMissionBriefingDescription.Size = new System.Drawing.Size(542, 100);
            this.groupBoxMissionBriefingDescription.TabIndex = 1;
            this.groupBoxMissionBriefingDescription.TabStop = false;
            this.groupBoxMissionBriefingDescription.Tag = "DIALOG_SCENARIO_UNLOCALISED_MISSION_DESCRIPTION";
            this.groupBoxMissionBriefingDescription.Text = "Unlocalized Mission Description";
            // 
            // textBoxMissionDescription
            // 
            this.textBoxMissionDescription.BackColor = System.Drawing.Color.White;
            this.textBoxMissionDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMissionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMissionDescription.Location = new System.Drawing.Point(3, 16);
            this.textBoxMissionDescription.Multiline = true;
            this.textBoxMissionDescription.Name = "textBoxMissionDescription";
            this.textBoxMissionDescription.Size = new System.Drawing.Size(536, 81);
            this.textBoxMissionDescription.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.pictureBox4);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 643);
            this.panel4.TabIndex = 0;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox4.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(0, 469);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(200, 174);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // imageListScenarioTabs
            // 
            this.imageListScenarioTabs.ImageStream =
                ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageListScenarioTabs.ImageStream")));
            this.imageListScenarioTabs.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListScenarioTabs.Images.SetKeyName(0, "Blue.png");
            this.imageListScenarioTabs.Images.SetKeyName(1, "Green.png");
            this.imageListScenarioTabs.Images.SetKeyName(2, "Orange.png");
            this.imageListScenarioTabs.Images.SetKeyName(3, "Red.png");
            this.imageListScenarioTabs.Images.SetKeyName(4, "Grey.png");
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.Increment = new decimal(new int[]
                                                             {
                                                                 10,
                                                                 0,
                                                                 0,
                                                                 0
                                                             });
            this.numericUpDown6.Location = new System.Drawing.Point(6, 19);
            this.numericUpDown6.Maximum = new decimal(new int[]
                                                           {
                                                               1000,
                                                               0,
                                                               0,
                                                               0
                                                           });
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(66, 20);
            this.numericUpDown6.TabIndex = 0;
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(80, 248);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(72, 23);
            this.button18.TabIndex = 12;
            this.button18.Text = "None";
            this.button18.UseVisualStyleBackColor = true;
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(8, 248);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(64, 23);
            this.button19.TabIndex = 11;
            this.button19.Text = "All";
            this.button19.UseVisualStyleBackColor = true;
            // 
            // checkBox86
            // 
            this.checkBox86.AutoSize = true;
            this.checkBox86.Location = new System.Drawing.Point(16, 216);
            this.checkBox86.Name = "checkBox86";
            this.checkBox86.Size = new System.Drawing.Size(61, 17);
            this.checkBox86.TabIndex = 8;
            this.checkBox86.Text = "Knights";
            this.checkBox86.UseVisualStyleBackColor = true;
            // 
            // checkBox87
            // 
            this.checkBox87.AutoSize = true;
            this.checkBox87.Location = new System.Drawing.Point(16, 192);
            this.checkBox87.Name = "checkBox87";
            this.checkBox87.Size = new System.Drawing.Size(66, 17);
            this.checkBox87.TabIndex = 7;
            this.checkBox87.Text = "Rangers";
            this.checkBox87.UseVisualStyleBackColor = true;
            // 
            // checkBox88
            // 
            this.checkBox88.AutoSize = true;
            this.checkBox88.Location = new System.Drawing.Point(16, 168);
            this.checkBox88.Name = "checkBox88";
            this.checkBox88.Size = new System.Drawing.Size(81, 17);
            this.checkBox88.TabIndex = 6;
            this.checkBox88.Text = "Swordsmen";
            this.checkBox88.UseVisualStyleBackColor = true;
            // 
            // checkBox89
            // 
            this.checkBox89.AutoSize = true;
            this.checkBox89.Location = new System.Drawing.Point(16, 144);
            this.checkBox89.Name = "checkBox89";
            this.checkBox89.Size = new System.Drawing.Size(67, 17);
            this.checkBox89.TabIndex = 5;
            this.checkBox89.Text = "Pikemen";
            this.checkBox89.UseVisualStyleBackColor = true;
            // 
            // checkBox90
            // 
            this.checkBox90.AutoSize = true;
            this.checkBox90.Location = new System.Drawing.Point(16, 120);
            this.checkBox90.Name = "checkBox90";
            this.checkBox90.Size = new System.Drawing.Size(73, 17);
            this.checkBox90.TabIndex = 4;
            this.checkBox90.Text = "Macemen";
            this.checkBox90.UseVisualStyleBackColor = true;
            // 
            // checkBox91
            // 
            this.checkBox91.AutoSize = true;
            this.checkBox91.Location = new System.Drawing.Point(16, 96);
            this.checkBox91.Name = "checkBox91";
            this.checkBox91.Size = new System.Drawing.Size(92, 17);
            this.checkBox91.TabIndex = 3;
            this.checkBox91.Text = "Crossbowmen";
            this.checkBox91.UseVisualStyleBackColor = true;
            // 
            // checkBox92
            // 
            this.checkBox92.AutoSize = true;
            this.checkBox92.Location = new System.Drawing.Point(16, 72);
            this.checkBox92.Name = "checkBox92";
            this.checkBox92.Size = new System.Drawing.Size(62, 17);
            this.checkBox92.TabIndex = 2;
            this.checkBox92.Text = "Archers";
            this.checkBox92.UseVisualStyleBackColor = true;
            // 
            // checkBox93
            // 
            this.checkBox93.AutoSize = true;
            this.checkBox93.Location = new System.Drawing.Point(16, 48);
            this.checkBox93.Name = "checkBox93";
            this.checkBox93.Size = new System.Drawing.Size(84, 17);
            this.checkBox93.TabIndex = 1;
            this.checkBox93.Text = "Men at arms";
            this.checkBox93.UseVisualStyleBackColor = true;
            // 
            // checkBox94
            // 
            this.checkBox94.AutoSize = true;
            this.checkBox94.Location = new System.Drawing.Point(16, 24);
            this.checkBox94.Name = "checkBox94";
            this.checkBox94.Size = new System.Drawing.Size(70, 17);
            this.checkBox94.TabIndex = 0;
            this.checkBox94.Text = "Peasants";
            this.checkBox94.UseVisualStyleBackColor = true;
            // 
            // radioButtonMultiplayerCoronation
            // 
            this.radioButtonMultiplayerCoronation.AutoSize = true;
            this.radioButtonMultiplayerCoronation.Location = new System.Drawing.Point(16, 95);
            this.radioButtonMultiplayerCoronation.Name = "radioButtonMultiplayerCoronation";
            this.radioButtonMultiplayerCoronation.Size = new System.Drawing.Size(76, 17);
            this.radioButtonMultiplayerCoronation.TabIndex = 3;
            this.radioButtonMultiplayerCoronation.Tag = "DIALOG_SCENARIO_CORONATION";
            this.radioButtonMultiplayerCoronation.Text = "Coronation";
            this.radioButtonMultiplayerCoronation.UseVisualStyleBackColor = true;
            // 
            // ScenarioDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 676);
            this.Controls.Add(this.tabControlMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "ScenarioDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "DIALOG_SCENARIO_TITLE";
            this.Text = "Scenario Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMainScenarioType.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.groupBoxMapType.ResumeLayout(false);
            this.groupBoxMapType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox45)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.panelMapTypeSettingsFrame.ResumeLayout(false);
            this.panelMapTypeMultiplayer.ResumeLayout(false);
            this.groupBoxGameType.ResumeLayout(false);
            this.groupBoxGameType.PerformLayout();
            this.groupBoxGameBalance.ResumeLayout(false);
            this.groupBoxGameBalance.PerformLayout();
            this.panelMapTypeMission.ResumeLayout(false);
            this.groupBoxMissionType.ResumeLayout(false);
            this.groupBoxMissionType.PerformLayout();
            this.panelMapTypeFreebuild.ResumeLayout(false);
            this.groupBoxRandomEvents.ResumeLayout(false);
            this.groupBoxRandomEvents.PerformLayout();
            this.tabPageMainStartingGoods.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControlStartingGoods.ResumeLayout(false);
            this.tabPageStartingGoodsTreasury.ResumeLayout(false);
            this.groupBoxHonour.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownHonour)).EndInit();
            this.groupBoxGold.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownGold)).EndInit();
            this.tabPageStartingGoodsStockpile.ResumeLayout(false);
            this.groupBoxWool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownWool)).EndInit();
            this.groupBoxHops.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownHops)).EndInit();
            this.groupBoxFlour.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox23)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownFlour)).EndInit();
            this.groupBoxWheat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownWheat)).EndInit();
            this.groupBoxPitch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownPitch)).EndInit();
            this.groupBoxIron.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownIron)).EndInit();
            this.groupBoxStone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownStone)).EndInit();
            this.groupBoxWood.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownWood)).EndInit();
            this.tabPageStartingGoodsGranary.ResumeLayout(false);
            this.groupBoxBread.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownBread)).EndInit();
            this.groupBoxMeat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownMeat)).EndInit();
            this.groupBoxCheese.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownCheese)).EndInit();
            this.groupBoxApples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownApples)).EndInit();
            this.tabPageStartingGoodsInn.ResumeLayout(false);
            this.groupBoxAle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownAle)).EndInit();
            this.tabPageStartingGoodsArmoury.ResumeLayout(false);
            this.groupBoxArmour.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownArmour)).EndInit();
            this.groupBoxMaces.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownMaces)).EndInit();
            this.groupBoxSwords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox27)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownSwords)).EndInit();
            this.groupBoxCrossbows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownCrossbows)).EndInit();
            this.groupBoxBows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownBows)).EndInit();
            this.groupBoxPikes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownPikes)).EndInit();
            this.groupBoxSpears.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownSpears)).EndInit();
            this.tabPageStartingGoodsKeep.ResumeLayout(false);
            this.groupBoxVegetable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox33)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownVegetable)).EndInit();
            this.groupBoxWine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownWine)).EndInit();
            this.groupBoxClothes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownClothes)).EndInit();
            this.groupBoxHoney.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownHoney)).EndInit();
            this.groupBoxVenison.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox32)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownVenison)).EndInit();
            this.tabPageStartingGoodsChurch.ResumeLayout(false);
            this.groupBoxCandles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDownCandles)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBoxTreasuryGoods.ResumeLayout(false);
            this.groupBoxChurchGoods.ResumeLayout(false);
            this.groupBoxKeepGoods.ResumeLayout(false);
            this.groupBoxArmouryGoods.ResumeLayout(false);
            this.groupBoxInnGoods.ResumeLayout(false);
            this.groupBoxGranaryGoods.ResumeLayout(false);
            this.groupBoxStockpileGoods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).EndInit();
            this.tabPageMainAvailability.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.tabControlAvailability.ResumeLayout(false);
            this.tabPageAvailabilityBuildings.ResumeLayout(false);
            this.groupBoxCastle.ResumeLayout(false);
            this.groupBoxCastle.PerformLayout();
            this.groupBoxDefences.ResumeLayout(false);
            this.groupBoxDefences.PerformLayout();
            this.groupBoxTown.ResumeLayout(false);
            this.groupBoxTown.PerformLayout();
            this.groupBoxWeapons.ResumeLayout(false);
            this.groupBoxWeapons.PerformLayout();
            this.groupBoxFood.ResumeLayout(false);
            this.groupBoxFood.PerformLayout();
            this.tabPageAvailabilityTroops.ResumeLayout(false);
            this.groupBoxSiegeCamp.ResumeLayout(false);
            this.groupBoxSiegeCamp.PerformLayout();
            this.groupBoxBarracks.ResumeLayout(false);
            this.groupBoxBarracks.PerformLayout();
            this.tabPageAvailabilityGoods.ResumeLayout(false);
            this.groupBoxCanSell.ResumeLayout(false);
            this.groupBoxCanSell.PerformLayout();
            this.groupBoxCanBuy.ResumeLayout(false);
            this.groupBoxCanBuy.PerformLayout();
            this.tabPageAvailabilityTools.ResumeLayout(false);
            this.groupBoxBuildingTools.ResumeLayout(false);
            this.groupBoxBuildingTools.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox3)).EndInit();
            this.tabPageMainEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.dataGridViewEvents)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox5)).EndInit();
            this.tabPageMainMissionBriefing.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.panelMissionBriefingMain.ResumeLayout(false);
            this.groupBoxMissionBriefingArt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxMissionBriefingArt)).EndInit();
            this.groupBoxMissionBriefingScreenshot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxMissionBriefingScreenshot)).EndInit();
            this.groupBoxMissionBriefingDescription.ResumeLayout(false);
            this.groupBoxMissionBriefingDescription.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numericUpDown6)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
