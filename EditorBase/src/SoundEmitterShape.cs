using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using EditorManaged;


namespace EditorBase
{
  /// <summary>
  /// Sound Converter
  /// </summary>
  public class SoundConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return false;
    }
  }
  /// <summary>
  /// Sound emitter class
  /// </summary>
  [Serializable]
  public class SoundEmitterShape : Shape
  {
    unsafe public SoundEmitterShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      // Set the pointer to NULL
      m_pSelectionBoundingBox = null;
      m_pNativeInstance = null;

      try
      {
        // Get version info
        short iVersion    = info.GetInt16("SoundEmitterShape_Version");
        m_bIsActive       = info.GetBoolean("IsActive");
        // Read for every version, so these keys must be present even in version 0 data.
        m_strSoundEventName = info.GetString("FmodEventName");
        // Versions below 1 leave UseBoundingVolume false.
        if (iVersion >= 1)
          m_bUseBoundingVolume = info.GetBoolean("UseBoundingVolume");
        
        // Runs on load only; the constructor shown here is the only place that calls it.
        SetGizmoOptions();
      }
      catch
      {
        // reinit
        base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// A new emitter starts active; its sound is chosen through SoundEventName.
    /// </summary>
    public SoundEmitterShape()
    {
      m_bIsActive = true;
    }

    private void SetGizmoOptions()
    {
      m_iGizmoOptions = 207;
    }

    /// <summary>
    /// Serialized data to target stream
    /// </summary>
    unsafe public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // Pushes the current position into the native emitter before saving.
      if (m_pNativeInstance != null)
      {
        m_pNativeInstance->SetPosition(Position.NativeInstance);
      }

      // Base data comes after the native sync but before this class's keys.
      base.GetObjectData(info, ctxt);

      // Set version (only one version up to now)
      info.AddValue("SoundEmitterShape_Version", (short)1); 
      info.AddValue("IsActive", m_bIsActive);
      info.AddValue("FmodEventName", m_strSoundEventName);
      info.AddValue("UseBoundingVolume", m_bUseBoundingVolume);      
    }

    /// <summary>
    /// Called by the shape manager to update a shape
    /// </summary>
    public override void Update()
    {
    }
    
    /// <summary>
    /// Sets whether the sound emitter should be temporarily hidden in the editor or not.
    /// </summary>
    public virtual void SetTempHiddenInEditor([MarshalAs(UnmanagedType.U1)] bool bHidden)
    {
      m_bTemporaryHiddenInEditor = bHidden;
    }  

    /// <summary>
    /// Set the position
    /// </summary>
    unsafe public override Vector3f Position
    {
      set
      {
        base.Position = value;

        if (m_pNativeInstance != null)
        {
          // When the emitter uses an oriented box, the box takes the position and the emitter
          // updates from it.
          RalvoBex.OrientedBoundingBox* pOBoundBox = m_pNativeInstance->GetOrientedBoundingBox();  

          // Only set orientated bounding box if it's used.
          if (pOBoundBox != null)
          {
            pOBoundBox->SetPosition(value.NativeInstance);
            m_pNativeInstance->SetPosition();
          }
          else
          {
            m_pNativeInstance->SetPosition(value.NativeInstance);
          }
        }
      }
    }

    unsafe public override Vector3f Scale
    {
      set
      {
        base.Scale = value;
        // Scale only affects an emitter that has an oriented box; the scale is used as the box
        // extents.
        if (m_pNativeInstance != null && m_pNativeInstance->GetOrientedBoundingBox() != null)
        {
          m_pNativeInstance->GetOrientedBoundingBox()->SetExtents(value.NativeInstance);;
        }
      }
    }
    //
    // Get Natives
    //

    /// <summary>
    /// Defines whether the sound emitter starts silent or not.
    /// </summary>
    [Category("SoundEmitter"),
      DisplayName("Sound Active"),
      Description("Set Sound Emitter sound to be initially enabled or disabled.")]
    public bool Active
    {
      // Read-only in the grid; the value is set only when the shape is deserialized.
      get { return m_bIsActive; }
    }
    
    /// <summary>
    /// Defines whether the sound emitter emits from a rectangle or not.
    /// </summary>
    [Category("SoundEmitter"),
      DisplayName("Emit from region"),
      Description("Set Sound Emitter to emit from a rectangular region instead of a point.")]
    public bool UseBoundingVolume
    {
      get { return m_bUseBoundingVolume; }
    }
    
    /// <summary>
    /// The sound event the sound emitter should play.
    /// </summary>
    [Category("SoundEmitter"),
      DisplayName("Sound Event Name"),
      Description("Set the FMod sound event used by this emitter."),
      TypeConverter(typeof(SoundConverter))]
    public string SoundEventName
    {
      get { return m_strSoundEventName; }
      set { m_strSoundEventName = value; }
    }

    /// <summary>
    /// The native sound event.
    /// </summary>
    unsafe public StrongholdBase.MapSoundEmitter* NativeInstance
    {
      get { return m_pNativeInstance; }
    }  

    /// <summary>
    /// Get type of shape
    /// </summary>
    override public string TypeName
    {
      get { return "SoundEmitter"; }
    }

    /// <summary>
    /// Returns true if the shape should be displayed in the shape list tree
    /// </summary>
    [Browsable(false)]
    override public bool DisplayInTreeView
    {
      get { return true; }
    }

    /// <summary>
    /// Returns the category to display in the list tree
    /// </summary>
    [Browsable(false)]
    override public string TreeViewCategory
    {
      get { return "Sounds"; }
    }


    // Members
    unsafe private VisBoundingBox_cl* m_pSelectionBoundingBox;
    unsafe private StrongholdBase.MapSoundEmitter* m_pNativeInstance;

    private bool m_bIsActive;
    private string m_strSoundEventName;
    private bool m_bUseBoundingVolume;
    public bool m_bTemporaryHiddenInEditor;
  }
}
