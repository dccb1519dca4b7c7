/*
 * Declares a serializable shape type whose deserialization constructor, GetObjectData and
 * OnDeserialization have empty bodies, so these members read and write no data themselves.
 */
using System;
using EditorBase;
using System.Runtime.Serialization;

namespace MapEditor
{
   [Serializable, Obsolete]
   public class InstancedWallConnectionPointShape : Shape
   {
      public InstancedWallConnectionPointShape(SerializationInfo info, StreamingContext ctxt) {}
      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {}
      public override void OnDeserialization(object sender) {}
   }
}
