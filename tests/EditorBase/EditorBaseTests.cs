/*
 * Exercises the EditorBase shape layer through ShapeManager's singleton. Shapes are created, saved
 * to one XML file in the temp folder and loaded back, and each test compares the loaded copies
 * with what was saved. The gizmo is driven through pixel coordinates on a panel, so expected moves
 * are derived from UNITS_PER_PIXEL. CloseDialogs wraps every call that may open a form. Each
 * removal mode is checked against the shape list before and after one painted frame.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EditorBase;
using Editor.Helper;
using Xunit;

namespace Tests.EditorBase
{
    /// <summary>
    /// The jobs EditorBase offers the editor: saving and loading shape graphs,
    /// the gizmo, every shape type, and the removal rules the frame tick applies. ShapeManager is a
    /// singleton, so the tests run in one collection.
    /// </summary>
    [Collection("EditorBase")]
    public class EditorBaseTests
    {
        // The view of a 613 x 501 panel seen from 3000 units above the origin: the origin is at
        // pixel (306.5, 250.5) and a pixel spans 6000 / 501 units.
        private const float UNITS_PER_PIXEL = 6000f / 501f;

        /// <summary>
        /// Sets up the camera controller, then a panel with a gizmo in move mode; both gizmo-driven
        /// tests start from this state.
        /// </summary>
        private static EnginePanel CreatePanelWithGizmo()
        {
            ScrollingCamController.Create();
            EnginePanel pPanel = new EnginePanel();
            pPanel.Init();
            pPanel.StaticGizmo = new Gizmo();
            pPanel.StaticGizmo.SetType(Gizmo.Type_e.GIZMO_MOVE);
            return pPanel;
        }

        /// <summary>Drags the selection by its X arrow from pixel (346, 250) by (+20, -20) pixels.</summary>
        private static void DragXArrow(Gizmo pGizmo)
        {
            // Hovering first, with dragging false, picks the axis under the cursor. (346, 250)
            // lies 39.5 pixels right of the origin pixel, and Active must be true before the drag
            // starts.
            pGizmo.UpdateMovementAxis(346, 250, false);
            Assert.True(pGizmo.Active);
            pGizmo.StartDragging();
            // The second update, with dragging true, moves the selection; of the (+20, -20) pixel
            // offset only the X part is expected to count, which the caller checks.
            pGizmo.UpdateMovementAxis(366, 230, true);
            pGizmo.StopDragging();
        }

        /// <summary>
        /// Closes every form that opens while it runs: ParticleShape.Init asks for a file, and a
        /// failed save or load shows its error in a message box.
        /// </summary>
        private static Timer CloseDialogs()
        {
            // A Windows Forms timer ticks on the UI thread, so it fires only while a message loop
            // runs, such as the modal loop of an open dialog; every 200 ms it closes whatever is
            // open.
            Timer pTimer = new Timer { Interval = 200 };
            pTimer.Tick += delegate
            {
                // ToArray copies the list first, because closing a form removes it from
                // Application.OpenForms while the loop runs.
                foreach (Form pForm in Application.OpenForms.Cast<Form>().ToArray())
                    pForm.Close();
            };
            // The caller disposes the returned timer in a using block, which stops it once the
            // guarded calls return.
            pTimer.Start();
            return pTimer;
        }

        private static string Save(Shape pShape)
        {
            // Every save goes to the same temp file, so each call overwrites the last one and the
            // path is handed straight to Load.
            string strFile = Path.Combine(Path.GetTempPath(), "EditorBaseTests.shape");
            ShapeManager.Instance().Save(pShape, strFile, SerializationType_e.XML);
            return strFile;
        }

        [Fact]
        public void SavedShapeGraphLoadsWithItsChildren()
        {
            // Builds a two-shape graph in which only the child gets a non-default position and a
            // group, so those values can only come back through the child's own serialisation.
            Shape pRoot = ShapeManager.Instance().Create(typeof(PointShape), null, false);
            Shape pChild = ShapeManager.Instance().Create(typeof(WallConnectionPointShape), null, false);
            pRoot.AddChild(pChild);
            pChild.Position = new Vector3f(5f, 6f, 7f);
            pChild.Group = new ShapeGroup("walls");
            int iLoaded = 0;
            // Counts AfterShapeLoaded: the assertion below expects one event for the whole graph,
            // not one per shape.
            ShapeManager.Instance().AfterShapeLoaded += delegate { iLoaded++; };

            Shape pLoaded;
            using (CloseDialogs())
                pLoaded = ShapeManager.Instance().Load(Save(pRoot), SerializationType_e.XML);

            Assert.Equal(1, iLoaded);
            // Assert.Single fails unless exactly one child came back, and that child's parent link
            // must point at the new root, not the saved one.
            Shape pLoadedChild = (Shape)Assert.Single(pLoaded.Children);
            Assert.IsType<WallConnectionPointShape>(pLoadedChild);
            Assert.Same(pLoaded, pLoadedChild.Parent);
            Assert.Equal(6f, pLoadedChild.Position.Y);
            Assert.Equal("walls", pLoadedChild.Group.Name);
            // The loaded child must also appear among the shapes EditorSession lists.
            Assert.Contains(pLoadedChild, EditorSession.Shapes<object>());
        }

        [Fact]
        public void GizmoSelectsAndMovesAlongTheHoveredAxis()
        {
            EnginePanel pPanel = CreatePanelWithGizmo();
            Gizmo pGizmo = pPanel.StaticGizmo;
            Shape pFirst = ShapeManager.Instance().Create(typeof(PointShape), null, false);
            Shape pSecond = ShapeManager.Instance().Create(typeof(PointShape), null, false);
            ArrayList arrEvents = new ArrayList();
            pGizmo.ShapeSelected += delegate (Shape p) { arrEvents.Add("+"); };
            pGizmo.ShapeDeselected += delegate (Shape p) { arrEvents.Add("-"); };

            // The first add is exclusive; the first toggle adds the second shape and the second
            // toggle removes it, giving the events + + -.
            pGizmo.AddToSelection(pFirst, true);
            pGizmo.ToggleSelection(pSecond);
            Assert.Equal(new object[] { pFirst, pSecond }, pGizmo.GetSelectionArray());
            Assert.True(pSecond.Selected);
            pGizmo.ToggleSelection(pSecond);
            Assert.False(pSecond.Selected);
            Assert.Equal("++-", string.Concat(arrEvents.ToArray()));

            // Pixel (306, 50) sits about 200 pixels above the origin pixel, and hovering there
            // must leave the gizmo inactive.
            pGizmo.UpdateMovementAxis(306, 50, false);
            Assert.False(pGizmo.Active);
            DragXArrow(pGizmo);
            // Only the first shape is still selected, so only it moves: 20 pixels × 6000 / 501 ≈
            // 239.52 units along X, compared to three decimals, while the -20 pixel vertical part
            // leaves Y at 0.
            Assert.Equal(20f * UNITS_PER_PIXEL, pFirst.Position.X, 3);
            Assert.Equal(0f, pFirst.Position.Y);

            // Removing the selected shape through the manager must also drop it from the gizmo's
            // selection, leaving the selection empty.
            ShapeManager.Instance().Remove(pFirst);
            Assert.Equal(0, pGizmo.GetSelectionCount());
            // Selecting no shape exclusively (as the marker panel does) only clears.
            pGizmo.AddToSelection(pSecond, false);
            pGizmo.AddToSelection(null, true);
            // The second shape was added non-exclusively just before, so a count of 0 shows that
            // the exclusive null add cleared it.
            Assert.Equal(0, pGizmo.GetSelectionCount());
        }

        [Fact]
        public void EveryShapeTypeIsCreatedSavedAndLoaded()
        {
            // The path is made first so the PathNodeShape row can be created inside it; the path
            // itself is saved and checked after the loop.
            PathShape pPath = (PathShape)ShapeManager.Instance().Create(typeof(PathShape), null, false);
            // Each row holds a shape type followed by any extra creation arguments, such as the
            // two end points of the obstacle edge.
            object[][] arrArgs =
            {
                new object[] { typeof(CollisionPlaneShape) }, new object[] { typeof(DecorationPointShape) },
                new object[] { typeof(EditableGameEntityShape) }, new object[] { typeof(FootprintShape) },
                new object[] { typeof(GameEntityShape), "tower" }, new object[] { typeof(LightShape) },
                new object[] { typeof(NodeShape) }, new object[] { typeof(ObstacleEdgeShape), new Vector3f(), new Vector3f(10f, 0f, 0f) },
                new object[] { typeof(ObstacleShape) }, new object[] { typeof(ParticleShape) },
                new object[] { typeof(PathNodeShape), pPath }, new object[] { typeof(PathShape) },
                new object[] { typeof(PlaneShape) }, new object[] { typeof(PointShape) },
                new object[] { typeof(PortalShape) }, new object[] { typeof(SelectionBoundingBoxShape) },
                new object[] { typeof(SoundEmitterShape) }, new object[] { typeof(TerrainDetailShape) },
                new object[] { typeof(TunnelShape) }, new object[] { typeof(VolumetricConeShape) },
                new object[] { typeof(WallConnectionPointShape) },
            };
            using (CloseDialogs())
            {
                foreach (object[] arr in arrArgs)
                {
                    Type tShape = (Type)arr[0];
                    // Rows with only a type pass null as arguments; otherwise the trailing
                    // elements, such as the path for PathNodeShape, are passed on.
                    Shape pShape = ShapeManager.Instance().Create(tShape, arr.Length > 1 ? arr.Skip(1).ToArray() : null, false);
                    // EditableGameEntityShape has no argument row, so its definition name is set
                    // afterwards through the GameEntityShape base type.
                    if (pShape is EditableGameEntityShape)
                        ((GameEntityShape)pShape).DefinitionName = "tower";
                    pShape.Position = new Vector3f(100f, 200f, 0f);

                    // Load reads back the file Save just wrote; the dialog timer also covers
                    // creation, since ParticleShape asks for a file.
                    Shape pLoaded = ShapeManager.Instance().Load(Save(pShape), SerializationType_e.XML);

                    // Each copy must keep its exact runtime type and TypeName, and Y = 200 shows
                    // that the position was written and read.
                    Assert.IsType(tShape, pLoaded);
                    Assert.Equal(pShape.TypeName, pLoaded.TypeName);
                    Assert.Equal(200f, pLoaded.Position.Y);
                }
                // Loaded after the loop, once the PathNodeShape row has been created with it, the
                // path must hold three nodes.
                Assert.Equal(3, ((PathShape)ShapeManager.Instance().Load(Save(pPath), SerializationType_e.XML)).NodeCount);
            }
        }

        [Fact]
        public void RemovalMethodsDestroyNowOnTheNextFrameOrNot()
        {
            EnginePanel pPanel = CreatePanelWithGizmo();
            // A new PathShape already has a child node, used to show that Direct removal takes
            // children with it.
            Shape pNow = ShapeManager.Instance().Create(typeof(PathShape), null, false);
            Shape pNode = (Shape)pNow.Children[0];
            Shape pOnFrame = ShapeManager.Instance().Create(typeof(PointShape), null, false);
            Shape pKept = ShapeManager.Instance().Create(typeof(PointShape), null, false);
            int iTicks = 0;
            // OnTick is static, so the counter sees ticks from any panel while the form is shown.
            EnginePanel.OnTick += delegate { iTicks++; };

            // Destroying a shape removes its children too, which needs them destroyed as well.
            ShapeManager.Instance().Remove(pNow, ShapeRemovalMethod_e.Direct);
            Assert.DoesNotContain(pNode, EditorSession.Shapes<object>());
            // Standard removal takes the shape out of the list at once, yet the bounding-box check
            // below shows it is not destroyed.
            ShapeManager.Instance().Remove(pKept, ShapeRemovalMethod_e.ShapeRemoval_STANDARD);
            Assert.DoesNotContain(pKept, EditorSession.Shapes<object>());
            // RecycleIntoLimbo keeps the shape listed until the next frame tick.
            ShapeManager.Instance().Remove(pOnFrame, ShapeRemovalMethod_e.RecycleIntoLimbo);
            Assert.Contains(pOnFrame, EditorSession.Shapes<object>());

            // Showing the panel in a form and forcing a paint with Refresh must run exactly one
            // tick, during which the limbo shape leaves the list.
            Form pForm = new Form();
            pForm.Controls.Add(pPanel);
            pForm.Show();
            pPanel.Refresh();
            pForm.Close();
            Assert.Equal(1, iTicks);
            Assert.DoesNotContain(pOnFrame, EditorSession.Shapes<object>());
            // SelectionBoundingBox is read in an unsafe block, so it is a pointer: null for the
            // shape removed on the tick, still set for the one removed the standard way.
            unsafe
            {
                Assert.True(pOnFrame.SelectionBoundingBox == null);
                Assert.True(pKept.SelectionBoundingBox != null);
            }
        }
    }
}
