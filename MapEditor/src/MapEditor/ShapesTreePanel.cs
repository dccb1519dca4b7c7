/*
 * Hosts a ShapesTreeView that fills the whole panel and takes its node icons from an image list
 * loaded out of the panel's resources. InitializeComponent has to run before the view is created,
 * because the view's ImageList is set from imageListMain.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    public class ShapesTreePanel : UserControl
    {
        public ShapesTreePanel()
        {
            this.InitializeComponent();
            ShapesTreeView view = new ShapesTreeView();
            m_pShapesTreeView = view;
            this.Controls.Add(view);
            m_pShapesTreeView.ImageList = imageListMain;
            m_pShapesTreeView.Dock = DockStyle.Fill;
            // Image 0, keyed Sheets.png, is the default icon and matches what category nodes use.
            m_pShapesTreeView.ImageIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns imageListMain, so disposing it also frees the image list.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapesTreePanel));
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain.Images.SetKeyName(0, "Sheets.png");
            this.imageListMain.Images.SetKeyName(1, "Eye.png");
            this.imageListMain.Images.SetKeyName(2, "Thingy.png");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ShapesTreePanel";
            this.Size = new System.Drawing.Size(241, 316);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private ImageList imageListMain;

        private ShapesTreeView m_pShapesTreeView;
    }
}
