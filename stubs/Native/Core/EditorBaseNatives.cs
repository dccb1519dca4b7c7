// Stand-in for the native functions EditorBase reaches through Module1, Natives, NativeMethods and
// VisionBase (the native engine is absent). They live in Native.dll under namespace EditorBase; every
// allocation goes to NativeHeap. The obfuscated names carry a comment saying what they do.
using System;
using System.Runtime.InteropServices;
using StrongholdBase;
using std;

namespace EditorBase
{
    public static unsafe partial class Module1
    {
        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        public static void delete(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        [DllImport("NativeShim")]
        public static extern short GetAsyncKeyState(int iVirtualKey);

        public static RalvoBex.OrientedBoundingBox* NativeOrientedBox_Construct(RalvoBex.OrientedBoundingBox* pBox)
        {
            pBox->Construct();
            return pBox;
        }

        public static void NativeOrientedBox_CopyFrom(RalvoBex.OrientedBoundingBox* pBox, RalvoBex.OrientedBoundingBox* pOther)
        {
            *pBox = *pOther;
        }

        /// <summary>Nothing is drawn (no renderer); the box keeps the colour it was asked to show in.</summary>
        public static void NativeOrientedBox_DebugRender(RalvoBex.OrientedBoundingBox* pBox, VColorRef* pColor)
        {
            pBox->m_DebugColor = *pColor;
        }

        public static void NativeOrientedBox_SetExtent(RalvoBex.OrientedBoundingBox* pBox, int iAxis, float fLength)
        {
            pBox->SetExtent(iAxis, fLength);
        }

        public static void NativeOrientedBox_SetExtents(RalvoBex.OrientedBoundingBox* pBox, VisVector_cl* pExtents)
        {
            pBox->SetExtents(pExtents);
        }

        public static void NativeOrientedBox_SetFromAABBox(RalvoBex.OrientedBoundingBox* pBox, VisBoundingBox_cl* pAABB, VisMatrix3x3_cl* pRotation)
        {
            pBox->SetFromAABBox(pAABB, pRotation);
        }

        public static void NativeOrientedBox_SetPosition(RalvoBex.OrientedBoundingBox* pBox, VisVector_cl* pPos)
        {
            pBox->SetPosition(pPos);
        }

        /// <summary>Drops the elements of an entity list before its storage is freed.</summary>
        public static void Container_OrphanAll(_Container_base0* pContainer)
        {
            VectorOfEntities* pVector = (VectorOfEntities*)pContainer;
            pVector->_Mylast = pVector->_Myfirst;
        }

        public static void VectorSwap(VectorOfEntities* pVector, VectorOfEntities* pOther)
        {
            VectorOfEntities tmp = *pVector;
            *pVector = *pOther;
            *pOther = tmp;
        }

        /// <summary>Constructs the box spanned by two corner points.</summary>
        public static VisBoundingBox_cl* VisBoundingBox_cl_VisBoundingBox_cl(VisBoundingBox_cl* pBox, VisVector_cl* pCorner1, VisVector_cl* pCorner2)
        {
            pBox->SetInvalid();
            pBox->Inflate(pCorner1->x, pCorner1->y, pCorner1->z);
            pBox->Inflate(pCorner2->x, pCorner2->y, pCorner2->z);
            return pBox;
        }

        /// <summary>Grows the box by the distance on every side.</summary>
        public static void VisBoundingBox_cl_ExpandBy(VisBoundingBox_cl* pBox, float fDistance)
        {
            pBox->ExpandBy(fDistance);
        }

        /// <summary>Orthonormalises the matrix.</summary>
        public static void VisMatrix3x3_cl_Normalize(VisMatrix3x3_cl* pMatrix)
        {
            pMatrix->Normalize();
        }

        /// <summary>Matrix *= matrix.</summary>
        public static void VisMatrix3x3_cl_Multiply(VisMatrix3x3_cl* pMatrix, VisMatrix3x3_cl* pOther)
        {
            pMatrix->Multiply(pOther);
        }

        /// <summary>Matrix *= scalar.</summary>
        public static void VisMatrix3x3_cl_Multiply(VisMatrix3x3_cl* pMatrix, float fScalar)
        {
            for (int i = 0; i < 9; i++)
                pMatrix->m[i] *= fScalar;
        }

        /// <summary>Matrix == matrix, as 1 or 0.</summary>
        public static int VisMatrix3x3_cl_Equals(VisMatrix3x3_cl* pMatrix, VisMatrix3x3_cl* pOther)
        {
            return pMatrix->EqualsMatrix(pOther);
        }

        /// <summary>ConvexHull2D destructor.</summary>
        public static void ConvexHull2D_Destruct(ConvexHull2D* pHull)
        {
            pHull->Destruct();
        }

        /// <summary>ConvexHull2D constructor: an empty hull.</summary>
        public static ConvexHull2D* ConvexHull2D_ConvexHull2D(ConvexHull2D* pHull)
        {
            pHull->m_pPoints = 0;
            pHull->m_iNumPoints = 0;
            pHull->m_iCapacity = 0;
            return pHull;
        }

        /// <summary>Gives the light its colour animation (pointer at +376) if it has none yet.</summary>
        public static void VisLightSource_cl_EnsureColorAnimation(VisLightSource_cl* pLight)
        {
            if (pLight->m_pColorAnim == 0)
            {
                VisLightSrc_AnimColor_cl* pAnim = (VisLightSrc_AnimColor_cl*)NativeHeap.Alloc(sizeof(VisLightSrc_AnimColor_cl));
                pAnim->m_iLight = (int)pLight;
                pLight->m_pColorAnim = (int)pAnim;
            }
        }

        /// <summary>Gives the light its intensity animation (pointer at +372) if it has none yet.</summary>
        public static void VisLightSource_cl_EnsureIntensityAnimation(VisLightSource_cl* pLight)
        {
            if (pLight->m_pIntensityAnim == 0)
            {
                VisLightSrc_AnimIntensity_cl* pAnim = (VisLightSrc_AnimIntensity_cl*)NativeHeap.Alloc(sizeof(VisLightSrc_AnimIntensity_cl));
                pAnim->m_iLight = (int)pLight;
                pLight->m_pIntensityAnim = (int)pAnim;
            }
        }

        /// <summary>Pulsating intensity animation (start, end, seconds per phase, duration or -1).</summary>
        public static void VisLightSrc_AnimIntensity_cl_Pulsate(VisLightSrc_AnimIntensity_cl* pAnim, int iStartIntensity, int iEndIntensity, float fLoopTime, float fDuration)
        {
            pAnim->Pulsate(iStartIntensity, iEndIntensity, fLoopTime, fDuration);
        }

        /// <summary>Flickering intensity animation (min, max, seconds per phase).</summary>
        public static void VisLightSrc_AnimIntensity_cl_Flicker(VisLightSrc_AnimIntensity_cl* pAnim, int iMinIntensity, int iMaxIntensity, float fLoopTime)
        {
            pAnim->Flicker(iMinIntensity, iMaxIntensity, fLoopTime);
        }

        /// <summary>Candle-like intensity animation (min, max, seconds per phase).</summary>
        public static void VisLightSrc_AnimIntensity_cl_Candle(VisLightSrc_AnimIntensity_cl* pAnim, int iMinIntensity, int iMaxIntensity, float fLoopTime)
        {
            pAnim->Candle(iMinIntensity, iMaxIntensity, fLoopTime);
        }

        /// <summary>The cone's bounding box.</summary>
        public static VisBoundingBox_cl* VolumetricCone_cl_GetBoundingBox(VolumetricCone_cl* pCone)
        {
            return pCone->GetBoundingBox();
        }

        /// <summary>Sets the distance where the cone starts; bUpdate rebuilds its box at once.</summary>
        public static void VolumetricCone_cl_SetStartDistance(VolumetricCone_cl* pCone, float fStartDistance, bool bUpdate)
        {
            pCone->m_fStartDist = fStartDistance;
            if (bUpdate)
                pCone->GetBoundingBox();
        }
    }

    public static unsafe partial class Natives
    {
        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        public static void VBox_Inflate(VisBoundingBox_cl* pBox, float fDistance)
        {
            pBox->ExpandBy(fDistance);
        }

        public static void VisBaseEntity_cl_SetScaling(VisBaseEntity_cl* pEntity, VisVector_cl* pScale)
        {
            pEntity->SetScaling(pScale);
        }

        public static void VisObject3D_cl_SetPosition(VisObject3D_cl* pObject, VisVector_cl* pPos)
        {
            pObject->SetPosition(pPos);
        }

        public static void VisVector_cl_SetMax(VisVector_cl* pVector, VisVector_cl* pOther)
        {
            pVector->SetMax(pOther);
        }

        public static void VisVector_cl_SetMin(VisVector_cl* pVector, VisVector_cl* pOther)
        {
            pVector->SetMin(pOther);
        }
    }

    public static unsafe partial class NativeMethods
    {
        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        public static void delete(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        /// <summary>Default-constructs a 4x4 matrix: the identity.</summary>
        public static VisMatrix4x4_cl* ConstructMatrix(VisMatrix4x4_cl* pMatrix)
        {
            pMatrix->SetIdentity();
            return pMatrix;
        }

        public static int MatrixEquals(VisMatrix4x4_cl* pMatrix, VisMatrix4x4_cl* pOther)
        {
            return pMatrix->EqualsMatrix(pOther);
        }

        public static void VisObject3D_cl_SetPosition(VisObject3D_cl* pObject, VisVector_cl* pPos)
        {
            pObject->SetPosition(pPos);
        }

        /// <summary>Constructs a path with room for iInitialNodeCapacity nodes, open unless bClosed.</summary>
        public static VisPath_cl* VisPath_cl_Construct(VisPath_cl* pPath, int iInitialNodeCapacity, int bClosed, int szKey)
        {
            pPath->Construct(iInitialNodeCapacity, bClosed != 0);
            return pPath;
        }

        public static void VisPath_cl_AddControlPoint(VisPath_cl* pPath, VisPathNode_cl* pNode)
        {
            pPath->AddPathNode(pNode);
        }

        /// <summary>Destroys the path and frees its block.</summary>
        public static void VisPath_cl_DeleteDtor(VisPath_cl* pPath)
        {
            pPath->Destruct();
            NativeHeap.Free(pPath);
        }

        /// <summary>The minimum corner of the box's hull; the maximum corner follows 16 bytes later.</summary>
        public static void* OrientedBoundingBox_GetMin(RalvoBex.OrientedBoundingBox* pBox)
        {
            return &pBox->GetEntityHull()->m_vMin;
        }
    }

    public static unsafe partial class VisionBase
    {
        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }
    }
}
