namespace MapEditor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ObjectiveIconPickerDialog
        : Form
    {
        private const int sm_iIconWidth = 48;
        private const int sm_iIconHeight = 48;
        private const int sm_iColumns = 10;
        private const string sm_pszXMLAttributeObjectiveIconDefinitionsImageID = "image_id";
        private const string sm_pszXMLAttributeObjectiveIconDefinitionsName = "name";

        private Panel panelIcons;
        private System.ComponentModel.Container components = null;
        private static bool sm_bIsInitialised = false;
        private static int sm_iMaxImageIndex = -1;
        private static readonly SortedList<string, int> sm_mapIconReferences = new SortedList<string, int>();
        private class Icon
        {
            public Bitmap m_pBitmap = null;
            public string m_pName = null;
        }
        private static readonly List<Icon> sm_lstIcons = new List<Icon>();
        private string m_pSelectedIconName = "";
        public ObjectiveIconPickerDialog()
        {
            m_pSelectedIconName = "";
            try
            {
                InitializeComponent();
                SetupButtons();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        public static unsafe void Init()
        {
            DeInit();
            sm_bIsInitialised = LoadIconDefinitionsFromFile(Util.GetDataFilePath(new String(MapEditor.Module1.szOBJECTIVE_ICON_DEFINITIONS_FILE)));

            if (sm_bIsInitialised)
            {
                sm_bIsInitialised = LoadIconsFromFile(Util.GetDataFilePath(new String(MapEditor.Module1.szOBJECTIVE_ICON_IMAGE_FILE)));
            }
        }
        public static void DeInit()
        {
            sm_bIsInitialised = false;
            UnloadIcons();
        }
        public static Bitmap GetBitmapFromIconName(string pName)
        {
            int iIconIndex;
            bool bExists;

            bExists = sm_mapIconReferences.TryGetValue(pName, out iIconIndex);
            if (bExists)
            {
                Icon pIcon;

                pIcon = sm_lstIcons[iIconIndex];
                if (pIcon != null)
                {
                    return pIcon.m_pBitmap;
                }
            }
            return null;
        }
        public string SelectedIconName { get { return m_pSelectedIconName; } }
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        private void InitializeComponent()
        {
            this.panelIcons = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelIcons
            // 
            this.panelIcons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelIcons.Location = new System.Drawing.Point(0, 0);
            this.panelIcons.Name = "panelIcons";
            this.panelIcons.Size = new System.Drawing.Size(520, 312);
            this.panelIcons.TabIndex = 1;
            // 
            // ObjectiveIconPickerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 312);
            this.ControlBox = false;
            this.Controls.Add(this.panelIcons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ObjectiveIconPickerDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Objective Icons";
            this.ResumeLayout(false);

        }
        private static bool LoadIconsFromFile(string pImageFileName)
        {
            UnloadIcons();

            Bitmap pImage = DevIL.DevIL.LoadBitmap(pImageFileName);

            for (int i = 0; i <= sm_iMaxImageIndex; i++)
            {

                Bitmap pIconBitmap = new Bitmap(ObjectiveIconPickerDialog.sm_iIconWidth, ObjectiveIconPickerDialog.sm_iIconHeight);
                if (pIconBitmap != null)
                {
                    Color pPixelColor = new Color();
                    int x;
                    int y;
                    Point pIconPos = GetIconPosFromIndex(i);

                    if (pIconPos.X + ObjectiveIconPickerDialog.sm_iIconWidth <= pImage.Width &&
                            pIconPos.Y + ObjectiveIconPickerDialog.sm_iIconHeight <= pImage.Height)
                    {
                        for (y = 0; y < ObjectiveIconPickerDialog.sm_iIconHeight; ++y)
                        {
                            for (x = 0; x < ObjectiveIconPickerDialog.sm_iIconWidth; ++x)
                            {
                                pPixelColor = pImage.GetPixel(pIconPos.X + x, pIconPos.Y + y);
                                pIconBitmap.SetPixel(x, y, pPixelColor);
                            }
                        }
                    }
                }

                Icon pIcon = new Icon();
                pIcon.m_pBitmap = pIconBitmap;
                int iIconIndex = sm_mapIconReferences.IndexOfValue(i);
                if (iIconIndex != -1)
                {
                    pIcon.m_pName = sm_mapIconReferences.Keys[iIconIndex];
                }

                sm_lstIcons.Add(pIcon);
            }

            return true;
        }
        private static void UnloadIcons()
        {
            sm_lstIcons.Clear();
        }
        private static bool LoadIconDefinitionsFromFile(string pIconDefinitionsFileName)
        {
            UnloadIconDefinitions();

            try
            {
                System.Xml.XmlDocument pDocument = new System.Xml.XmlDocument();
                pDocument.XmlResolver = null;
                pDocument.Load(Util.GetDataFilePath(pIconDefinitionsFileName));
                System.Xml.XmlElement pXmlRoot = pDocument.DocumentElement;
                if (pXmlRoot != null)
                {

                    foreach (System.Xml.XmlNode pChildNode in pXmlRoot.ChildNodes)
                    {
                        if (pChildNode.NodeType == System.Xml.XmlNodeType.Element && pChildNode.Name == "objective")
                        {
                            System.Xml.XmlElement pElement = (System.Xml.XmlElement)pChildNode;

                            string pIconIndex = ((System.Xml.XmlElement)pChildNode).GetAttribute(ObjectiveIconPickerDialog.sm_pszXMLAttributeObjectiveIconDefinitionsImageID);
                            string pIconName = ((System.Xml.XmlElement)pChildNode).GetAttribute(ObjectiveIconPickerDialog.sm_pszXMLAttributeObjectiveIconDefinitionsName);
                            if (!string.IsNullOrEmpty(pIconIndex) && !string.IsNullOrEmpty(pIconName))
                            {
                                int iIconIndex = int.Parse(pIconIndex) - 1;
                                sm_mapIconReferences.Add(pIconName, iIconIndex);

                                sm_iMaxImageIndex = iIconIndex > sm_iMaxImageIndex ? iIconIndex : sm_iMaxImageIndex;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show("Cannot open scenario XML file. Aborting.");
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error loading Objective Icons");
                return false;
            }
        }
        private static void UnloadIconDefinitions()
        {
            sm_iMaxImageIndex = -1;
            sm_mapIconReferences.Clear();
        }
        private static Point GetIconPosFromIndex(int iIndex)
        {
            int iY = iIndex / 10;
            int iX = iIndex - (iY * 10);
            Point pIconPos = new Point(iX * sm_iIconWidth, iY * sm_iIconHeight);

            return pIconPos;
        }
        private void OnRadioButtonChecked(object sender, EventArgs e)
        {
            if (sm_bIsInitialised)
            {
                RadioButton pRadioButton = (RadioButton)(sender as RadioButton);
                if (pRadioButton.Checked)
                {
                    Icon pIcon = (Icon)pRadioButton.Tag;
                    if (pIcon != null)
                    {
                        m_pSelectedIconName = pIcon.m_pName;
                    }
                    else
                    {
                        m_pSelectedIconName = null;
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }
        private void SetupButtons()
        {
            panelIcons.Controls.Clear();

            if (sm_bIsInitialised)
            {
                int iX = 0;
                int iY = 0;
                int iColumn = 0;

                // Create a button for each icon
                foreach (Icon pIcon in sm_lstIcons)
                {
                    RadioButton pRadioButton = new RadioButton();
                    pRadioButton.Appearance = Appearance.Button;
                    pRadioButton.Size = new Size(ObjectiveIconPickerDialog.sm_iIconWidth + 2, ObjectiveIconPickerDialog.sm_iIconHeight + 2);
                    pRadioButton.UseVisualStyleBackColor = true;
                    pRadioButton.ImageAlign = ContentAlignment.MiddleCenter;

                    pRadioButton.Image = pIcon.m_pBitmap;
                    
                    pRadioButton.CheckedChanged += new System.EventHandler(OnRadioButtonChecked);
                    pRadioButton.Tag = pIcon;

                    panelIcons.Controls.Add(pRadioButton);

                    pRadioButton.Location = new Point(iX * 52, iY);

                    iX++;
                    if (iX == ObjectiveIconPickerDialog.sm_iColumns)
                    {
                        iX = 0;
                        iColumn++;
                        iY += 52;
                    }
                }

                // Add a "default" button next
                RadioButton pDefaultButton = new RadioButton();
                pDefaultButton.Appearance = Appearance.Button;
                pDefaultButton.Size = new Size((ObjectiveIconPickerDialog.sm_iIconWidth + 2) * 2 + 2, ObjectiveIconPickerDialog.sm_iIconHeight + 2);
                pDefaultButton.Text = LocalisationManager.Instance().GetString("GENERIC_DEFAULT");
                pDefaultButton.UseVisualStyleBackColor = true;
                pDefaultButton.TextAlign = ContentAlignment.MiddleCenter;
                pDefaultButton.BackColor = System.Drawing.Color.PaleTurquoise;
                pDefaultButton.ForeColor = System.Drawing.Color.Black;
                pDefaultButton.CheckedChanged += new System.EventHandler(OnRadioButtonChecked);
                panelIcons.Controls.Add(pDefaultButton);
                pDefaultButton.Location = new Point(iX * 52, iColumn * 52);

            }
        }
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
