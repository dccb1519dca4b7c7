/*
 * Declares the callback interfaces and delegate types the map editor uses to pass terrain changes,
 * layer area changes, announcements, marker picker changes, estates, points, parameters and
 * modified tiles between its parts. Several take raw native pointers, so implementers and callers
 * need unsafe code.
 */
using System;
using MapEditor.Scenario;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
  #region Terrain Handler Interface
	namespace TerrainHelper
	{
		public interface ITerrainChangeHandler
		{
			unsafe void OnTerrainChanged( StrongholdBase.TerrainModifiedDataObject* pTerrainData );
		};
	};
  #endregion

  #region Layer Handler Interface
	namespace LayerHelper
	{
		public interface ILayerChangeHandler
		{
			unsafe void OnAreaChanged( StrongholdBase.Area* area );
		};
	};
  #endregion

  #region Announcement Handler Interface
	namespace GenericHelper
	{
		public interface IAnnouncementHandler
		{
            unsafe void OnAnnouncementIssued(RalvoBex.AnnouncementCallbackData* pAnnouncementData);
		};
	};

  #endregion

  #region IMarker Handling
	/// <summary>
	/// Lets a marker picker report a marker's colour and number as integers, with one notification
	/// method for each kind of change.
	/// </summary>
	public interface IMapMarkerPickerWrapper
	{
		void OnMarkerColourChanged();
		void OnMarkerNumberChanged();
        int Colour
        {
            get;
            set;
        }

        int Number
        {
            get;
            set;
        }
	}
	#endregion

  #region Delegate declarations
	public delegate void EstateEventHandler( Estate pEstate );
	public delegate void MyDelegate( Point point );
	public delegate void ParameterChangeHandler( Parameter pParameter );
	public unsafe delegate void TilesModifiedEventHandler( StrongholdBase.Area* area, bool bAdding );
  #endregion

}
