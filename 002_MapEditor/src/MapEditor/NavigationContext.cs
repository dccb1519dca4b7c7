namespace MapEditor;

using System;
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
            ((Control)this.Parent).Cursor = Cursors.Hand;
        }
        else
        {
            ((Control)this.m_pParent).Cursor = Cursors.Default;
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
                }
                else if (pGizmo.Active)
                {
                    pGizmo.StartDragging();
                    this.m_eDragMode = DragMode_e.Gizmo;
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
