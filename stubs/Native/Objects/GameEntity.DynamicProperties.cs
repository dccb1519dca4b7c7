// Stand-in for the game library's per-entity dynamic properties (StrongholdBase::GameEntity; the native
// libraries are absent): the values the editor's entity extension properties last gave an entity, by name.
using System;
using System.Collections.Generic;

namespace StrongholdBase
{
    public unsafe partial struct GameEntity
    {
        private static readonly Dictionary<IntPtr, Dictionary<string, object>> s_mapDynamicProperties = new Dictionary<IntPtr, Dictionary<string, object>>();

        /// <summary>Drops every dynamic property the entity holds.</summary>
        public void ClearDynamicProperties()
        {
            fixed (GameEntity* pThis = &this)
                s_mapDynamicProperties.Remove((IntPtr)pThis);
        }

        public void SetDynamicProperty(string strName, object value)
        {
            fixed (GameEntity* pThis = &this)
            {
                Dictionary<string, object> mapProperties;
                if (!s_mapDynamicProperties.TryGetValue((IntPtr)pThis, out mapProperties))
                    s_mapDynamicProperties[(IntPtr)pThis] = mapProperties = new Dictionary<string, object>();
                mapProperties[strName] = value;
            }
        }
    }
}
