/*
 * A Windows Forms control that drives an editor view frame by frame. Once Init has run, a 33 ms
 * timer invalidates the panel, and each Paint first clears the background if a resize flagged it.
 * Then, unless the panel is paused, Paint raises the static OnTick event, updates and renders the
 * ShapeManager shapes, and renders the interaction context. The gizmo and the interaction context
 * sit in static fields, so every panel shares them. Assigning a context moves its mouse and key
 * handlers from its previous panel to this one. Init must run once the panel is on its form, and
 * DeInit undoes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EditorBase 
{
  public partial class EnginePanel : System.Windows.Forms.UserControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

	public static bool			m_bRenderGrid			= true;

    public EnginePanel()
    {
      // Until Init sets this flag, Paint returns right after clearing the background, so a new
      // panel shows only the dark fill.
      m_bIsInitialized = false;

      m_sWidth  = 0;
      m_sHeight = 0;

      // Starts true so the first paint clears the panel; EnginePanel_Resize sets it again.
      m_bBackgroundNeedsRepaint = true;

      try
      {
        IsPaused = false;

        InitializeComponent();

        // With AllPaintingInWmPaint the control ignores background-erase messages, so the panel is
        // cleared only where EnginePanel_Paint calls Clear.
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        // Once Init has run, a timer on the panel's own thread invalidates it about 30 times a
        // second, which keeps the panel repainting while the application is idle. (Mono raises
        // Application.Idle on every UI thread and again after each paint, which starves its
        // message queue.)
        m_pFrameTimer = new Timer();
        m_pFrameTimer.Interval = 33;
        m_pFrameTimer.Tick += new EventHandler(EnginePanel_Idle);
      }
      catch 
      {
        // This calls the base Dispose directly and skips DisposeEngine, whose
        // m_pFrameTimer.Dispose would hit a null timer if the failure came before the timer was
        // created.
        base.Dispose(true);
        throw;

      }
    }

	public static  float MaxPickingDistance 
	{
		get { return sm_fMaxPickingDistance; }
		set { sm_fMaxPickingDistance = value; }
	}

	


	/// <summary>
	/// This is an instance property over a static field, so setting it on any panel replaces the
	/// gizmo for every panel and reparents it to this one; null clears it without touching a
	/// parent.
	/// </summary>
	public Gizmo StaticGizmo 
    {
      get { return sm_pGizmo; }
      set 
	  { 
		  sm_pGizmo = value; 
		
		  if (sm_pGizmo != null)
		  {
			  sm_pGizmo.Parent = this;
		  }
	  }
    }

    public InteractionContext StaticInteractionContext 
    {
      get { return m_pInteractionContext; }
      set 
      {
        if (m_pInteractionContext != null)
        {
          // The handler fields hold the same delegate instances that were added earlier, so -=
          // removes them; a context without a parent is unhooked from this panel.
          EnginePanel pOldParent = m_pInteractionContext.Parent ?? this;
          pOldParent.MouseMove    -= m_pInteractionContext.m_ehMouseMove;
          pOldParent.MouseWheel   -= m_pInteractionContext.m_ehMouseWheel;
          pOldParent.MouseClick   -= m_pInteractionContext.m_ehMouseClick;
          pOldParent.MouseUp      -= m_pInteractionContext.m_ehMouseUp;
          pOldParent.MouseDown    -= m_pInteractionContext.m_ehMouseDown;
          pOldParent.KeyUp        -= m_pInteractionContext.m_ehKeyUp;
						
          m_pInteractionContext.Parent = null;
        }
			
				// The old context is always unhooked first, so assigning the same context twice
				// leaves one subscription per event, not two.
				m_pInteractionContext = value;
				
        if (m_pInteractionContext != null)
        {
          m_pInteractionContext.Parent = this;

          MouseMove    += m_pInteractionContext.m_ehMouseMove;
          MouseWheel   += m_pInteractionContext.m_ehMouseWheel;
          MouseClick   += m_pInteractionContext.m_ehMouseClick;
          MouseUp      += m_pInteractionContext.m_ehMouseUp;
          MouseDown    += m_pInteractionContext.m_ehMouseDown;
          KeyUp        += m_pInteractionContext.m_ehKeyUp;
        }
      }
    }

    /// <summary>
    /// These are the cached client size in pixels, not the control's outer size; both are 0 before
    /// Init and are refreshed on each resize.
    /// </summary>
    public short Width
    {
      get { return m_sWidth; }
    }
    public short Height
    {
      get { return m_sHeight; }
    } 

    public bool IsInitialized 
    {
      get { return m_bIsInitialized; }
    }

    public bool IsPaused 
    {
      get { return m_bPause; }
      set { m_bPause = value; }
    }

    public EditorActionStack UndoStack
    {
      get { return m_pUndoStack; }
    }

    #region Engine stuff ...

	static public float	sm_fMaxPickingDistance = 100000.0f;

    static public Gizmo             sm_pGizmo                = null;
    /// <summary>
    /// Static despite its prefix, so the context is shared by every panel.
    /// </summary>
    static public InteractionContext  m_pInteractionContext    = null;

    #endregion

    /// <summary>
    /// Clearing the static references here removes the gizmo and context for every panel, not just
    /// this one.
    /// </summary>
    private void DisposeEngine()
    {
      sm_pGizmo                = null;
      m_pInteractionContext    = null;
      m_pFrameTimer.Dispose();

      if (components != null) 
      {
        components.Dispose();
      }
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // EnginePanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = Color.Transparent;
      this.Name = "EnginePanel";
      this.Size = new System.Drawing.Size(613, 501);
      this.Paint += new PaintEventHandler(EnginePanel_Paint);
      this.Resize += new EventHandler(EnginePanel_Resize);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Invalidate only queues a repaint, and the frame itself happens in EnginePanel_Paint.
    /// </summary>
    private void EnginePanel_Idle(object sender, EventArgs e)
    {
      Invalidate();
    }

    /// <summary>
    /// Gives the context a chance to reset each time the parent form is activated again.
    /// </summary>
    private void OnParentFormActivated(object sender, EventArgs e)
    {
      if (m_pInteractionContext != null)
        m_pInteractionContext.Reset();
    }

    /// <summary>
    /// This is a static public field, so each initialized, unpaused panel raises it once per frame,
    /// and two live panels raise it twice per timer period.
    /// </summary>
    public static EventHandler OnTick;

    private bool m_bIsInitialized;

    private bool m_bPause;

    private short m_sWidth;
    private short m_sHeight;

    private bool m_bBackgroundNeedsRepaint;

    private EditorActionStack m_pUndoStack;

    private Timer m_pFrameTimer;

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        try 
        {
          DisposeEngine();
        }
        finally 
        {
          // The finally block makes sure the base control is released even if DisposeEngine
          // throws.
          base.Dispose( disposing );
        }
      }
	  else
	  {
		  base.Dispose( disposing );
	  }
    }
  }

  public partial class EnginePanel
  {
    /// <summary>
    /// Called once the panel sits in its form: creates the undo stack, takes the size, hooks the
    /// form's activation and starts the frames. Nothing is rendered, so there is no engine to start.
    /// </summary>
    public void Init()
    {
      m_pUndoStack = new EditorActionStack();
      m_sWidth = (short)ClientSize.Width;
      m_sHeight = (short)ClientSize.Height;

      Form pForm = FindForm();
      // FindForm returns null when the panel is not yet on a form, and then activation resets are
      // never hooked.
      if (pForm != null)
        pForm.Activated += new EventHandler(OnParentFormActivated);

      m_bIsInitialized = true;
      // The timer starts last, so the first tick already finds the panel marked initialized.
      m_pFrameTimer.Start();
    }

    public void DeInit()
    {
      m_bIsInitialized = false;
      m_pFrameTimer.Stop();

      Form pForm = FindForm();
      if (pForm != null)
        pForm.Activated -= new EventHandler(OnParentFormActivated);

      // This expects a prior Init; otherwise m_pUndoStack is null.
      m_pUndoStack.Dispose();
      m_pUndoStack = null;
    }

    /// <summary>
    /// One frame: raises OnTick, updates and renders the shapes and the interaction context,
    /// unless paused. The panel itself only clears its background when it needs it.
    /// </summary>
    private void EnginePanel_Paint(object sender, PaintEventArgs e)
    {
      if (m_bBackgroundNeedsRepaint)
      {
        e.Graphics.Clear(SystemColors.ControlDark);
        // The flag is cleared, so later frames draw over the previous frame's pixels until the
        // next resize.
        m_bBackgroundNeedsRepaint = false;
      }

      if (!m_bIsInitialized || m_bPause)
        return;

      // Copying to a local keeps the call valid if a handler unsubscribes between the check and
      // the call.
      EventHandler pTick = OnTick;
      if (pTick != null)
        pTick(this, EventArgs.Empty);

      // Update runs before Render so the drawn frame reflects this tick; the context renders last.
      ShapeManager.Instance().Update();
      ShapeManager.Instance().Render();

      if (m_pInteractionContext != null)
        m_pInteractionContext.Render();
    }

    private void EnginePanel_Resize(object sender, EventArgs e)
    {
      m_sWidth = (short)ClientSize.Width;
      m_sHeight = (short)ClientSize.Height;
      // Nothing is drawn here; the cleared background appears on the next timer-driven paint.
      m_bBackgroundNeedsRepaint = true;
    }
  }
}
