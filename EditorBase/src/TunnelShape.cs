using System;
using System.Xml;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using EditorManaged;

namespace EditorBase
{
  /// <summary>
  /// Tunnel shape
  /// </summary>
  [Serializable]
  public class TunnelShape : PathShape
  {
    /// <summary>
    /// Serialized data ctor
    /// </summary>
    public TunnelShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      try
      {
        // Get version info
        short iVersion = info.GetInt16("TunnelShape_Version");

        // Versions 1 to 4 stored the two ends as separate PointShapes; these are turned into path
        // nodes.
        if ((iVersion >= 1) && (iVersion <= 4))
        {
          PointShape point1 = (PointShape)info.GetValue("Point1", typeof(PointShape));
          PointShape point2 = (PointShape)info.GetValue("Point2", typeof(PointShape));
          AddNode(point1.Position);
          AddNode(point2.Position);
          
          // Destroy points
          ShapeManager.Instance().Remove(point1, ShapeRemovalMethod_e.DESTROY_ON_FRAME);
          // The old point shapes are removed from the manager once their positions have been
          // copied.
          ShapeManager.Instance().Remove(point2, ShapeRemovalMethod_e.DESTROY_ON_FRAME);
        }
        // Older data leaves the penalty at the default value of 0.
        if (iVersion >= 2)
        {
          int nPenalty = info.GetInt32("Penalty");
          m_nPenalty = nPenalty;
        }
        // Data before version 3 has no enabled flag and is treated as enabled.
        if (iVersion >= 3)
        {
          bool bEnabled = info.GetBoolean("Enabled");
          m_bEnabled    = bEnabled;
        }
        else
          m_bEnabled = true;

        // Data before version 4 is not restricted to the player.
        if (iVersion >= 4)
        {
          bool bRestrictedToPlayer = info.GetBoolean("RestrictedToPlayer");
          m_bRestrictedToPlayer = bRestrictedToPlayer;
        }
        else
          m_bRestrictedToPlayer = false;
      }

      catch
      {
        // Reinit
        base.Dispose(true);  
        throw;
      }
    }


    /// <summary>
    /// Default constructor
    /// </summary>
    public TunnelShape()
    {
      try
      {
        m_nPenalty = 0;
        m_bEnabled = true;
        m_bRestrictedToPlayer = false;
      }
      catch
      {
        // Reinit
        base.Dispose(true);  
        throw;
      }
    }

    /// <summary>
    /// Release these settings
    /// </summary>
    void CleanUp()
    {
    }

    /// <summary>
    /// Serialized data to target stream
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // Base Data
      base.GetObjectData(info, ctxt);

      // Set version
      info.AddValue("TunnelShape_Version", (short)5);
      // Versions 5 and later no longer write Point1 and Point2, so the endpoints come from the
      // base path data.
      info.AddValue("Penalty", m_nPenalty);
      info.AddValue("Enabled", m_bEnabled);
      info.AddValue("RestrictedToPlayer", m_bRestrictedToPlayer);
    }

    /// <summary>
    /// Export shape to xml
    /// </summary>
    public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
    { 
      XmlElement pNewParent = base.Export(pDocument, pParent);

      pNewParent.SetAttribute("penalty", m_nPenalty.ToString());    
      // bool.ToString gives "True" or "False", with the first letter in capitals.
      pNewParent.SetAttribute("enabled", m_bEnabled.ToString());
      pNewParent.SetAttribute("restricted_to_player", m_bRestrictedToPlayer.ToString());

      return pNewParent;
    }

    //
    // Adjust properties
    //

    /// <summary>
    /// Get type of shape
    /// </summary>
    override public string TypeName
    {
      get { return "Tunnel"; }
    }

    /// <summary>
    /// Gets or sets the current penalty of the tunnel.
    /// </summary>
    public int Penalty
    {
      get { return m_nPenalty; }
      set { m_nPenalty = value; }
    }

    /// <summary>
    /// Gets or sets the enabled state of the tunnel.
    /// </summary>
    public bool Enabled
    {
      get { return m_bEnabled; }
      set { m_bEnabled = value; }
    }

    /// <summary>
    /// Gets or sets whether this tunnel can only be used by the player.
    /// </summary>
    public bool RestrictedToPlayer
    {
      get { return m_bRestrictedToPlayer; }
      set { m_bRestrictedToPlayer = value; }
    }
    
    /// <summary>
    /// Cleans up the tunnel shape.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }

    // members
    private int m_nPenalty;
    private bool m_bEnabled;
    private bool m_bRestrictedToPlayer;
  }
}
