/*
 * A base class for editor input handling on an EnginePanel. The constructor wraps the virtual
 * handlers in delegate fields once, so the panel can add and later remove the very same instances.
 * It tracks the current and previous mouse position, a drag flag that MouseDown sets and MouseUp
 * clears, and a flag for whether the mouse moved since the press. Subclasses override the
 * handlers, Render and Reset.
 */
using System.Windows.Forms;

namespace EditorBase 
{
  public abstract class InteractionContext
  {
    public InteractionContext()
    {
      m_sMouseX = 0;
      m_sMouseY = 0;
      m_sOldMouseX = 0;
      m_sOldMouseY = 0;

      m_bMouseHasMoved = false;
      m_bDraggingInProgress = false;

      // These delegates bind to the virtual methods, so they dispatch to a subclass's overrides.
      m_ehMouseMove = new MouseEventHandler(MouseMove);
      m_ehMouseWheel = new MouseEventHandler(MouseWheel);
      m_ehMouseClick = new MouseEventHandler(MouseClick);
      m_ehMouseUp = new MouseEventHandler(MouseUp);
      m_ehMouseDown = new MouseEventHandler(MouseDown);
      m_ehKeyUp = new KeyEventHandler(KeyUp);
    }

    public virtual void Render()
    {
    }

    public virtual void MouseMove(object @object,MouseEventArgs args)
    {
		// Parent must be set, which the panel's StaticInteractionContext setter does before
		// hooking this handler.
		if (m_pParent.IsInitialized==true)
		{
			// The position is tracked only while dragging or with no button held; for example, a
			// press at (10,20) then a move to (15,20) gives old (10,20), new (15,20) and sets
			// moved.
			if ((m_bDraggingInProgress == true) || (args.Button == MouseButtons.None))
			{
				m_sOldMouseX = m_sMouseX;
				m_sOldMouseY = m_sMouseY;
				m_sMouseX = (short)args.X;
				m_sMouseY = (short)args.Y;
	        
				if (m_sMouseX != m_sOldMouseX || m_sMouseY != m_sOldMouseY) 
					m_bMouseHasMoved = true;
			}
		}
    }
    public virtual void MouseWheel(object @object,MouseEventArgs args)
    {

    }
    public virtual void MouseClick(object @object,MouseEventArgs args)
    {
    }
    public virtual void MouseUp(object @object,MouseEventArgs args)
    {
      // Only the drag ends here; the last position and the moved flag stay readable.
      m_bDraggingInProgress = false;
    }
    public virtual void MouseDown(object @object,MouseEventArgs args)
    {
      m_sMouseX = (short)args.X;
      m_sMouseY = (short)args.Y;

      m_bDraggingInProgress = true;
      // Resetting moved on each press lets a subclass tell a click from a drag at release.
      m_bMouseHasMoved = false;
    }
    
	public virtual void KeyUp(object @object,KeyEventArgs args)
    {}

	public virtual void Reset()
	{}

    public virtual EnginePanel Parent
    {
      get { return m_pParent; }
      set { m_pParent = value; }
    }

    public bool DraggingInProgress
    {
      get { return m_bDraggingInProgress; }
      set { m_bDraggingInProgress = value; }
    }

    public short MousePosX 
    {
      get { return m_sMouseX; }
    }
    public short MousePosY 
    {
      get { return m_sMouseY; }
    }

    public MouseEventHandler m_ehMouseMove; 
    public MouseEventHandler m_ehMouseWheel; 
    public MouseEventHandler m_ehMouseClick; 
    public MouseEventHandler m_ehMouseUp; 
    public MouseEventHandler m_ehMouseDown; 
    public KeyEventHandler m_ehKeyUp;

    protected EnginePanel m_pParent;

    protected short m_sMouseX;
    protected short m_sMouseY;
    protected short m_sOldMouseX;
    protected short m_sOldMouseY;

    protected bool m_bMouseHasMoved;

    protected bool m_bDraggingInProgress;
  }
}
