/*
 * Lets the user build walls point by point and start wall connection rails, handing the point
 * being placed to MainForm as its placing shape. A new wall clears m_pLastWallPoint. Each
 * AddWallPoint call then turns the placed point into a native wall point, joins it to the previous
 * point with a wall line, and returns a fresh point to follow the cursor. Finishing drops the
 * unplaced point and forgets the last one, so the next wall starts unconnected.
 */
using System;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// The 'WallsPanel' draws walls and wall connection rails: each click in the 3D view adds a point
    /// to the wall or rail and starts the next one (MainForm.PlaceDownPlacingShape), until it is
    /// finished.
    /// </summary>
    public partial class WallsPanel : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WallsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage())
            {
                buttonNewWall.Text = pLocalisationManager.GetString((string)buttonNewWall.Tag);
                buttonFinishWall.Text = pLocalisationManager.GetString((string)buttonFinishWall.Tag);
                buttonNewRail.Text = pLocalisationManager.GetString((string)buttonNewRail.Tag);
                buttonFinishRail.Text = pLocalisationManager.GetString((string)buttonFinishRail.Tag);
            }
        }

        /// <summary>
        /// Starts a new wall with its first point following the cursor.
        /// </summary>
        private void OnNewWallClicked(object sender, EventArgs e)
        {
            // Any point still following the cursor from an unfinished wall or rail is dropped
            // first.
            MainForm.Instance().RemovePlacingShapeFromScene();

            // With no last point, the first point placed gets no wall line.
            m_pLastWallPoint = null;
            MainForm.Instance().SetPlacingShape(ShapeManager.Instance().Create(typeof(WallPointShape), null, false));
        }

        /// <summary>
        /// The point still following the cursor was never built into the wall, so it is dropped.
        /// </summary>
        private void OnFinishWallClicked(object sender, EventArgs e)
        {
            MainForm.Instance().RemovePlacingShapeFromScene();

            m_pLastWallPoint = null;
        }

        /// <summary>
        /// The wall builder makes a wall point where the point was placed and a wall line to it from
        /// the wall's last point, both for the working estate. Returns the next point to place.
        /// </summary>
        public unsafe WallPointShape AddWallPoint(WallPointShape pPoint)
        {
            // Without a working estate, the default estate owns the new wall pieces.
            Estate pEstate = EstateManager.Instance().GetWorkingEstate() ?? EstateManager.Instance().GetDefaultEstate();
            pPoint.SetNativeInstance(NativeBridge.BuildWallPoint(pPoint.Position.NativeInstance, 0), pEstate);
            if (m_pLastWallPoint != null)
            {
                // Runs from the second point on. The line joins the previous point's native
                // instance to this one's, with the wall type given as a fixed string.
                WallLineShape pLine = new WallLineShape(NativeBridge.BuildWallLine(m_pLastWallPoint.NativeInstance, pPoint.NativeInstance, "StoneWall", 0), pEstate);
                pLine.EstatePtr = pEstate;
                Vector3f vFrom = m_pLastWallPoint.Position, vTo = pPoint.Position;
                // The line sits at the midpoint of its two ends; from (0, 0, 0) to (10, 0, 4) it
                // is placed at (5, 0, 2).
                pLine.Position = new Vector3f((vFrom.X + vTo.X) * 0.5f, (vFrom.Y + vTo.Y) * 0.5f, (vFrom.Z + vTo.Z) * 0.5f);
                ShapeManager.Instance().Add(pLine);
            }
            // The placed point becomes the start of the next wall line.
            m_pLastWallPoint = pPoint;

            return (WallPointShape)ShapeManager.Instance().Create(typeof(WallPointShape), null, false);
        }

        /// <summary>
        /// Starts a new rail with its first point following the cursor.
        /// </summary>
        private void OnNewRailClicked(object sender, EventArgs e)
        {
            MainForm.Instance().RemovePlacingShapeFromScene();

            WallConnectionRailShape pRail = (WallConnectionRailShape)ShapeManager.Instance().Create(typeof(WallConnectionRailShape), null, false);
            WallConnectionRailPointShape pPoint = (WallConnectionRailPointShape)ShapeManager.Instance().Create(typeof(WallConnectionRailPointShape), null, false);
            // The rail is not given to MainForm; only its first point is, tied to the rail through
            // OwnerRail.
            pPoint.OwnerRail = pRail;
            MainForm.Instance().SetPlacingShape(pPoint);
        }

        /// <summary>
        /// The point still following the cursor was never added to the rail, so it is dropped.
        /// </summary>
        private void OnFinishRailClicked(object sender, EventArgs e)
        {
            // This panel keeps no rail state, so only the placing shape is removed.
            MainForm.Instance().RemovePlacingShapeFromScene();
        }

        private void InitializeComponent()
        {
            this.buttonNewWall = new System.Windows.Forms.Button();
            this.buttonFinishWall = new System.Windows.Forms.Button();
            this.buttonNewRail = new System.Windows.Forms.Button();
            this.buttonFinishRail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonNewWall
            // 
            this.buttonNewWall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewWall.Location = new System.Drawing.Point(3, 3);
            this.buttonNewWall.Name = "buttonNewWall";
            this.buttonNewWall.Size = new System.Drawing.Size(269, 50);
            this.buttonNewWall.TabIndex = 0;
            this.buttonNewWall.Tag = "PANEL_WALLS_NEW_WALL";
            this.buttonNewWall.Text = "New Wall";
            this.buttonNewWall.UseVisualStyleBackColor = true;
            this.buttonNewWall.Click += new System.EventHandler(this.OnNewWallClicked);
            // 
            // buttonFinishWall
            // 
            this.buttonFinishWall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinishWall.Location = new System.Drawing.Point(3, 59);
            this.buttonFinishWall.Name = "buttonFinishWall";
            this.buttonFinishWall.Size = new System.Drawing.Size(269, 50);
            this.buttonFinishWall.TabIndex = 1;
            this.buttonFinishWall.Tag = "PANEL_WALLS_FINISH_WALL";
            this.buttonFinishWall.Text = "Finish Wall";
            this.buttonFinishWall.UseVisualStyleBackColor = true;
            this.buttonFinishWall.Click += new System.EventHandler(this.OnFinishWallClicked);
            // 
            // buttonNewRail
            // 
            this.buttonNewRail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewRail.Location = new System.Drawing.Point(3, 115);
            this.buttonNewRail.Name = "buttonNewRail";
            this.buttonNewRail.Size = new System.Drawing.Size(269, 50);
            this.buttonNewRail.TabIndex = 2;
            this.buttonNewRail.Tag = "PANEL_WALLS_NEW_RAIL";
            this.buttonNewRail.Text = "New Wall Rail";
            this.buttonNewRail.UseVisualStyleBackColor = true;
            this.buttonNewRail.Click += new System.EventHandler(this.OnNewRailClicked);
            // 
            // buttonFinishRail
            // 
            this.buttonFinishRail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinishRail.Location = new System.Drawing.Point(3, 171);
            this.buttonFinishRail.Name = "buttonFinishRail";
            this.buttonFinishRail.Size = new System.Drawing.Size(269, 50);
            this.buttonFinishRail.TabIndex = 3;
            this.buttonFinishRail.Tag = "PANEL_WALLS_FINISH_RAIL";
            this.buttonFinishRail.Text = "Finish Wall Rail";
            this.buttonFinishRail.UseVisualStyleBackColor = true;
            this.buttonFinishRail.Click += new System.EventHandler(this.OnFinishRailClicked);
            // 
            // WallsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFinishRail);
            this.Controls.Add(this.buttonNewRail);
            this.Controls.Add(this.buttonFinishWall);
            this.Controls.Add(this.buttonNewWall);
            this.Name = "WallsPanel";
            this.Size = new System.Drawing.Size(275, 500);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonNewWall;
        private System.Windows.Forms.Button buttonFinishWall;
        private System.Windows.Forms.Button buttonNewRail;
        private System.Windows.Forms.Button buttonFinishRail;
        /// <summary>
        /// The last point built into the current wall. It is null between walls, which tells
        /// AddWallPoint that the next point needs no line.
        /// </summary>
        private WallPointShape m_pLastWallPoint;
    }
}
