// Stand-in for a DockPanelSuite theme (the package ships none and its theme packages are absent): plain
// factories built on the package's public base classes. They lay the panes out and draw tabs, captions,
// auto-hide tabs, the drag outline and the dock indicators as flat boxes with text.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MapEditor
{
    public class PlainDockTheme : ThemeBase
    {
        public PlainDockTheme()
        {
            Factory pFactory = new Factory();
            Extender.DockPaneStripFactory = pFactory;
            Extender.DockPaneCaptionFactory = pFactory;
            Extender.AutoHideStripFactory = pFactory;
            Extender.AutoHideWindowFactory = pFactory;
            Extender.DockWindowFactory = pFactory;
            Extender.WindowSplitterControlFactory = pFactory;
            Extender.DockPaneSplitterControlFactory = pFactory;
            Extender.DockOutlineFactory = pFactory;
            Extender.DockIndicatorFactory = pFactory;
            Extender.PaneIndicatorFactory = pFactory;
            Extender.PanelIndicatorFactory = pFactory;
        }

        /// <summary>
        /// The edge part of a rectangle a window docked to that side would take: 1/iDivisor of it,
        /// or all of it for Fill.
        /// </summary>
        private static Rectangle GetDockedPart(Rectangle rect, DockStyle eDock, int iDivisor)
        {
            switch (eDock)
            {
                case DockStyle.Left:
                    return new Rectangle(rect.X, rect.Y, rect.Width / iDivisor, rect.Height);
                case DockStyle.Right:
                    return new Rectangle(rect.Right - rect.Width / iDivisor, rect.Y, rect.Width / iDivisor, rect.Height);
                case DockStyle.Top:
                    return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / iDivisor);
                case DockStyle.Bottom:
                    return new Rectangle(rect.X, rect.Bottom - rect.Height / iDivisor, rect.Width, rect.Height / iDivisor);
                default:
                    return rect;
            }
        }

        private static void DrawTab(Graphics pGraphics, Rectangle rect, IDockContent pContent, bool bActive, Font pFont, bool bVertical)
        {
            pGraphics.FillRectangle(bActive ? SystemBrushes.Window : SystemBrushes.Control, rect);
            pGraphics.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            if (bVertical)
            {
                // Written along the tab, turned a quarter clockwise.
                GraphicsState pState = pGraphics.Save();
                pGraphics.TranslateTransform(rect.Right, rect.Top);
                pGraphics.RotateTransform(90);
                using (StringFormat pFormat = new StringFormat())
                {
                    pFormat.Alignment = StringAlignment.Center;
                    pFormat.LineAlignment = StringAlignment.Center;
                    pGraphics.DrawString(pContent.DockHandler.TabText, pFont, SystemBrushes.ControlText, new RectangleF(0, 0, rect.Height, rect.Width), pFormat);
                }
                pGraphics.Restore(pState);
            }
            else
            {
                TextRenderer.DrawText(pGraphics, pContent.DockHandler.TabText, pFont, rect, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// One object serves every extension point. Windows, splitters and the indicator form are
        /// the package's own; the rest are the plain classes below.
        /// </summary>
        private class Factory : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pPane)
            {
                return new PaneStrip(pPane);
            }

            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pPane)
            {
                return new Caption(pPane);
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel pPanel)
            {
                return new AutoHideStrip(pPanel);
            }

            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel pPanel)
            {
                return new AutoHideWindow(pPanel);
            }

            public DockWindow CreateDockWindow(DockPanel pPanel, DockState eDockState)
            {
                return new Window(pPanel, eDockState);
            }

            public SplitterBase CreateSplitterControl(ISplitterHost pHost)
            {
                return new SplitterBase();
            }

            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pPane)
            {
                return new DockPane.SplitterControlBase(pPane);
            }

            public DockOutlineBase CreateDockOutline()
            {
                return new Outline();
            }

            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler pDragHandler)
            {
                return new DockPanel.DockDragHandler.DockIndicator(pDragHandler);
            }

            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase pTheme)
            {
                return new Indicator(DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom);
            }

            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle eDockStyle, ThemeBase pTheme)
            {
                return new Indicator(eDockStyle);
            }
        }

        /// <summary>
        /// The package's dock window, whose constructor it keeps for subclasses.
        /// </summary>
        private class Window : DockWindow
        {
            public Window(DockPanel pPanel, DockState eDockState) : base(pPanel, eDockState)
            {
            }
        }

        /// <summary>
        /// The window an auto-hidden pane slides out in: the package's control, which leaves the
        /// layout to the theme. The active pane takes the displaying part, the splitter the edge
        /// towards the panel's middle, and the other panes wait out of sight.
        /// </summary>
        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel pPanel) : base(pPanel)
            {
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                Rectangle rectDisplaying = DisplayingRectangle;
                switch (DockState)
                {
                    case DockState.DockLeftAutoHide:
                        m_splitter.Bounds = new Rectangle(rectDisplaying.Right, 0, ClientSize.Width - rectDisplaying.Width, ClientSize.Height);
                        break;
                    case DockState.DockRightAutoHide:
                        m_splitter.Bounds = new Rectangle(0, 0, rectDisplaying.X, ClientSize.Height);
                        break;
                    case DockState.DockTopAutoHide:
                        m_splitter.Bounds = new Rectangle(0, rectDisplaying.Bottom, ClientSize.Width, ClientSize.Height - rectDisplaying.Height);
                        break;
                    default:
                        m_splitter.Bounds = new Rectangle(0, 0, ClientSize.Width, rectDisplaying.Y);
                        break;
                }
                foreach (Control pControl in Controls)
                {
                    DockPane pPane = pControl as DockPane;
                    if (pPane != null)
                    {
                        pPane.Bounds = pPane == ActivePane ? rectDisplaying : new Rectangle(-rectDisplaying.Width, rectDisplaying.Y, rectDisplaying.Width, rectDisplaying.Height);
                    }
                }
                base.OnLayout(e);
            }
        }

        /// <summary>
        /// The tabs of a pane, side by side in equal widths, so all of them always fit.
        /// </summary>
        private class PaneStrip : DockPaneStripBase
        {
            public PaneStrip(DockPane pPane) : base(pPane)
            {
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 8;
            }

            protected override void EnsureTabVisible(IDockContent pContent)
            {
                // Every tab is always in view; only the newly active one needs drawing as such.
                Invalidate();
            }

            protected override int HitTest(Point pt)
            {
                for (int i = 0; i < Tabs.Count; ++i)
                {
                    if (GetTabBounds(Tabs[i]).Contains(pt))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int iIndex)
            {
                GraphicsPath pPath = new GraphicsPath();
                pPath.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[iIndex])));
                return pPath;
            }

            protected override Rectangle GetTabBounds(Tab pTab)
            {
                int iWidth = ClientSize.Width / Math.Max(Tabs.Count, 1);
                return new Rectangle(Tabs.IndexOf(pTab) * iWidth, 0, iWidth, ClientSize.Height);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (Tab pTab in Tabs)
                {
                    DrawTab(e.Graphics, GetTabBounds(pTab), pTab.Content, pTab.Content == DockPane.ActiveContent, Font, false);
                }
            }
        }

        /// <summary>
        /// The title bar of a tool window pane, highlighted while the pane is active.
        /// </summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pPane) : base(pPane)
            {
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 6;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool bActive = DockPane.IsActivated;
                e.Graphics.FillRectangle(bActive ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle,
                    bActive ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// The tabs of auto-hidden panes along the panel's edges, one after another in each edge's
        /// strip; those on the left and right edges read downwards.
        /// </summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] sm_arrStates = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

            public AutoHideStrip(DockPanel pPanel) : base(pPanel)
            {
            }

            /// <summary>
            /// The strip spans the whole panel and relies on its Region to show only at the edges.
            /// Mono does not cut a control to its Region, so the strip stays behind every window
            /// docked on the panel and shows only in the edges they leave free.
            /// </summary>
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged(e);
                if (Parent != null)
                {
                    Parent.ControlAdded += delegate { SendToBack(); };
                    SendToBack();
                }
            }

            protected override int MeasureHeight()
            {
                return Font.Height + 8;
            }

            protected override Rectangle GetTabBounds(Tab pTab)
            {
                DockState eState = pTab.Content.DockHandler.DockState;
                Rectangle rectStrip = GetTabStripRectangle(eState);
                bool bVertical = IsVertical(eState);
                int iOffset = 0;
                foreach (Pane pPane in GetPanes(eState))
                {
                    foreach (Tab pOther in pPane.AutoHideTabs)
                    {
                        int iLength = TextRenderer.MeasureText(pOther.Content.DockHandler.TabText, Font).Width + 8;
                        if (pOther.Content == pTab.Content)
                        {
                            return bVertical ? new Rectangle(rectStrip.X, rectStrip.Y + iOffset, rectStrip.Width, iLength)
                                             : new Rectangle(rectStrip.X + iOffset, rectStrip.Y, iLength, rectStrip.Height);
                        }
                        iOffset += iLength;
                    }
                }
                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override IDockContent HitTest(Point pt)
            {
                foreach (DockState eState in sm_arrStates)
                {
                    foreach (Pane pPane in GetPanes(eState))
                    {
                        foreach (Tab pTab in pPane.AutoHideTabs)
                        {
                            if (GetTabBounds(pTab).Contains(pt))
                            {
                                return pTab.Content;
                            }
                        }
                    }
                }
                return null;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (DockState eState in sm_arrStates)
                {
                    foreach (Pane pPane in GetPanes(eState))
                    {
                        foreach (Tab pTab in pPane.AutoHideTabs)
                        {
                            DrawTab(e.Graphics, GetTabBounds(pTab), pTab.Content, false, Font, IsVertical(eState));
                        }
                    }
                }
            }

            private static bool IsVertical(DockState eState)
            {
                return eState == DockState.DockLeftAutoHide || eState == DockState.DockRightAutoHide;
            }
        }

        /// <summary>
        /// While a window is dragged: a half-transparent box over where it would go.
        /// </summary>
        private class Outline : DockOutlineBase
        {
            private readonly DragForm m_pForm = new DragForm();

            public Outline()
            {
                m_pForm.BackColor = SystemColors.ActiveCaption;
                m_pForm.Opacity = 0.5;
            }

            protected override void OnShow()
            {
                if (DockTo is DockPane)
                {
                    // Onto a pane: its half on the chosen side, or all of it to join its tabs.
                    DockPane pPane = (DockPane)DockTo;
                    m_pForm.Bounds = GetDockedPart(pPane.RectangleToScreen(pPane.DisplayingRectangle), Dock, 2);
                }
                else if (DockTo is DockPanel)
                {
                    DockPanel pPanel = (DockPanel)DockTo;
                    m_pForm.Bounds = GetDockedPart(pPanel.RectangleToScreen(pPanel.DockArea), Dock, 4);
                }
                else
                {
                    m_pForm.Bounds = FloatWindowBounds;
                }
                m_pForm.Show(false);
            }

            protected override void OnClose()
            {
                m_pForm.Close();
            }
        }

        /// <summary>
        /// Dock target buttons: one for a panel edge, or a cross of five (the four sides and the
        /// middle) over a pane. The button under the mouse is highlighted.
        /// </summary>
        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            private const int CELL_SIZE = 24;

            private readonly DockStyle[] m_arrStyles;
            private DockStyle m_eStatus = DockStyle.None;

            public Indicator(params DockStyle[] arrStyles)
            {
                m_arrStyles = arrStyles;
                Size = (arrStyles.Length == 1) ? new Size(CELL_SIZE, CELL_SIZE) : new Size(3 * CELL_SIZE, 3 * CELL_SIZE);
            }

            public DockStyle Status
            {
                get { return m_eStatus; }
                set
                {
                    m_eStatus = value;
                    Invalidate();
                }
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath pPath = new GraphicsPath();
                    foreach (DockStyle eStyle in m_arrStyles)
                    {
                        pPath.AddRectangle(GetButton(eStyle));
                    }
                    return pPath;
                }
            }

            /// <summary>
            /// The side under a screen point, or None.
            /// </summary>
            public DockStyle HitTest(Point pt)
            {
                Point ptClient = PointToClient(pt);
                foreach (DockStyle eStyle in m_arrStyles)
                {
                    if (GetButton(eStyle).Contains(ptClient))
                    {
                        return eStyle;
                    }
                }
                return DockStyle.None;
            }

            private Rectangle GetButton(DockStyle eStyle)
            {
                if (m_arrStyles.Length == 1)
                {
                    return new Rectangle(0, 0, CELL_SIZE, CELL_SIZE);
                }

                // In the cross, each side's button sits on that side of the middle one.
                Point ptCell = new Point(CELL_SIZE, CELL_SIZE);
                switch (eStyle)
                {
                    case DockStyle.Left: ptCell.X = 0; break;
                    case DockStyle.Right: ptCell.X = 2 * CELL_SIZE; break;
                    case DockStyle.Top: ptCell.Y = 0; break;
                    case DockStyle.Bottom: ptCell.Y = 2 * CELL_SIZE; break;
                }
                return new Rectangle(ptCell, new Size(CELL_SIZE, CELL_SIZE));
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (DockStyle eStyle in m_arrStyles)
                {
                    Rectangle rect = GetButton(eStyle);
                    e.Graphics.FillRectangle((eStyle == m_eStatus) ? SystemBrushes.Highlight : SystemBrushes.Control, rect);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    // The window's new place is drawn as a bar on that side of the button.
                    rect.Inflate(-4, -4);
                    e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, GetDockedPart(rect, eStyle, 3));
                }
            }
        }
    }
}
