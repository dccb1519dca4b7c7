namespace MapEditor;

using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Editor.Helper;
using EditorBase;
using RalvoBex;

public class NavigationContext : EditorBase.InteractionContext, IDisposable
{
    enum DragMode_e
    {
        Camera,
        Gizmo,
        XYPlacement,
    }

    enum MouseState_e
    {
        None = 0,
        RightButtonPressed = 2,
        LeftButtonPressed = 1,
    }

    float m_fTerrainDragHeight;

    bool m_bIsCameraMovementAllowed;

    bool m_bRemovingPlacedShapeAllowed;

    DragMode_e m_eDragMode = DragMode_e.Camera;

    MouseState_e m_eMouseState = MouseState_e.None;

    readonly Vector3f m_vTerrainDragFocusPoint = new();

    // The selection's transforms from before a gizmo or terrain drag, one action per shape.
    ArrayList m_arrTransformActions;

    // A shape counts as under the mouse within this many pixels of its position.
    const float PICKING_RADIUS = 10.0f;

    public bool RemovingPlacedShapeAllowed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => this.m_bRemovingPlacedShapeAllowed;
        [param: MarshalAs(UnmanagedType.U1)]
        set => this.m_bRemovingPlacedShapeAllowed = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsLeftMouseButtonPressed() => this.m_eMouseState == MouseState_e.LeftButtonPressed;

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRightMouseButtonPressed() => this.m_eMouseState == MouseState_e.RightButtonPressed;

    protected void UpdateGizmoState(int iMouseX, int iMouseY)
    {
        Gizmo pStaticGizmo = this.m_pParent.StaticGizmo;

        // The axis is refreshed first so that Active and the cursor match the current hover
        // position.
        pStaticGizmo.UpdateMovementAxis(iMouseX, iMouseY, false);

        if (pStaticGizmo.Active)
        {
            this.Parent.Cursor = Cursors.Hand;
        }
        else
        {
            this.m_pParent.Cursor = Cursors.Default;
        }
    }

    public override void MouseDown(object pObject, MouseEventArgs pMouseEventArgs)
    {
        var mainForm = MainForm.Instance();

        if (!mainForm.IsSceneLoaded())
        {
            return;
        }

        base.MouseDown(pObject, pMouseEventArgs);

        // Only the first button of a press is tracked. Another press while a state is set leaves
        // the current drag untouched until Reset clears the state.
        if (this.m_eMouseState != MouseState_e.None)
        {
            return;
        }

        if (pMouseEventArgs.Button == MouseButtons.Left)
        {
            this.m_eMouseState = MouseState_e.LeftButtonPressed;
        }
        else if (pMouseEventArgs.Button == MouseButtons.Right)
        {
            this.m_eMouseState = MouseState_e.RightButtonPressed;
        }

        var bPainted = (Control.ModifierKeys & Keys.Control) == Keys.Control;

        var bPaintTerrain = Keyboard.IsKeyDown(Keys.Z);

        // Ctrl with a terrain present turns painting on for either button, before any drag mode is
        // checked.
        if (mainForm.BaseScene.GetTerrain() != null && bPainted)
        {
            mainForm.BaseScene.IsPainting = true;
        }

        switch (this.m_eMouseState)
        {
            case MouseState_e.LeftButtonPressed:
            {
                // A gizmo drag or placement already running is not replaced by a new left press.
                if (this.m_eDragMode != DragMode_e.Camera)
                {
                    break;
                }

                var pGizmo = this.m_pParent.StaticGizmo;

                // Holding Z takes precedence over the handle, so placement starts even when the
                // cursor is over the gizmo.
                if (bPaintTerrain)
                {
                    this.m_eDragMode = DragMode_e.XYPlacement;
                    this.StartDraggingOverTerrain(pMouseEventArgs.X, pMouseEventArgs.Y);
                }
                else if (pGizmo.Active)
                {
                    pGizmo.StartDragging();
                    this.m_eDragMode = DragMode_e.Gizmo;
                    this.StartTransformingSelection();
                }
                else
                {
                    this.StartDraggingCamera(pMouseEventArgs.X, pMouseEventArgs.Y);
                }

                break;
            }
            case MouseState_e.RightButtonPressed:
            {
                var pGizmo = this.m_pParent.StaticGizmo;

                // Right button orbits only while no other drag runs and the cursor is off the
                // handle.
                if (this.m_eDragMode != DragMode_e.Camera || pGizmo.Active)
                {
                    break;
                }

                this.StartRotatingCamera(pMouseEventArgs.X, pMouseEventArgs.Y);
                break;
            }
        }
    }

    public override unsafe void MouseMove(object pObject, MouseEventArgs pMouseEventArgs)
    {
        var mainForm = MainForm.Instance();

        if (!mainForm.IsSceneLoaded())
        {
            return;
        }

        base.MouseMove(pObject, pMouseEventArgs);

        // A brush stroke follows the tracked mouse position on the scene's tick.
        if (mainForm.BaseScene.IsPainting)
        {
            return;
        }

        switch (this.m_eMouseState)
        {
            case MouseState_e.None:
            {
                // With no button held, the shape being placed follows the mouse over the ground;
                // without one, the hover shows which gizmo handle a press would take.
                Shape pPlacingShape = mainForm.GetPlacingShape();
                if (pPlacingShape != null)
                {
                    VisVector_cl vGround;
                    this.GetGroundPosition(pMouseEventArgs.X, pMouseEventArgs.Y, &vGround);
                    pPlacingShape.Position = new Vector3f(vGround.x, vGround.y, vGround.z);
                    mainForm.BaseScene.ShapeAdded(pPlacingShape);
                }
                else
                {
                    this.UpdateGizmoState(pMouseEventArgs.X, pMouseEventArgs.Y);
                }
                break;
            }
            case MouseState_e.LeftButtonPressed:
            {
                if (this.m_eDragMode == DragMode_e.Gizmo)
                {
                    this.m_pParent.StaticGizmo.UpdateMovementAxis(pMouseEventArgs.X, pMouseEventArgs.Y, true);
                }
                else if (this.m_eDragMode == DragMode_e.XYPlacement)
                {
                    this.DragOverTerrain(pMouseEventArgs.X, pMouseEventArgs.Y);
                }
                else if (this.m_bIsCameraMovementAllowed)
                {
                    this.DragCamera(this.m_sOldMouseX, this.m_sOldMouseY, this.m_sMouseX, this.m_sMouseY);
                }
                break;
            }
            case MouseState_e.RightButtonPressed:
            {
                if (this.m_bIsCameraMovementAllowed)
                {
                    this.RotateCamera(this.m_sMouseX - this.m_sOldMouseX, this.m_sMouseY - this.m_sOldMouseY);
                }
                break;
            }
        }
    }

    /// <summary>
    /// The release of the button that started a press ends what it started: a brush stroke, a
    /// gizmo or terrain drag (one undo step per changed shape), or a camera move.
    /// </summary>
    public override void MouseUp(object pObject, MouseEventArgs pMouseEventArgs)
    {
        base.MouseUp(pObject, pMouseEventArgs);

        if ((pMouseEventArgs.Button == MouseButtons.Left) != this.IsLeftMouseButtonPressed()
            || (pMouseEventArgs.Button == MouseButtons.Right) != this.IsRightMouseButtonPressed())
        {
            return;
        }

        if (this.m_eDragMode == DragMode_e.Gizmo)
        {
            this.m_pParent.StaticGizmo.StopDragging();
        }

        if (this.m_arrTransformActions != null)
        {
            foreach (TransformShapeAction pAction in this.m_arrTransformActions)
            {
                if (pAction.StoreResult())
                {
                    this.m_pParent.UndoStack.Do(pAction);
                }
            }
            this.m_arrTransformActions = null;
        }

        this.m_bIsCameraMovementAllowed = false;
        this.Reset();
    }

    public override void MouseWheel(object pObject, MouseEventArgs pMouseEventArgs)
    {
        if (MainForm.Instance().IsSceneLoaded())
        {
            // One notch of the wheel is a delta of 120.
            this.ZoomCamera(pMouseEventArgs.Delta / 120.0f);
        }
    }

    /// <summary>
    /// A left click that did not drag puts the shape being placed down where it is, or else selects
    /// the shape under the mouse (none when nothing is there). A Ctrl click paints instead.
    /// </summary>
    public override void MouseClick(object pObject, MouseEventArgs pMouseEventArgs)
    {
        var mainForm = MainForm.Instance();

        if (!mainForm.IsSceneLoaded() || pMouseEventArgs.Button != MouseButtons.Left || this.m_bMouseHasMoved
            || (Control.ModifierKeys & Keys.Control) == Keys.Control)
        {
            return;
        }

        if (mainForm.GetPlacingShape() != null)
        {
            mainForm.PlaceDownPlacingShape();
        }
        else
        {
            mainForm.SetSelectedShape(this.PickShape(pMouseEventArgs.X, pMouseEventArgs.Y), true);
        }
    }

    /// <summary>
    /// The ground point under the mouse as the scene's camera sees it; returns the world units one
    /// pixel spans.
    /// </summary>
    protected unsafe float GetGroundPosition(int iMouseX, int iMouseY, VisVector_cl* pResult)
    {
        var camController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();
        return camController.GetGroundPosition(iMouseX, iMouseY, this.m_pParent.Width, this.m_pParent.Height, pResult);
    }

    /// <summary>
    /// The selectable, visible shape under the mouse: the ground point lies in its selection box, or
    /// near its position for a shape without one. Of several, the one whose position is nearest;
    /// a shape farther from the camera than the panel's MaxPickingDistance is not picked.
    /// </summary>
    protected unsafe Shape PickShape(int iMouseX, int iMouseY)
    {
        VisVector_cl vGround;
        float fUnitsPerPixel = this.GetGroundPosition(iMouseX, iMouseY, &vGround);
        var camController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();
        float fCameraHeight = camController.Target->z + camController.Distance;

        Shape pPicked = null;
        float fPickedDistance = float.MaxValue;
        IEnumerator itShapes = ShapeManager.Instance().Shapes;
        while (itShapes.MoveNext())
        {
            Shape pShape = (Shape)itShapes.Current;
            if (!pShape.CanSelect || !pShape.Visible || fCameraHeight - pShape.Position.Z > EnginePanel.MaxPickingDistance)
            {
                continue;
            }

            float fDX = pShape.Position.X - vGround.x;
            float fDY = pShape.Position.Y - vGround.y;
            float fDistance = (float)Math.Sqrt(fDX * fDX + fDY * fDY);
            VisBoundingBox_cl* pBox = pShape.SelectionBoundingBox;
            bool bInBox = pBox != null && vGround.x >= pBox->m_vMin.x && vGround.x <= pBox->m_vMax.x
                && vGround.y >= pBox->m_vMin.y && vGround.y <= pBox->m_vMax.y;
            if ((bInBox || fDistance <= PICKING_RADIUS * fUnitsPerPixel) && fDistance < fPickedDistance)
            {
                pPicked = pShape;
                fPickedDistance = fDistance;
            }
        }

        return pPicked;
    }

    /// <summary>
    /// Records the selection's transforms, so that the end of the drag can push what changed.
    /// </summary>
    protected void StartTransformingSelection()
    {
        this.m_arrTransformActions = new ArrayList();

        foreach (Shape pShape in this.m_pParent.StaticGizmo.GetSelectionArray())
        {
            this.m_arrTransformActions.Add(new TransformShapeAction(pShape));
        }
    }

    /// <summary>
    /// Z held: the selection moves with the ground point under the mouse (the focus point), at the
    /// height above the ground that the first selected shape has at the press.
    /// </summary>
    protected unsafe void StartDraggingOverTerrain(int iMouseX, int iMouseY)
    {
        this.StartTransformingSelection();
        this.GetGroundPosition(iMouseX, iMouseY, this.m_vTerrainDragFocusPoint.NativeInstance);

        var pGizmo = this.m_pParent.StaticGizmo;
        this.m_fTerrainDragHeight = 0.0f;
        if (pGizmo.GetSelectionCount() > 0)
        {
            Vector3f vPosition = pGizmo.GetSelectionByIndex(0).Position;
            this.m_fTerrainDragHeight = vPosition.Z - SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), vPosition.NativeInstance, 0);
        }
    }

    protected unsafe void DragOverTerrain(int iMouseX, int iMouseY)
    {
        VisVector_cl vGround;
        this.GetGroundPosition(iMouseX, iMouseY, &vGround);
        float fDX = vGround.x - this.m_vTerrainDragFocusPoint.X;
        float fDY = vGround.y - this.m_vTerrainDragFocusPoint.Y;
        this.m_vTerrainDragFocusPoint.X = vGround.x;
        this.m_vTerrainDragFocusPoint.Y = vGround.y;

        foreach (Shape pShape in this.m_pParent.StaticGizmo.GetSelectionArray())
        {
            VisVector_cl vPosition;
            vPosition.x = pShape.Position.X + fDX;
            vPosition.y = pShape.Position.Y + fDY;
            vPosition.z = pShape.Position.Z;
            vPosition.w = 1.0f;
            vPosition.z = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), &vPosition, 0) + this.m_fTerrainDragHeight;
            pShape.Position = new Vector3f(vPosition.x, vPosition.y, vPosition.z);
        }
    }

    /// <summary>
    /// Pans: the ground point that was under the mouse's old position comes under its new one.
    /// </summary>
    protected unsafe void DragCamera(int iFromX, int iFromY, int iToX, int iToY)
    {
        var camController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();

        if (camController.IsNull)
        {
            return;
        }

        VisVector_cl vFrom, vTo;
        this.GetGroundPosition(iFromX, iFromY, &vFrom);
        this.GetGroundPosition(iToX, iToY, &vTo);
        camController.Target->x += vFrom.x - vTo.x;
        camController.Target->y += vFrom.y - vTo.y;
    }

    /// <summary>
    /// A left press off the gizmo pans the camera; the drag measures its moves from the press point
    /// that MouseDown has stored.
    /// </summary>
    protected void StartDraggingCamera(int iMouseX, int iMouseY)
    {
        this.m_bIsCameraMovementAllowed = true;
    }

    /// <summary>
    /// Orbiting uses the same drag start; the right button held (IsRightMouseButtonPressed) is what
    /// makes the moves rotate instead of pan.
    /// </summary>
    protected void StartRotatingCamera(int iMouseX, int iMouseY)
    {
        this.StartDraggingCamera(iMouseX, iMouseY);
    }

    protected void RotateCamera(float fMouseDeltaX, float fMouseDeltaY)
    {
        var camController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();

        // Without a camera controller, the input is dropped.
        if (camController.IsNull)
        {
            return;
        }

        // Horizontal motion is halved and vertical motion inverted. A delta of (10, 10) gives
        // RotateCamera(5) and RotateTarget(-10).
        camController.RotateCamera(fMouseDeltaX * 0.5f);
        camController.RotateTarget(-fMouseDeltaY);
    }

    protected void ZoomCamera(float fScroll)
    {
        var camController = Marshal.ReadIntPtr(MainForm.Instance().BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();

        if (camController.IsNull || fScroll == 0.0f)
        {
            return;
        }

        camController.SetDoZooming(false);
        // A scroll of 1 becomes ZoomCamera(-5), so the wheel direction is inverted.
        camController.ZoomCamera(fScroll * -5.0f);
    }

    public override void KeyUp(object pObject, KeyEventArgs pKeyEventArgs)
    {
        if (!MainForm.Instance().IsSceneLoaded())
        {
            return;
        }

        if (pKeyEventArgs.KeyCode == Keys.Delete)
        {
            this.DeleteSelection();
        }

        if (pKeyEventArgs.KeyCode == Keys.Z && pKeyEventArgs.Control)
        {
            this.m_pParent.UndoStack.Undo();
        }
        else if (pKeyEventArgs.KeyCode == Keys.Y && pKeyEventArgs.Control)
        {
            this.m_pParent.UndoStack.Redo();
        }
    }

    protected void DeleteSelection()
    {
        var selectionArray = this.m_pParent.StaticGizmo.GetSelectionArray();

        for (var i = 0; i < selectionArray.Length; ++i)
        {
            var pShape = selectionArray[i] as Shape;

            // Shapes that disallow manual deletion are skipped. Each removed shape is pushed as
            // its own undo action.
            if (pShape.CanManuallyDelete)
            {
                this.m_pParent.UndoStack.Do(new DeleteShapeAction(pShape));
            }
        }
    }

    public override void Reset()
    {
        // Returning to Camera and None lets the next MouseDown start a fresh drag.
        this.m_eDragMode = DragMode_e.Camera;
        this.m_eMouseState = MouseState_e.None;

        var s = MainForm.Instance().BaseScene;

        // The scene may be null when nothing is loaded.
        if (s != null)
        {
            s.IsPainting = false;
        }
    }

    public void UpdateState()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            this.m_vTerrainDragFocusPoint.Dispose();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
