// Stand-in for the game's logic-layer overlay (the native engine is absent): the editor names the
// logic layer the debug renderer draws over the terrain. Nothing is rendered, so the stand-in keeps
// the layer asked for.
namespace MapEditor
{
    static partial class NativeBridge
    {
        /// <summary>Layer drawn over the terrain: a LayerViewPanel button's TabIndex, -1 for none.</summary>
        public static int ShownLogicLayer { get; private set; } = -1;

        public static void ShowLogicLayer(int iLayer)
        {
            ShownLogicLayer = iLayer;
        }
    }
}
