/*
 * Drives the 3D view's mouse and key handlers on a fresh map, then checks the camera, selection,
 * placement, terrain painting and undo stack they leave behind. Each test gets a new main window
 * and map from the constructor and ends that session in Dispose. Drag feeds the handlers the event
 * sequence the panel raises, so the context sees the cursor before the press. Camera reads the
 * scene's camera controller from native memory, so yaw and distance can be checked directly.
 * Navigation must leave the undo stack empty, while each edit must push exactly one named action.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EditorBase;
using Editor.Helper;
using MapEditor;
using Xunit;

namespace Tests.MainFormTests
{
    /// <summary>
    /// The mouse in the 3D view on a new map, through NavigationContext's handlers as the engine panel
    /// raises them (a click: down, click, up). The main window is a singleton, so the tests run in the
    /// EditorBase tests' collection.
    /// </summary>
    [Collection("EditorBase")]
    public class NavigationContextTests : IDisposable
    {
        private readonly MainForm m_pForm;
        /// <summary>
        /// The handlers under test; every call passes the engine panel as sender, as the panel's
        /// own events would.
        /// </summary>
        private readonly NavigationContext m_pContext;
        private readonly EnginePanel m_pPanel;

        /// <summary>Starts the main window and makes a new map through File → New, answering its dialog with OK.</summary>
        public NavigationContextTests()
        {
            m_pForm = EditorSession.Start();
            EditorSession.NewMap(m_pForm);
            m_pContext = m_pForm.GetNavigationContext();
            m_pPanel = m_pForm.m_pEnginePanel;
        }

        public void Dispose()
        {
            // Ends the window's session after every test, because the next test's constructor
            // starts it again.
            EditorSession.End(m_pForm);
        }

        private ScrollingCamController Camera
        {
            // Reads a pointer stored at a fixed offset in the base scene's native object and wraps
            // it as the scroll camera controller. It is read again on each access, so it gives
            // whatever controller the scene holds at that moment.
            get { return Marshal.ReadIntPtr(m_pForm.BaseScene.NativePointer + 380).AsNative<ScrollingCamController>(); }
        }

        private static MouseEventArgs Mouse(MouseButtons eButton, int iX, int iY, int iDelta = 0)
        {
            // The click count is always 1, and the delta is zero unless one is given; the wheel
            // test passes 120, one standard notch.
            return new MouseEventArgs(eButton, 1, iX, iY, iDelta);
        }

        private void Drag(MouseButtons eButton, int iFromX, int iFromY, int iToX, int iToY)
        {
            // A button-less move first puts the cursor at the start point, so the press is taken
            // from there. Then come the held move, the click and the release at the end point,
            // with the click before the release.
            m_pContext.MouseMove(m_pPanel, Mouse(MouseButtons.None, iFromX, iFromY));
            m_pContext.MouseDown(m_pPanel, Mouse(eButton, iFromX, iFromY));
            m_pContext.MouseMove(m_pPanel, Mouse(eButton, iToX, iToY));
            m_pContext.MouseClick(m_pPanel, Mouse(eButton, iToX, iToY));
            m_pContext.MouseUp(m_pPanel, Mouse(eButton, iToX, iToY));
        }

        [Fact]
        public void LeftDragPansRightDragOrbitsAndTheWheelZooms()
        {
            // This ground point lies under the start pixel; a pan that holds the grabbed point
            // must leave it under the end pixel, to one decimal place, after the drag.
            VisVector_cl vGrabbed = EditorSession.Ground(m_pForm, 100, 100);
            Drag(MouseButtons.Left, 100, 100, 160, 130);
            Assert.Equal(vGrabbed.x, EditorSession.Ground(m_pForm, 160, 130).x, 1);
            Assert.Equal(vGrabbed.y, EditorSession.Ground(m_pForm, 160, 130).y, 1);

            // A drag of 20 pixels to the right with no vertical move must leave the yaw at 10, to
            // three places, which ties the orbit rate to the drag distance.
            Drag(MouseButtons.Right, 100, 100, 120, 100);
            Assert.Equal(10f, Camera.Yaw, 3);

            float fDistance = Camera.Distance;
            // One notch must bring the camera 5% closer; for example, a distance of 200 becomes
            // 190.
            m_pContext.MouseWheel(m_pPanel, Mouse(MouseButtons.None, 100, 100, 120));
            Assert.Equal(fDistance * 0.95f, Camera.Distance, 1);
            // Pan, orbit and zoom together must not have pushed any undo action.
            Assert.Equal(0, m_pPanel.UndoStack.Stack.Count);
        }

        [Fact]
        public void GizmoDragMovesTheSelectionAndOneUndoRestoresIt()
        {
            // The panel's centre; the shape is put on the ground under it, so a left press there
            // starts on the selection instead of panning.
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            Shape pShape = ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 0, 1 }, false);
            pShape.Position = new Vector3f(EditorSession.Ground(m_pForm, iX, iY).x, EditorSession.Ground(m_pForm, iX, iY).y, 0f);
            m_pForm.SetSelectedShape(pShape, true);
            // The history dialog is built over the panel's undo stack before the drag, so its list
            // must pick up the action as it is pushed.
            HistoryDialog pHistory = new HistoryDialog(m_pPanel.UndoStack);
            ListView pList = (ListView)pHistory.Controls[0];

            // A 20 pixel left drag from the selection must move the shape to the ground under the
            // end pixel, push one "Transform shape" action and mark the scene changed.
            Drag(MouseButtons.Left, iX, iY, iX + 20, iY);
            Assert.Equal(EditorSession.Ground(m_pForm, iX + 20, iY).x, pShape.Position.X, 1);
            Assert.Equal("Transform shape", ((EditorAction)Assert.Single(m_pPanel.UndoStack.Stack)).Description);
            Assert.Equal("Transform shape", pList.Items[0].Text);
            Assert.True(m_pForm.SceneDirty);

            // Ctrl+Z is handled on key release; the shape returns to its start, and the history
            // row, now undone, turns red.
            m_pContext.KeyUp(m_pPanel, new KeyEventArgs(Keys.Z | Keys.Control));
            Assert.Equal(EditorSession.Ground(m_pForm, iX, iY).x, pShape.Position.X, 1);
            Assert.Equal(System.Drawing.Color.Red, pList.Items[0].ForeColor);
            pHistory.Dispose();
        }

        [Fact]
        public void ClickPlacesThePlacingShapeUndoablyAndAnotherClickPicks()
        {
            MapMarkerShape pMarker = (MapMarkerShape)ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 1, 2 }, false);
            m_pForm.SetPlacingShape(pMarker);

            // A drag, even straight down, pans and places nothing.
            Drag(MouseButtons.Left, 200, 100, 200, 150);
            Assert.Same(pMarker, m_pForm.GetPlacingShape());
            VisVector_cl vGround = EditorSession.Ground(m_pForm, 200, 150);
            // A click, not a drag, drops the marker on the ground under the pixel, ends placing
            // and pushes one "Add shape" action.
            EditorSession.Click(m_pForm, 200, 150);
            Assert.Null(m_pForm.GetPlacingShape());
            Assert.Equal(vGround.x, pMarker.Position.X, 1);
            Assert.Equal(vGround.y, pMarker.Position.Y, 1);
            Assert.Equal("Add shape", ((EditorAction)Assert.Single(m_pPanel.UndoStack.Stack)).Description);

            // A click on empty ground clears the selection, and a click 3 pixels right and 2 up
            // from the marker's spot still picks it.
            EditorSession.Click(m_pForm, 400, 300);
            Assert.Equal(0, m_pForm.GetGizmo().GetSelectionCount());
            EditorSession.Click(m_pForm, 203, 152);
            Assert.Same(pMarker, m_pForm.GetFirstSelectedShape());

            // Undo takes the marker out of the scene's shapes, and redo puts the same instance
            // back.
            m_pPanel.UndoStack.Undo();
            Assert.DoesNotContain(pMarker, EditorSession.Shapes<Shape>());
            m_pPanel.UndoStack.Redo();
            Assert.Contains(pMarker, EditorSession.Shapes<Shape>());

            // Deleting the shape being placed ends placing; closing the map empties the stack.
            Shape pNext = ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 1, 3 }, false);
            m_pForm.SetPlacingShape(pNext);
            m_pContext.KeyUp(m_pPanel, new KeyEventArgs(Keys.Delete));
            Assert.Null(m_pForm.GetPlacingShape());
            m_pForm.CloseScene();
            // The two counts are added, so one assertion checks that both the done and the undone
            // stacks are empty.
            Assert.Equal(0, m_pPanel.UndoStack.Stack.Count + m_pPanel.UndoStack.UndoneStack.Count);
        }

        [Fact]
        public void AValueChangedInThePropertiesPaneMarksTheMapChanged()
        {
            // The properties panel and its grid are reached through private fields by name.
            PropertyGrid pGrid = EditorSession.Field<PropertyGrid>(EditorSession.Field<ShapePropertiesPanel>(m_pForm, "m_pShapePropertiesPanel"), "propertyGridMain");
            // What the grid raises once the user has entered a new value.
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(pGrid, new object[] { new PropertyValueChangedEventArgs(null, 0f) });
            // Once the map is marked changed, the title gains a trailing " *".
            Assert.True(m_pForm.SceneDirty);
            Assert.EndsWith(" *", m_pForm.Text);
        }

        [Fact]
        public unsafe void CtrlStrokeRaisesTheGroundUntilReleaseAsOneUndoStep()
        {
            Scene pScene = m_pForm.BaseScene;
            // The native terrain pointer; heights are read straight from it before and after the
            // stroke.
            VEditableTerrain* pTerrain = pScene.GetTerrain().NativeTerrain;
            VisVector_cl vGround = EditorSession.Ground(m_pForm, 300, 200);
            float fHeight = VEditableTerrain.GetHeightAt(pTerrain, vGround.x, vGround.y);

            // The press comes first, and painting is switched on only after it, matching a press
            // with Ctrl held.
            m_pContext.MouseDown(m_pPanel, Mouse(MouseButtons.Left, 300, 200));
            // What a press with Ctrl held sets.
            pScene.IsPainting = true;
            // Three moves on the same pixel, each followed by a 20 ms pause and a scene update,
            // give the brush time to raise the ground between updates.
            for (int i = 0; i < 3; i++)
            {
                m_pContext.MouseMove(m_pPanel, Mouse(MouseButtons.Left, 300, 200));
                System.Threading.Thread.Sleep(20);
                pScene.Update(null, EventArgs.Empty);
            }
            // The release alone must end painting.
            m_pContext.MouseUp(m_pPanel, Mouse(MouseButtons.Left, 300, 200));
            Assert.False(pScene.IsPainting);
            // One more update after the release applies what the stroke left, and the height it
            // gives is taken as the raised one.
            pScene.Update(null, EventArgs.Empty);
            float fRaised = VEditableTerrain.GetHeightAt(pTerrain, vGround.x, vGround.y);
            Assert.True(fRaised > fHeight);

            // A further update must not raise the ground again, which shows the stroke stopped at
            // the release.
            pScene.Update(null, EventArgs.Empty);
            Assert.Equal(fRaised, VEditableTerrain.GetHeightAt(pTerrain, vGround.x, vGround.y));
            // The whole stroke is a single "Modify terrain" action, and undoing it restores the
            // exact starting height.
            Assert.Equal("Modify terrain", ((EditorAction)Assert.Single(m_pPanel.UndoStack.Stack)).Description);
            m_pPanel.UndoStack.Undo();
            Assert.Equal(fHeight, VEditableTerrain.GetHeightAt(pTerrain, vGround.x, vGround.y));
        }
    }
}
