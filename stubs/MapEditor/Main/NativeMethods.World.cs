// Stand-in for the engine's world lighting, weather and render switches (the native engine is absent):
// nothing is rendered, so the world only keeps the time of day, weather and wireframe state the main
// window sets on it.
namespace MapEditor
{
    static unsafe partial class NativeMethods
    {
        private static int s_iTimeOfDay;
        private static bool s_bBlendTimeOfDay;
        private static int s_iWeatherCondition;
        private static bool s_bWireframe;

        public static void SetTimeOfDay(int iTimeOfDay, bool bBlend)
        {
            s_iTimeOfDay = iTimeOfDay;
            s_bBlendTimeOfDay = bBlend;
        }

        public static void SetWeatherCondition(int iWeatherCondition)
        {
            s_iWeatherCondition = iWeatherCondition;
        }

        public static void SetWireframeMode(bool bWireframe)
        {
            s_bWireframe = bWireframe;
        }
    }
}
