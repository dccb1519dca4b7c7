/*
 * Acts on a callback only when the sender at offset 4 of the data equals the address 140 bytes
 * into the object pglo_ITerrainModel returns. It then passes the decoration model at offset 8 of
 * the data to the current scene's terrain, and does nothing if there is no scene or no terrain.
 */
using System;

namespace StrongholdEngine
{
    using std;
    using msclr;
    
    internal unsafe partial class Module1
    {
        internal static unsafe void TerrainShapeCallbackHandlerFunction(
            MapEditor.TerrainShapeCallbackHandler* _this,
             IVisCallbackDataObject_cl* pData)
        {
            uint uSender = (uint)*(int*)((nint)pData + 4);
            if ((nint)uSender == pglo_ITerrainModel() + 140)
            {
                MapEditor.Scene baseScene = MapEditor.MainForm.Instance().BaseScene;
                if (baseScene != null && baseScene.GetTerrain() != null)
                {
                    baseScene.GetTerrain().SetNativeModelProperties(
                        null,
                        (IVTerrainDecorationModel*)*(int*)((nint)pData + 8));
                }
            }
        }
    }
}
