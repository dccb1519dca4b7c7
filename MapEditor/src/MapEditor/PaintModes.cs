namespace MapEditor
{
	/// <summary>
	/// What a brush stroke on the terrain changes. TEXTURE and the TerrainPaintMode_ names are the
	/// spellings the panels use for the same modes.
	/// </summary>
	public enum TerrainPaintMode_e
	{
		Sculpt,
		TEXTURE,
		Tinting,
		Vegetation,
		TilePainting,

		TerrainPaintMode_TexturePainting = TEXTURE,
		TerrainPaintMode_Tinting = Tinting,
		TerrainPaintMode_Vegetation = Vegetation,
	}

	/// <summary>
	/// What the scene paints onto a surface other than the terrain.
	/// </summary>
	public enum PaintMode_e
	{
		None,
		FlowMap,
	}
}
