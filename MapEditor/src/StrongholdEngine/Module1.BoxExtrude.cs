/*
 * Grows a box by fDist on every side by lowering floats 0–2 as the minimum corner and raising
 * floats 4–6 as the maximum corner.
 */
namespace StrongholdEngine
{
    using std;
    using msclr;

    internal unsafe partial class Module1
    {
        internal static unsafe void VisBoundingBox_extrude(VisBoundingBox_cl* _this, float fDist)
        {
            float* pBox = (float*)_this;

            pBox[0] -= fDist;
            pBox[1] -= fDist;
            pBox[2] -= fDist;

            pBox[4] += fDist;
            pBox[5] += fDist;
            pBox[6] += fDist;
        }
    }
}
