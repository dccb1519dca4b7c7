using System;

namespace MapEditor
{
	/// <summary>
	/// Paints the tiles of one excavation layer of the logic layer (pitch 8, river 16, moat 128) with the
	/// terrain's brush. The layer's manager turns the painted tiles into pitch, river or moat shapes; each
	/// stroke becomes one undoable ModifyLayerAction.
	/// </summary>
	public class TerrainTilePainter
	{
		private TerrainShape m_pTerrain;
		private uint m_uLayer;
		// the layer's tiles as they were before the running stroke (null between strokes)
		private unsafe std.DataVector* m_pvecStrokeStart;

		public TerrainTilePainter(TerrainShape pTerrain)
		{
			m_pTerrain = pTerrain;
			m_uLayer = 128u;
		}

		/// <summary>
		/// Gets or Sets the layer bit that is painted: 8 pitch, 16 river, 128 moat
		/// </summary>
		public uint Layer
		{
			get { return m_uLayer; }
			set { m_uLayer = value; }
		}

		/// <summary>
		/// Sets the layer bit on the tiles whose centre the brush covers, or clears it when bErase, and
		/// tells the layer's manager which tiles changed.
		/// </summary>
		public unsafe void Paint(float fX, float fY, float fRadius, bool bErase)
		{
			StrongholdBase.Layer* pLayer = VEditableTerrain.GetLogicLayer(m_pTerrain.NativeTerrain);
			if (m_pvecStrokeStart == null)
			{
				m_pvecStrokeStart = std.DataVector.CopyOf(pLayer);
			}

			float fTile = TerrainShape.TILE_SIZE;
			int iMinX = Math.Max(0, (int)((fX - fRadius) / fTile)), iMaxX = Math.Min(pLayer->m_iWidth - 1, (int)((fX + fRadius) / fTile));
			int iMinY = Math.Max(0, (int)((fY - fRadius) / fTile)), iMaxY = Math.Min(pLayer->m_iHeight - 1, (int)((fY + fRadius) / fTile));
			int iChangedMinX = int.MaxValue, iChangedMinY = int.MaxValue, iChangedMaxX = -1, iChangedMaxY = -1;
			for (int iY = iMinY; iY <= iMaxY; ++iY)
			{
				for (int iX = iMinX; iX <= iMaxX; ++iX)
				{
					float fWeight = TerrainBrush.GetWeight(m_pTerrain.ActiveBrush, ((iX + 0.5f) * fTile - fX) / fRadius, ((iY + 0.5f) * fTile - fY) / fRadius);
					if (fWeight > 0.0f && StrongholdBase.Layer.SetTileBits(pLayer, iX, iY, (byte)m_uLayer, !bErase))
					{
						iChangedMinX = Math.Min(iChangedMinX, iX);
						iChangedMinY = Math.Min(iChangedMinY, iY);
						iChangedMaxX = Math.Max(iChangedMaxX, iX);
						iChangedMaxY = Math.Max(iChangedMaxY, iY);
					}
				}
			}

			if (iChangedMaxX >= 0)
			{
				LayerHelper.LayerCallbackHandler.NotifyAreaChanged(pLayer, m_uLayer, iChangedMinX, iChangedMinY, iChangedMaxX, iChangedMaxY);
			}
		}

		/// <summary>
		/// Ends the running stroke, if any, as one undoable action.
		/// </summary>
		public unsafe void EndStroke()
		{
			if (m_pvecStrokeStart != null)
			{
				MainForm.Instance().m_pEnginePanel.UndoStack.Do(new ModifyLayerAction(VEditableTerrain.GetLogicLayer(m_pTerrain.NativeTerrain), m_pvecStrokeStart));
				m_pvecStrokeStart = null;
			}
		}
	}
}
