namespace MapEditor
{
  partial class FireworksPanel
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    //---------------------------------------------------------------------------

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    //---------------------------------------------------------------------------

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FireworksPanel));
      this.groupBoxProjectileRoutes = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanelMarkerColours = new System.Windows.Forms.TableLayoutPanel();
      this.radioButtonYellow = new System.Windows.Forms.RadioButton();
      this.imageListPins = new System.Windows.Forms.ImageList(this.components);
      this.radioButtonRed = new System.Windows.Forms.RadioButton();
      this.radioButtonGreen = new System.Windows.Forms.RadioButton();
      this.radioButtonBlue = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelMainProjectileSetup = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelRow7 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion7 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget7 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource7 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber7 = new System.Windows.Forms.Label();
      this.radioButtonNone7 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow6 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion6 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget6 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource6 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber6 = new System.Windows.Forms.Label();
      this.radioButtonNone6 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow8 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion8 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget8 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource8 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber8 = new System.Windows.Forms.Label();
      this.radioButtonNone8 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow2 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion2 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget2 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource2 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber2 = new System.Windows.Forms.Label();
      this.radioButtonNone2 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow5 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion5 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget5 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource5 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber5 = new System.Windows.Forms.Label();
      this.radioButtonNone5 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow3 = new System.Windows.Forms.TableLayoutPanel();
      this.labelMarkerNumber3 = new System.Windows.Forms.Label();
      this.radioButtonProjectileSource3 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileTarget3 = new System.Windows.Forms.RadioButton();
      this.radioButtonNone3 = new System.Windows.Forms.RadioButton();
      this.checkBoxExplosion3 = new System.Windows.Forms.CheckBox();
      this.tableLayoutPanelRow4 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxExplosion4 = new System.Windows.Forms.CheckBox();
      this.radioButtonProjectileTarget4 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource4 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber4 = new System.Windows.Forms.Label();
      this.radioButtonNone4 = new System.Windows.Forms.RadioButton();
      this.tableLayoutPanelRow1 = new System.Windows.Forms.TableLayoutPanel();
      this.radioButtonProjectileTarget1 = new System.Windows.Forms.RadioButton();
      this.radioButtonProjectileSource1 = new System.Windows.Forms.RadioButton();
      this.labelMarkerNumber1 = new System.Windows.Forms.Label();
      this.radioButtonNone1 = new System.Windows.Forms.RadioButton();
      this.checkBoxExplosion1 = new System.Windows.Forms.CheckBox();
      this.tableLayoutPanelProjectileHeader = new System.Windows.Forms.TableLayoutPanel();
      this.buttonExplosion = new System.Windows.Forms.Button();
      this.buttonNone = new System.Windows.Forms.Button();
      this.buttonProjectileTarget = new System.Windows.Forms.Button();
      this.buttonProjectileSource = new System.Windows.Forms.Button();
      this.labelMarkerNumber = new System.Windows.Forms.Label();
      this.radioButton7 = new System.Windows.Forms.RadioButton();
      this.radioButton8 = new System.Windows.Forms.RadioButton();
      this.radioButton9 = new System.Windows.Forms.RadioButton();
      this.radioButton10 = new System.Windows.Forms.RadioButton();
      this.radioButton24 = new System.Windows.Forms.RadioButton();
      this.radioButton25 = new System.Windows.Forms.RadioButton();
      this.radioButton36 = new System.Windows.Forms.RadioButton();
      this.radioButton37 = new System.Windows.Forms.RadioButton();
      this.groupBoxProjectileRoutes.SuspendLayout();
      this.tableLayoutPanelMarkerColours.SuspendLayout();
      this.tableLayoutPanelMainProjectileSetup.SuspendLayout();
      this.tableLayoutPanelRow7.SuspendLayout();
      this.tableLayoutPanelRow6.SuspendLayout();
      this.tableLayoutPanelRow8.SuspendLayout();
      this.tableLayoutPanelRow2.SuspendLayout();
      this.tableLayoutPanelRow5.SuspendLayout();
      this.tableLayoutPanelRow3.SuspendLayout();
      this.tableLayoutPanelRow4.SuspendLayout();
      this.tableLayoutPanelRow1.SuspendLayout();
      this.tableLayoutPanelProjectileHeader.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxProjectileRoutes
      // 
      this.groupBoxProjectileRoutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxProjectileRoutes.Controls.Add(this.tableLayoutPanelMarkerColours);
      this.groupBoxProjectileRoutes.Controls.Add(this.tableLayoutPanelMainProjectileSetup);
      this.groupBoxProjectileRoutes.Location = new System.Drawing.Point(3, 19);
      this.groupBoxProjectileRoutes.Name = "groupBoxProjectileRoutes";
      this.groupBoxProjectileRoutes.Size = new System.Drawing.Size(278, 491);
      this.groupBoxProjectileRoutes.TabIndex = 21;
      this.groupBoxProjectileRoutes.TabStop = false;
      this.groupBoxProjectileRoutes.Tag = "PANEL_FIREWORKS_TITLE";
      this.groupBoxProjectileRoutes.Text = "Projectile Routes and Explosions";
      // 
      // tableLayoutPanelMarkerColours
      // 
      this.tableLayoutPanelMarkerColours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanelMarkerColours.ColumnCount = 4;
      this.tableLayoutPanelMarkerColours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanelMarkerColours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanelMarkerColours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanelMarkerColours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanelMarkerColours.Controls.Add(this.radioButtonYellow, 3, 0);
      this.tableLayoutPanelMarkerColours.Controls.Add(this.radioButtonRed, 2, 0);
      this.tableLayoutPanelMarkerColours.Controls.Add(this.radioButtonGreen, 1, 0);
      this.tableLayoutPanelMarkerColours.Controls.Add(this.radioButtonBlue, 0, 0);
      this.tableLayoutPanelMarkerColours.Location = new System.Drawing.Point(6, 14);
      this.tableLayoutPanelMarkerColours.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelMarkerColours.Name = "tableLayoutPanelMarkerColours";
      this.tableLayoutPanelMarkerColours.RowCount = 1;
      this.tableLayoutPanelMarkerColours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelMarkerColours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
      this.tableLayoutPanelMarkerColours.Size = new System.Drawing.Size(266, 57);
      this.tableLayoutPanelMarkerColours.TabIndex = 22;
      // 
      // radioButtonYellow
      // 
      this.radioButtonYellow.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioButtonYellow.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonYellow.ImageIndex = 3;
      this.radioButtonYellow.ImageList = this.imageListPins;
      this.radioButtonYellow.Location = new System.Drawing.Point(199, 1);
      this.radioButtonYellow.Margin = new System.Windows.Forms.Padding(1);
      this.radioButtonYellow.Name = "radioButtonYellow";
      this.radioButtonYellow.Size = new System.Drawing.Size(66, 55);
      this.radioButtonYellow.TabIndex = 4;
      this.radioButtonYellow.Tag = "3";
      this.radioButtonYellow.UseVisualStyleBackColor = true;
      this.radioButtonYellow.CheckedChanged += new System.EventHandler(this.OnMarkerColourChanged);
      // 
      // imageListPins
      // 
      this.imageListPins.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPins.ImageStream")));
      this.imageListPins.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListPins.Images.SetKeyName(0, "PinBlueSmall.png");
      this.imageListPins.Images.SetKeyName(1, "PinGreenSmall.png");
      this.imageListPins.Images.SetKeyName(2, "PinRedSmall.png");
      this.imageListPins.Images.SetKeyName(3, "PinYellowSmall.png");
      // 
      // radioButtonRed
      // 
      this.radioButtonRed.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioButtonRed.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonRed.ImageIndex = 2;
      this.radioButtonRed.ImageList = this.imageListPins;
      this.radioButtonRed.Location = new System.Drawing.Point(133, 1);
      this.radioButtonRed.Margin = new System.Windows.Forms.Padding(1);
      this.radioButtonRed.Name = "radioButtonRed";
      this.radioButtonRed.Size = new System.Drawing.Size(64, 55);
      this.radioButtonRed.TabIndex = 3;
      this.radioButtonRed.Tag = "2";
      this.radioButtonRed.UseVisualStyleBackColor = true;
      this.radioButtonRed.CheckedChanged += new System.EventHandler(this.OnMarkerColourChanged);
      // 
      // radioButtonGreen
      // 
      this.radioButtonGreen.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioButtonGreen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonGreen.ImageIndex = 1;
      this.radioButtonGreen.ImageList = this.imageListPins;
      this.radioButtonGreen.Location = new System.Drawing.Point(67, 1);
      this.radioButtonGreen.Margin = new System.Windows.Forms.Padding(1);
      this.radioButtonGreen.Name = "radioButtonGreen";
      this.radioButtonGreen.Size = new System.Drawing.Size(64, 55);
      this.radioButtonGreen.TabIndex = 2;
      this.radioButtonGreen.Tag = "1";
      this.radioButtonGreen.UseVisualStyleBackColor = true;
      this.radioButtonGreen.CheckedChanged += new System.EventHandler(this.OnMarkerColourChanged);
      // 
      // radioButtonBlue
      // 
      this.radioButtonBlue.Appearance = System.Windows.Forms.Appearance.Button;
      this.radioButtonBlue.Checked = true;
      this.radioButtonBlue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonBlue.ImageIndex = 0;
      this.radioButtonBlue.ImageList = this.imageListPins;
      this.radioButtonBlue.Location = new System.Drawing.Point(1, 1);
      this.radioButtonBlue.Margin = new System.Windows.Forms.Padding(1);
      this.radioButtonBlue.Name = "radioButtonBlue";
      this.radioButtonBlue.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonBlue.Size = new System.Drawing.Size(64, 55);
      this.radioButtonBlue.TabIndex = 1;
      this.radioButtonBlue.TabStop = true;
      this.radioButtonBlue.Tag = "0";
      this.radioButtonBlue.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
      this.radioButtonBlue.UseVisualStyleBackColor = true;
      this.radioButtonBlue.CheckedChanged += new System.EventHandler(this.OnMarkerColourChanged);
      // 
      // tableLayoutPanelMainProjectileSetup
      // 
      this.tableLayoutPanelMainProjectileSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanelMainProjectileSetup.ColumnCount = 1;
      this.tableLayoutPanelMainProjectileSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow7, 0, 7);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow6, 0, 6);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow8, 0, 8);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow2, 0, 2);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow5, 0, 5);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow3, 0, 3);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow4, 0, 4);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelRow1, 0, 1);
      this.tableLayoutPanelMainProjectileSetup.Controls.Add(this.tableLayoutPanelProjectileHeader, 0, 0);
      this.tableLayoutPanelMainProjectileSetup.Location = new System.Drawing.Point(6, 77);
      this.tableLayoutPanelMainProjectileSetup.Name = "tableLayoutPanelMainProjectileSetup";
      this.tableLayoutPanelMainProjectileSetup.RowCount = 9;
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
      this.tableLayoutPanelMainProjectileSetup.Size = new System.Drawing.Size(266, 406);
      this.tableLayoutPanelMainProjectileSetup.TabIndex = 17;
      // 
      // tableLayoutPanelRow7
      // 
      this.tableLayoutPanelRow7.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow7.ColumnCount = 5;
      this.tableLayoutPanelRow7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow7.Controls.Add(this.checkBoxExplosion7, 4, 0);
      this.tableLayoutPanelRow7.Controls.Add(this.radioButtonProjectileTarget7, 2, 0);
      this.tableLayoutPanelRow7.Controls.Add(this.radioButtonProjectileSource7, 1, 0);
      this.tableLayoutPanelRow7.Controls.Add(this.labelMarkerNumber7, 0, 0);
      this.tableLayoutPanelRow7.Controls.Add(this.radioButtonNone7, 3, 0);
      this.tableLayoutPanelRow7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow7.Location = new System.Drawing.Point(0, 321);
      this.tableLayoutPanelRow7.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow7.Name = "tableLayoutPanelRow7";
      this.tableLayoutPanelRow7.RowCount = 1;
      this.tableLayoutPanelRow7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow7.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow7.TabIndex = 25;
      // 
      // checkBoxExplosion7
      // 
      this.checkBoxExplosion7.AutoSize = true;
      this.checkBoxExplosion7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion7.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion7.Name = "checkBoxExplosion7";
      this.checkBoxExplosion7.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion7.TabIndex = 35;
      this.checkBoxExplosion7.UseVisualStyleBackColor = true;
      this.checkBoxExplosion7.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget7
      // 
      this.radioButtonProjectileTarget7.AutoSize = true;
      this.radioButtonProjectileTarget7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget7.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget7.Name = "radioButtonProjectileTarget7";
      this.radioButtonProjectileTarget7.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget7.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget7.TabIndex = 31;
      this.radioButtonProjectileTarget7.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget7.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource7
      // 
      this.radioButtonProjectileSource7.AutoSize = true;
      this.radioButtonProjectileSource7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource7.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource7.Name = "radioButtonProjectileSource7";
      this.radioButtonProjectileSource7.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource7.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource7.TabIndex = 27;
      this.radioButtonProjectileSource7.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource7.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber7
      // 
      this.labelMarkerNumber7.AutoSize = true;
      this.labelMarkerNumber7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber7.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber7.Name = "labelMarkerNumber7";
      this.labelMarkerNumber7.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber7.TabIndex = 13;
      this.labelMarkerNumber7.Text = "7";
      this.labelMarkerNumber7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone7
      // 
      this.radioButtonNone7.AutoSize = true;
      this.radioButtonNone7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone7.Checked = true;
      this.radioButtonNone7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone7.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone7.Name = "radioButtonNone7";
      this.radioButtonNone7.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone7.TabIndex = 32;
      this.radioButtonNone7.TabStop = true;
      this.radioButtonNone7.UseVisualStyleBackColor = true;
      this.radioButtonNone7.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow6
      // 
      this.tableLayoutPanelRow6.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow6.ColumnCount = 5;
      this.tableLayoutPanelRow6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow6.Controls.Add(this.checkBoxExplosion6, 4, 0);
      this.tableLayoutPanelRow6.Controls.Add(this.radioButtonProjectileTarget6, 2, 0);
      this.tableLayoutPanelRow6.Controls.Add(this.radioButtonProjectileSource6, 1, 0);
      this.tableLayoutPanelRow6.Controls.Add(this.labelMarkerNumber6, 0, 0);
      this.tableLayoutPanelRow6.Controls.Add(this.radioButtonNone6, 3, 0);
      this.tableLayoutPanelRow6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow6.Location = new System.Drawing.Point(0, 281);
      this.tableLayoutPanelRow6.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow6.Name = "tableLayoutPanelRow6";
      this.tableLayoutPanelRow6.RowCount = 1;
      this.tableLayoutPanelRow6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow6.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow6.TabIndex = 28;
      // 
      // checkBoxExplosion6
      // 
      this.checkBoxExplosion6.AutoSize = true;
      this.checkBoxExplosion6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion6.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion6.Name = "checkBoxExplosion6";
      this.checkBoxExplosion6.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion6.TabIndex = 36;
      this.checkBoxExplosion6.UseVisualStyleBackColor = true;
      this.checkBoxExplosion6.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget6
      // 
      this.radioButtonProjectileTarget6.AutoSize = true;
      this.radioButtonProjectileTarget6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget6.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget6.Name = "radioButtonProjectileTarget6";
      this.radioButtonProjectileTarget6.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget6.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget6.TabIndex = 31;
      this.radioButtonProjectileTarget6.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget6.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource6
      // 
      this.radioButtonProjectileSource6.AutoSize = true;
      this.radioButtonProjectileSource6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource6.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource6.Name = "radioButtonProjectileSource6";
      this.radioButtonProjectileSource6.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource6.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource6.TabIndex = 27;
      this.radioButtonProjectileSource6.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource6.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber6
      // 
      this.labelMarkerNumber6.AutoSize = true;
      this.labelMarkerNumber6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber6.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber6.Name = "labelMarkerNumber6";
      this.labelMarkerNumber6.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber6.TabIndex = 13;
      this.labelMarkerNumber6.Text = "6";
      this.labelMarkerNumber6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone6
      // 
      this.radioButtonNone6.AutoSize = true;
      this.radioButtonNone6.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone6.Checked = true;
      this.radioButtonNone6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone6.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone6.Name = "radioButtonNone6";
      this.radioButtonNone6.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone6.TabIndex = 32;
      this.radioButtonNone6.TabStop = true;
      this.radioButtonNone6.UseVisualStyleBackColor = true;
      this.radioButtonNone6.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow8
      // 
      this.tableLayoutPanelRow8.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow8.ColumnCount = 5;
      this.tableLayoutPanelRow8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow8.Controls.Add(this.checkBoxExplosion8, 4, 0);
      this.tableLayoutPanelRow8.Controls.Add(this.radioButtonProjectileTarget8, 2, 0);
      this.tableLayoutPanelRow8.Controls.Add(this.radioButtonProjectileSource8, 1, 0);
      this.tableLayoutPanelRow8.Controls.Add(this.labelMarkerNumber8, 0, 0);
      this.tableLayoutPanelRow8.Controls.Add(this.radioButtonNone8, 3, 0);
      this.tableLayoutPanelRow8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow8.Location = new System.Drawing.Point(0, 361);
      this.tableLayoutPanelRow8.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow8.Name = "tableLayoutPanelRow8";
      this.tableLayoutPanelRow8.RowCount = 1;
      this.tableLayoutPanelRow8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow8.Size = new System.Drawing.Size(266, 45);
      this.tableLayoutPanelRow8.TabIndex = 22;
      // 
      // checkBoxExplosion8
      // 
      this.checkBoxExplosion8.AutoSize = true;
      this.checkBoxExplosion8.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion8.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion8.Name = "checkBoxExplosion8";
      this.checkBoxExplosion8.Size = new System.Drawing.Size(48, 35);
      this.checkBoxExplosion8.TabIndex = 34;
      this.checkBoxExplosion8.UseVisualStyleBackColor = true;
      this.checkBoxExplosion8.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget8
      // 
      this.radioButtonProjectileTarget8.AutoSize = true;
      this.radioButtonProjectileTarget8.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget8.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget8.Name = "radioButtonProjectileTarget8";
      this.radioButtonProjectileTarget8.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget8.Size = new System.Drawing.Size(44, 35);
      this.radioButtonProjectileTarget8.TabIndex = 31;
      this.radioButtonProjectileTarget8.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget8.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource8
      // 
      this.radioButtonProjectileSource8.AutoSize = true;
      this.radioButtonProjectileSource8.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource8.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource8.Name = "radioButtonProjectileSource8";
      this.radioButtonProjectileSource8.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource8.Size = new System.Drawing.Size(44, 35);
      this.radioButtonProjectileSource8.TabIndex = 27;
      this.radioButtonProjectileSource8.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource8.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber8
      // 
      this.labelMarkerNumber8.AutoSize = true;
      this.labelMarkerNumber8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber8.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber8.Name = "labelMarkerNumber8";
      this.labelMarkerNumber8.Size = new System.Drawing.Size(44, 41);
      this.labelMarkerNumber8.TabIndex = 13;
      this.labelMarkerNumber8.Text = "8";
      this.labelMarkerNumber8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone8
      // 
      this.radioButtonNone8.AutoSize = true;
      this.radioButtonNone8.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone8.Checked = true;
      this.radioButtonNone8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone8.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone8.Name = "radioButtonNone8";
      this.radioButtonNone8.Size = new System.Drawing.Size(44, 35);
      this.radioButtonNone8.TabIndex = 32;
      this.radioButtonNone8.TabStop = true;
      this.radioButtonNone8.UseVisualStyleBackColor = true;
      this.radioButtonNone8.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow2
      // 
      this.tableLayoutPanelRow2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow2.ColumnCount = 5;
      this.tableLayoutPanelRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow2.Controls.Add(this.checkBoxExplosion2, 4, 0);
      this.tableLayoutPanelRow2.Controls.Add(this.radioButtonProjectileTarget2, 2, 0);
      this.tableLayoutPanelRow2.Controls.Add(this.radioButtonProjectileSource2, 1, 0);
      this.tableLayoutPanelRow2.Controls.Add(this.labelMarkerNumber2, 0, 0);
      this.tableLayoutPanelRow2.Controls.Add(this.radioButtonNone2, 3, 0);
      this.tableLayoutPanelRow2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow2.Location = new System.Drawing.Point(0, 121);
      this.tableLayoutPanelRow2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow2.Name = "tableLayoutPanelRow2";
      this.tableLayoutPanelRow2.RowCount = 1;
      this.tableLayoutPanelRow2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow2.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow2.TabIndex = 22;
      // 
      // checkBoxExplosion2
      // 
      this.checkBoxExplosion2.AutoSize = true;
      this.checkBoxExplosion2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion2.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion2.Name = "checkBoxExplosion2";
      this.checkBoxExplosion2.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion2.TabIndex = 40;
      this.checkBoxExplosion2.UseVisualStyleBackColor = true;
      this.checkBoxExplosion2.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget2
      // 
      this.radioButtonProjectileTarget2.AutoSize = true;
      this.radioButtonProjectileTarget2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget2.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget2.Name = "radioButtonProjectileTarget2";
      this.radioButtonProjectileTarget2.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget2.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget2.TabIndex = 31;
      this.radioButtonProjectileTarget2.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget2.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource2
      // 
      this.radioButtonProjectileSource2.AutoSize = true;
      this.radioButtonProjectileSource2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource2.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource2.Name = "radioButtonProjectileSource2";
      this.radioButtonProjectileSource2.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource2.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource2.TabIndex = 27;
      this.radioButtonProjectileSource2.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource2.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber2
      // 
      this.labelMarkerNumber2.AutoSize = true;
      this.labelMarkerNumber2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber2.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber2.Name = "labelMarkerNumber2";
      this.labelMarkerNumber2.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber2.TabIndex = 13;
      this.labelMarkerNumber2.Text = "2";
      this.labelMarkerNumber2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone2
      // 
      this.radioButtonNone2.AutoSize = true;
      this.radioButtonNone2.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone2.Checked = true;
      this.radioButtonNone2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone2.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone2.Name = "radioButtonNone2";
      this.radioButtonNone2.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone2.TabIndex = 32;
      this.radioButtonNone2.TabStop = true;
      this.radioButtonNone2.UseVisualStyleBackColor = true;
      this.radioButtonNone2.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow5
      // 
      this.tableLayoutPanelRow5.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow5.ColumnCount = 5;
      this.tableLayoutPanelRow5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow5.Controls.Add(this.checkBoxExplosion5, 4, 0);
      this.tableLayoutPanelRow5.Controls.Add(this.radioButtonProjectileTarget5, 2, 0);
      this.tableLayoutPanelRow5.Controls.Add(this.radioButtonProjectileSource5, 1, 0);
      this.tableLayoutPanelRow5.Controls.Add(this.labelMarkerNumber5, 0, 0);
      this.tableLayoutPanelRow5.Controls.Add(this.radioButtonNone5, 3, 0);
      this.tableLayoutPanelRow5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow5.Location = new System.Drawing.Point(0, 241);
      this.tableLayoutPanelRow5.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow5.Name = "tableLayoutPanelRow5";
      this.tableLayoutPanelRow5.RowCount = 1;
      this.tableLayoutPanelRow5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow5.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow5.TabIndex = 27;
      // 
      // checkBoxExplosion5
      // 
      this.checkBoxExplosion5.AutoSize = true;
      this.checkBoxExplosion5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion5.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion5.Name = "checkBoxExplosion5";
      this.checkBoxExplosion5.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion5.TabIndex = 37;
      this.checkBoxExplosion5.UseVisualStyleBackColor = true;
      this.checkBoxExplosion5.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget5
      // 
      this.radioButtonProjectileTarget5.AutoSize = true;
      this.radioButtonProjectileTarget5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget5.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget5.Name = "radioButtonProjectileTarget5";
      this.radioButtonProjectileTarget5.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget5.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget5.TabIndex = 31;
      this.radioButtonProjectileTarget5.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget5.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource5
      // 
      this.radioButtonProjectileSource5.AutoSize = true;
      this.radioButtonProjectileSource5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource5.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource5.Name = "radioButtonProjectileSource5";
      this.radioButtonProjectileSource5.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource5.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource5.TabIndex = 27;
      this.radioButtonProjectileSource5.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource5.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber5
      // 
      this.labelMarkerNumber5.AutoSize = true;
      this.labelMarkerNumber5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber5.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber5.Name = "labelMarkerNumber5";
      this.labelMarkerNumber5.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber5.TabIndex = 13;
      this.labelMarkerNumber5.Text = "5";
      this.labelMarkerNumber5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone5
      // 
      this.radioButtonNone5.AutoSize = true;
      this.radioButtonNone5.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone5.Checked = true;
      this.radioButtonNone5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone5.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone5.Name = "radioButtonNone5";
      this.radioButtonNone5.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone5.TabIndex = 32;
      this.radioButtonNone5.TabStop = true;
      this.radioButtonNone5.UseVisualStyleBackColor = true;
      this.radioButtonNone5.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow3
      // 
      this.tableLayoutPanelRow3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow3.ColumnCount = 5;
      this.tableLayoutPanelRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow3.Controls.Add(this.labelMarkerNumber3, 0, 0);
      this.tableLayoutPanelRow3.Controls.Add(this.radioButtonProjectileSource3, 1, 0);
      this.tableLayoutPanelRow3.Controls.Add(this.radioButtonProjectileTarget3, 2, 0);
      this.tableLayoutPanelRow3.Controls.Add(this.radioButtonNone3, 3, 0);
      this.tableLayoutPanelRow3.Controls.Add(this.checkBoxExplosion3, 4, 0);
      this.tableLayoutPanelRow3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow3.Location = new System.Drawing.Point(0, 161);
      this.tableLayoutPanelRow3.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow3.Name = "tableLayoutPanelRow3";
      this.tableLayoutPanelRow3.RowCount = 1;
      this.tableLayoutPanelRow3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow3.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow3.TabIndex = 3;
      // 
      // labelMarkerNumber3
      // 
      this.labelMarkerNumber3.AutoSize = true;
      this.labelMarkerNumber3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber3.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber3.Name = "labelMarkerNumber3";
      this.labelMarkerNumber3.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber3.TabIndex = 30;
      this.labelMarkerNumber3.Text = "3";
      this.labelMarkerNumber3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonProjectileSource3
      // 
      this.radioButtonProjectileSource3.AutoSize = true;
      this.radioButtonProjectileSource3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource3.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource3.Name = "radioButtonProjectileSource3";
      this.radioButtonProjectileSource3.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource3.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource3.TabIndex = 32;
      this.radioButtonProjectileSource3.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource3.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileTarget3
      // 
      this.radioButtonProjectileTarget3.AutoSize = true;
      this.radioButtonProjectileTarget3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget3.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget3.Name = "radioButtonProjectileTarget3";
      this.radioButtonProjectileTarget3.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget3.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget3.TabIndex = 31;
      this.radioButtonProjectileTarget3.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget3.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonNone3
      // 
      this.radioButtonNone3.AutoSize = true;
      this.radioButtonNone3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone3.Checked = true;
      this.radioButtonNone3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone3.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone3.Name = "radioButtonNone3";
      this.radioButtonNone3.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonNone3.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone3.TabIndex = 30;
      this.radioButtonNone3.TabStop = true;
      this.radioButtonNone3.UseVisualStyleBackColor = true;
      this.radioButtonNone3.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // checkBoxExplosion3
      // 
      this.checkBoxExplosion3.AutoSize = true;
      this.checkBoxExplosion3.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion3.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion3.Name = "checkBoxExplosion3";
      this.checkBoxExplosion3.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion3.TabIndex = 39;
      this.checkBoxExplosion3.UseVisualStyleBackColor = true;
      this.checkBoxExplosion3.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // tableLayoutPanelRow4
      // 
      this.tableLayoutPanelRow4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow4.ColumnCount = 5;
      this.tableLayoutPanelRow4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow4.Controls.Add(this.checkBoxExplosion4, 4, 0);
      this.tableLayoutPanelRow4.Controls.Add(this.radioButtonProjectileTarget4, 2, 0);
      this.tableLayoutPanelRow4.Controls.Add(this.radioButtonProjectileSource4, 1, 0);
      this.tableLayoutPanelRow4.Controls.Add(this.labelMarkerNumber4, 0, 0);
      this.tableLayoutPanelRow4.Controls.Add(this.radioButtonNone4, 3, 0);
      this.tableLayoutPanelRow4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow4.Location = new System.Drawing.Point(0, 201);
      this.tableLayoutPanelRow4.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow4.Name = "tableLayoutPanelRow4";
      this.tableLayoutPanelRow4.RowCount = 1;
      this.tableLayoutPanelRow4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow4.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow4.TabIndex = 26;
      // 
      // checkBoxExplosion4
      // 
      this.checkBoxExplosion4.AutoSize = true;
      this.checkBoxExplosion4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion4.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion4.Name = "checkBoxExplosion4";
      this.checkBoxExplosion4.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion4.TabIndex = 38;
      this.checkBoxExplosion4.UseVisualStyleBackColor = true;
      this.checkBoxExplosion4.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // radioButtonProjectileTarget4
      // 
      this.radioButtonProjectileTarget4.AutoSize = true;
      this.radioButtonProjectileTarget4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget4.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget4.Name = "radioButtonProjectileTarget4";
      this.radioButtonProjectileTarget4.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget4.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget4.TabIndex = 31;
      this.radioButtonProjectileTarget4.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget4.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource4
      // 
      this.radioButtonProjectileSource4.AutoSize = true;
      this.radioButtonProjectileSource4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource4.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource4.Name = "radioButtonProjectileSource4";
      this.radioButtonProjectileSource4.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource4.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource4.TabIndex = 27;
      this.radioButtonProjectileSource4.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource4.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber4
      // 
      this.labelMarkerNumber4.AutoSize = true;
      this.labelMarkerNumber4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber4.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber4.Name = "labelMarkerNumber4";
      this.labelMarkerNumber4.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber4.TabIndex = 13;
      this.labelMarkerNumber4.Text = "4";
      this.labelMarkerNumber4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone4
      // 
      this.radioButtonNone4.AutoSize = true;
      this.radioButtonNone4.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone4.Checked = true;
      this.radioButtonNone4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone4.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone4.Name = "radioButtonNone4";
      this.radioButtonNone4.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone4.TabIndex = 32;
      this.radioButtonNone4.TabStop = true;
      this.radioButtonNone4.UseVisualStyleBackColor = true;
      this.radioButtonNone4.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // tableLayoutPanelRow1
      // 
      this.tableLayoutPanelRow1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelRow1.ColumnCount = 5;
      this.tableLayoutPanelRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelRow1.Controls.Add(this.radioButtonProjectileTarget1, 2, 0);
      this.tableLayoutPanelRow1.Controls.Add(this.radioButtonProjectileSource1, 1, 0);
      this.tableLayoutPanelRow1.Controls.Add(this.labelMarkerNumber1, 0, 0);
      this.tableLayoutPanelRow1.Controls.Add(this.radioButtonNone1, 3, 0);
      this.tableLayoutPanelRow1.Controls.Add(this.checkBoxExplosion1, 4, 0);
      this.tableLayoutPanelRow1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelRow1.Location = new System.Drawing.Point(0, 81);
      this.tableLayoutPanelRow1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelRow1.Name = "tableLayoutPanelRow1";
      this.tableLayoutPanelRow1.RowCount = 1;
      this.tableLayoutPanelRow1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelRow1.Size = new System.Drawing.Size(266, 40);
      this.tableLayoutPanelRow1.TabIndex = 1;
      // 
      // radioButtonProjectileTarget1
      // 
      this.radioButtonProjectileTarget1.AutoSize = true;
      this.radioButtonProjectileTarget1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileTarget1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileTarget1.Location = new System.Drawing.Point(109, 5);
      this.radioButtonProjectileTarget1.Name = "radioButtonProjectileTarget1";
      this.radioButtonProjectileTarget1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileTarget1.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileTarget1.TabIndex = 31;
      this.radioButtonProjectileTarget1.UseVisualStyleBackColor = true;
      this.radioButtonProjectileTarget1.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // radioButtonProjectileSource1
      // 
      this.radioButtonProjectileSource1.AutoSize = true;
      this.radioButtonProjectileSource1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonProjectileSource1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonProjectileSource1.Location = new System.Drawing.Point(57, 5);
      this.radioButtonProjectileSource1.Name = "radioButtonProjectileSource1";
      this.radioButtonProjectileSource1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButtonProjectileSource1.Size = new System.Drawing.Size(44, 30);
      this.radioButtonProjectileSource1.TabIndex = 27;
      this.radioButtonProjectileSource1.UseVisualStyleBackColor = true;
      this.radioButtonProjectileSource1.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // labelMarkerNumber1
      // 
      this.labelMarkerNumber1.AutoSize = true;
      this.labelMarkerNumber1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber1.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber1.Name = "labelMarkerNumber1";
      this.labelMarkerNumber1.Size = new System.Drawing.Size(44, 36);
      this.labelMarkerNumber1.TabIndex = 13;
      this.labelMarkerNumber1.Text = "1";
      this.labelMarkerNumber1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButtonNone1
      // 
      this.radioButtonNone1.AutoSize = true;
      this.radioButtonNone1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButtonNone1.Checked = true;
      this.radioButtonNone1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButtonNone1.Location = new System.Drawing.Point(161, 5);
      this.radioButtonNone1.Name = "radioButtonNone1";
      this.radioButtonNone1.Size = new System.Drawing.Size(44, 30);
      this.radioButtonNone1.TabIndex = 32;
      this.radioButtonNone1.TabStop = true;
      this.radioButtonNone1.UseVisualStyleBackColor = true;
      this.radioButtonNone1.CheckedChanged += new System.EventHandler(this.OnMarkerProjectileSettingChanged);
      // 
      // checkBoxExplosion1
      // 
      this.checkBoxExplosion1.AutoSize = true;
      this.checkBoxExplosion1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.checkBoxExplosion1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxExplosion1.Location = new System.Drawing.Point(213, 5);
      this.checkBoxExplosion1.Name = "checkBoxExplosion1";
      this.checkBoxExplosion1.Size = new System.Drawing.Size(48, 30);
      this.checkBoxExplosion1.TabIndex = 33;
      this.checkBoxExplosion1.UseVisualStyleBackColor = true;
      this.checkBoxExplosion1.Click += new System.EventHandler(this.OnMarkerExplosionSettingChanged);
      // 
      // tableLayoutPanelProjectileHeader
      // 
      this.tableLayoutPanelProjectileHeader.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
      this.tableLayoutPanelProjectileHeader.ColumnCount = 5;
      this.tableLayoutPanelProjectileHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelProjectileHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelProjectileHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelProjectileHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelProjectileHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanelProjectileHeader.Controls.Add(this.buttonExplosion, 4, 0);
      this.tableLayoutPanelProjectileHeader.Controls.Add(this.buttonNone, 3, 0);
      this.tableLayoutPanelProjectileHeader.Controls.Add(this.buttonProjectileTarget, 2, 0);
      this.tableLayoutPanelProjectileHeader.Controls.Add(this.buttonProjectileSource, 1, 0);
      this.tableLayoutPanelProjectileHeader.Controls.Add(this.labelMarkerNumber, 0, 0);
      this.tableLayoutPanelProjectileHeader.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelProjectileHeader.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelProjectileHeader.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelProjectileHeader.Name = "tableLayoutPanelProjectileHeader";
      this.tableLayoutPanelProjectileHeader.RowCount = 1;
      this.tableLayoutPanelProjectileHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelProjectileHeader.Size = new System.Drawing.Size(266, 81);
      this.tableLayoutPanelProjectileHeader.TabIndex = 0;
      // 
      // buttonExplosion
      // 
      this.buttonExplosion.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonExplosion.Location = new System.Drawing.Point(210, 2);
      this.buttonExplosion.Margin = new System.Windows.Forms.Padding(0);
      this.buttonExplosion.Name = "buttonExplosion";
      this.buttonExplosion.Size = new System.Drawing.Size(54, 77);
      this.buttonExplosion.TabIndex = 25;
      this.buttonExplosion.Tag = "PANEL_FIREWORKS_EXPLOSIONS";
      this.buttonExplosion.UseVisualStyleBackColor = true;
      this.buttonExplosion.Click += new System.EventHandler(this.OnExplosionButtonClicked);
      // 
      // buttonNone
      // 
      this.buttonNone.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonNone.Location = new System.Drawing.Point(158, 2);
      this.buttonNone.Margin = new System.Windows.Forms.Padding(0);
      this.buttonNone.Name = "buttonNone";
      this.buttonNone.Size = new System.Drawing.Size(50, 77);
      this.buttonNone.TabIndex = 24;
      this.buttonNone.Tag = "PANEL_FIREWORKS_NO_FIRE";
      this.buttonNone.UseVisualStyleBackColor = true;
      this.buttonNone.Click += new System.EventHandler(this.OnNoneButtonClicked);
      // 
      // buttonProjectileTarget
      // 
      this.buttonProjectileTarget.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonProjectileTarget.Location = new System.Drawing.Point(106, 2);
      this.buttonProjectileTarget.Margin = new System.Windows.Forms.Padding(0);
      this.buttonProjectileTarget.Name = "buttonProjectileTarget";
      this.buttonProjectileTarget.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.buttonProjectileTarget.Size = new System.Drawing.Size(50, 77);
      this.buttonProjectileTarget.TabIndex = 23;
      this.buttonProjectileTarget.Tag = "PANEL_FIREWORKS_FIRE_TARGET";
      this.buttonProjectileTarget.UseVisualStyleBackColor = true;
      this.buttonProjectileTarget.Click += new System.EventHandler(this.OnProjectileTargetButtonClicked);
      // 
      // buttonProjectileSource
      // 
      this.buttonProjectileSource.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonProjectileSource.Location = new System.Drawing.Point(54, 2);
      this.buttonProjectileSource.Margin = new System.Windows.Forms.Padding(0);
      this.buttonProjectileSource.Name = "buttonProjectileSource";
      this.buttonProjectileSource.Size = new System.Drawing.Size(50, 77);
      this.buttonProjectileSource.TabIndex = 22;
      this.buttonProjectileSource.Tag = "PANEL_FIREWORKS_FIRE_SOURCE";
      this.buttonProjectileSource.UseVisualStyleBackColor = true;
      this.buttonProjectileSource.Click += new System.EventHandler(this.OnProjectileSourceButtonClicked);
      // 
      // labelMarkerNumber
      // 
      this.labelMarkerNumber.AutoSize = true;
      this.labelMarkerNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMarkerNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMarkerNumber.Location = new System.Drawing.Point(5, 2);
      this.labelMarkerNumber.Name = "labelMarkerNumber";
      this.labelMarkerNumber.Size = new System.Drawing.Size(44, 77);
      this.labelMarkerNumber.TabIndex = 2;
      this.labelMarkerNumber.Tag = "PANEL_FIREWORKS_MARKER_NUMBER";
      this.labelMarkerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // radioButton7
      // 
      this.radioButton7.AutoSize = true;
      this.radioButton7.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton7.Location = new System.Drawing.Point(103, 3);
      this.radioButton7.Name = "radioButton7";
      this.radioButton7.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton7.Size = new System.Drawing.Size(44, 94);
      this.radioButton7.TabIndex = 31;
      this.radioButton7.TabStop = true;
      this.radioButton7.UseVisualStyleBackColor = true;
      // 
      // radioButton8
      // 
      this.radioButton8.AutoSize = true;
      this.radioButton8.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton8.Location = new System.Drawing.Point(65, 3);
      this.radioButton8.Name = "radioButton8";
      this.radioButton8.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton8.Size = new System.Drawing.Size(56, 25);
      this.radioButton8.TabIndex = 27;
      this.radioButton8.TabStop = true;
      this.radioButton8.UseVisualStyleBackColor = true;
      // 
      // radioButton9
      // 
      this.radioButton9.AutoSize = true;
      this.radioButton9.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton9.Location = new System.Drawing.Point(103, 3);
      this.radioButton9.Name = "radioButton9";
      this.radioButton9.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton9.Size = new System.Drawing.Size(44, 94);
      this.radioButton9.TabIndex = 31;
      this.radioButton9.TabStop = true;
      this.radioButton9.UseVisualStyleBackColor = true;
      // 
      // radioButton10
      // 
      this.radioButton10.AutoSize = true;
      this.radioButton10.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton10.Location = new System.Drawing.Point(65, 3);
      this.radioButton10.Name = "radioButton10";
      this.radioButton10.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton10.Size = new System.Drawing.Size(56, 25);
      this.radioButton10.TabIndex = 27;
      this.radioButton10.TabStop = true;
      this.radioButton10.UseVisualStyleBackColor = true;
      // 
      // radioButton24
      // 
      this.radioButton24.AutoSize = true;
      this.radioButton24.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton24.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton24.Location = new System.Drawing.Point(103, 3);
      this.radioButton24.Name = "radioButton24";
      this.radioButton24.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton24.Size = new System.Drawing.Size(44, 94);
      this.radioButton24.TabIndex = 31;
      this.radioButton24.TabStop = true;
      this.radioButton24.UseVisualStyleBackColor = true;
      // 
      // radioButton25
      // 
      this.radioButton25.AutoSize = true;
      this.radioButton25.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton25.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton25.Location = new System.Drawing.Point(6, 3);
      this.radioButton25.Name = "radioButton25";
      this.radioButton25.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton25.Size = new System.Drawing.Size(1, 27);
      this.radioButton25.TabIndex = 27;
      this.radioButton25.TabStop = true;
      this.radioButton25.UseVisualStyleBackColor = true;
      // 
      // radioButton36
      // 
      this.radioButton36.AutoSize = true;
      this.radioButton36.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton36.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton36.Location = new System.Drawing.Point(103, 3);
      this.radioButton36.Name = "radioButton36";
      this.radioButton36.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton36.Size = new System.Drawing.Size(44, 94);
      this.radioButton36.TabIndex = 31;
      this.radioButton36.TabStop = true;
      this.radioButton36.UseVisualStyleBackColor = true;
      // 
      // radioButton37
      // 
      this.radioButton37.AutoSize = true;
      this.radioButton37.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.radioButton37.Dock = System.Windows.Forms.DockStyle.Fill;
      this.radioButton37.Location = new System.Drawing.Point(18, 3);
      this.radioButton37.Name = "radioButton37";
      this.radioButton37.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioButton37.Size = new System.Drawing.Size(9, 27);
      this.radioButton37.TabIndex = 27;
      this.radioButton37.TabStop = true;
      this.radioButton37.UseVisualStyleBackColor = true;
      // 
      // FireworksPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBoxProjectileRoutes);
      this.Name = "FireworksPanel";
      this.Size = new System.Drawing.Size(284, 609);
      this.SizeChanged += new System.EventHandler(this.OnPanelSizeChanged);
      this.groupBoxProjectileRoutes.ResumeLayout(false);
      this.tableLayoutPanelMarkerColours.ResumeLayout(false);
      this.tableLayoutPanelMainProjectileSetup.ResumeLayout(false);
      this.tableLayoutPanelRow7.ResumeLayout(false);
      this.tableLayoutPanelRow7.PerformLayout();
      this.tableLayoutPanelRow6.ResumeLayout(false);
      this.tableLayoutPanelRow6.PerformLayout();
      this.tableLayoutPanelRow8.ResumeLayout(false);
      this.tableLayoutPanelRow8.PerformLayout();
      this.tableLayoutPanelRow2.ResumeLayout(false);
      this.tableLayoutPanelRow2.PerformLayout();
      this.tableLayoutPanelRow5.ResumeLayout(false);
      this.tableLayoutPanelRow5.PerformLayout();
      this.tableLayoutPanelRow3.ResumeLayout(false);
      this.tableLayoutPanelRow3.PerformLayout();
      this.tableLayoutPanelRow4.ResumeLayout(false);
      this.tableLayoutPanelRow4.PerformLayout();
      this.tableLayoutPanelRow1.ResumeLayout(false);
      this.tableLayoutPanelRow1.PerformLayout();
      this.tableLayoutPanelProjectileHeader.ResumeLayout(false);
      this.tableLayoutPanelProjectileHeader.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.GroupBox groupBoxProjectileRoutes;
    private System.Windows.Forms.RadioButton radioButtonBlue;
    private System.Windows.Forms.RadioButton radioButtonGreen;
    private System.Windows.Forms.RadioButton radioButtonRed;
    private System.Windows.Forms.RadioButton radioButtonYellow;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMainProjectileSetup;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProjectileHeader;
    private System.Windows.Forms.Label labelMarkerNumber;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget1;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource1;
    private System.Windows.Forms.Label labelMarkerNumber1;
    private System.Windows.Forms.RadioButton radioButtonNone1;
    private System.Windows.Forms.RadioButton radioButton7;
    private System.Windows.Forms.RadioButton radioButton8;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow2;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget2;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource2;
    private System.Windows.Forms.Label labelMarkerNumber2;
    private System.Windows.Forms.RadioButton radioButtonNone2;
    private System.Windows.Forms.RadioButton radioButton9;
    private System.Windows.Forms.RadioButton radioButton10;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow8;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget8;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource8;
    private System.Windows.Forms.Label labelMarkerNumber8;
    private System.Windows.Forms.RadioButton radioButtonNone8;
    private System.Windows.Forms.RadioButton radioButton24;
    private System.Windows.Forms.RadioButton radioButton25;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow7;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget7;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource7;
    private System.Windows.Forms.Label labelMarkerNumber7;
    private System.Windows.Forms.RadioButton radioButtonNone7;
    private System.Windows.Forms.RadioButton radioButton36;
    private System.Windows.Forms.RadioButton radioButton37;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow5;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget5;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource5;
    private System.Windows.Forms.Label labelMarkerNumber5;
    private System.Windows.Forms.RadioButton radioButtonNone5;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow6;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget6;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource6;
    private System.Windows.Forms.Label labelMarkerNumber6;
    private System.Windows.Forms.RadioButton radioButtonNone6;
    private System.Windows.Forms.RadioButton radioButtonNone4;
    private System.Windows.Forms.Label labelMarkerNumber4;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource4;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget4;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRow4;
    private System.Windows.Forms.ImageList imageListPins;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMarkerColours;
    private System.Windows.Forms.Button buttonNone;
    private System.Windows.Forms.Button buttonProjectileTarget;
    private System.Windows.Forms.Button buttonProjectileSource;
    private System.Windows.Forms.CheckBox checkBoxExplosion1;
    private System.Windows.Forms.Button buttonExplosion;
    private System.Windows.Forms.CheckBox checkBoxExplosion7;
    private System.Windows.Forms.CheckBox checkBoxExplosion6;
    private System.Windows.Forms.CheckBox checkBoxExplosion8;
    private System.Windows.Forms.CheckBox checkBoxExplosion2;
    private System.Windows.Forms.CheckBox checkBoxExplosion5;
    private System.Windows.Forms.CheckBox checkBoxExplosion3;
    private System.Windows.Forms.CheckBox checkBoxExplosion4;
    private System.Windows.Forms.Label labelMarkerNumber3;
    private System.Windows.Forms.RadioButton radioButtonProjectileSource3;
    private System.Windows.Forms.RadioButton radioButtonProjectileTarget3;
    private System.Windows.Forms.RadioButton radioButtonNone3;
  }
}
