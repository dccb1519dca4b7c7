using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EditorBase;

namespace MapEditor
{
    public partial class MapMarkerPanelGeneric : UserControl, IMapMarkerPickerWrapper
    {
        /// <summary>
        /// Construct a new MapMarkerPanelGeneric.
        /// </summary>
        public MapMarkerPanelGeneric()
        {
            InitializeComponent();

            // The picker is handed this panel so its colour and number changes can call back into
            // OnMarkerColourChanged and OnMarkerNumberChanged; it must exist before anything reads
            // Colour or Number, whose getters fall back to 0 while it is null.
            m_pPickerControl = new MapMarkerPickerControl(this);
            panelMain.Controls.Add(m_pPickerControl);
            m_pPickerControl.Anchor = AnchorStyles.Top;

            // This subscription is undone in Dispose; a panel that is dropped without being
            // disposed stays reachable through MainForm and keeps getting callbacks.
            MainForm.Instance().PlacingShapeChanged += OnPlacingShapeChanged;
        }

        /// <summary>
        /// The marker colour has changed, so update the current selection.
        /// </summary>
        public virtual void OnMarkerColourChanged()
        {
            // A colour change only relabels the button and reselects; unlike a number change it
            // does not move the camera.
            UpdateSelection(false);
        }

        /// <summary>
        /// The marker number has changed, so update the current selection.
        /// </summary>
        public virtual void OnMarkerNumberChanged()
        {
            UpdateSelection(true);
        }

        /// <summary>
        /// A scene has been loaded.
        /// </summary>
        /// <param name="pScene">The scene that was loaded.</param>
        public void OnSceneLoaded(Scene pScene)
        {
            // Both scene load and unload reset the picker to colour 0, number 0, so the add/remove
            // label never refers to a marker from the previous scene.
            m_pPickerControl.Colour = 0;
            m_pPickerControl.Number = 0;
            UpdateSelection(false);
            m_pPickerControl.UpdateRadioButtonHighlights();
        }

        /// <summary>
        /// Inform the panel that the scene is being unloaded.
        /// </summary>
        public void OnSceneUnloading()
        {
            m_pPickerControl.Colour = 0;
            m_pPickerControl.Number = 0;
            UpdateSelection(false);
            m_pPickerControl.UpdateRadioButtonHighlights();
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage() == true)
            {
                m_pLocalisedTextAddMarker = pLocalisationManager.GetString("PANEL_MARKERS_ADD_MARKER");
                m_pLocalisedTextRemoveMarker = pLocalisationManager.GetString("PANEL_MARKERS_REMOVE_MARKER");
                buttonRemoveAllMarkers.Text = pLocalisationManager.GetString((string)buttonRemoveAllMarkers.Tag);
            }

            // Update the selection to ensure the correct Atlas Marker string gets used.
            UpdateSelection(false);

            if (m_pPickerControl != null)
            {
                m_pPickerControl.UpdateLocalisationTags();
            }
        }

        /// <summary>
        /// Called to update the shape selection, and set which atlas marker button is displayed as selected.
        /// </summary>
        /// <param name="bFocusOnShape">Move the camera to the shape?.</param>
        public void UpdateSelection(bool bFocusOnShape)
        {
            // Update the shape selection.
            MapMarkerShape pMarkerShape = GetMarkerShape(Colour, Number);
            // The button toggles between adding and removing: if no marker has this colour and
            // number the next click creates one, otherwise the next click removes it.
            m_bIsAdding = (pMarkerShape == null);

            // Update the add/remove atlas marker button.
            if (m_bIsAdding == true)
            {
                buttonAddRemove.Text = m_pLocalisedTextAddMarker;
            }
            else
            {
                buttonAddRemove.Text = m_pLocalisedTextRemoveMarker;
            }

            // Retain the scene owner.
            if (m_bShouldUpdateMainForm == true)
            {
                MainForm.Instance().SetSelectedShape(pMarkerShape, true);
            }

            // Focus the camera on the shape.
            if (bFocusOnShape == true)
            {
                // When no marker matches, a null shape is passed here.
                MainForm.Instance().FocusCameraOnShape(pMarkerShape);
            }
        }

        /// <summary>
        /// Called when a new block has been selected.
        /// </summary>
        /// <param name="pShape">The shape that is selected.</param>
        /// <param name="pArgs">Any event arguments.</param>
        public void OnMarkerShapeSelected(object pShape, EventArgs pArgs)
        {
            MapMarkerShape pMarker = pShape as MapMarkerShape;
            if (pMarker != null)
            {
                // Setting Colour and Number makes the picker raise its change callbacks, which
                // call UpdateSelection; this flag is cleared first so those calls do not push the
                // selection back to MainForm, and it must be set again afterwards.
                m_bShouldUpdateMainForm = false;

                // Update the displayed colour.
                if (this.Colour != pMarker.Colour)
                {
                    this.Colour = pMarker.Colour;
                }

                // Update the displayed number.
                if (this.Number != pMarker.Number)
                {
                    this.Number = pMarker.Number;
                }

                m_bShouldUpdateMainForm = true;
            }
        }

        /// <summary>
        /// A shape is being destroyed.
        /// </summary>
        /// <param name="pMarkerShape">The marker being destroyed.</param>
        public void OnMarkerShapeDestroyed(MapMarkerShape pMarkerShape)
        {
            if (pMarkerShape != null)
            {
                // The destroyed marker may still be listed in ShapeManager while this runs, so
                // MainForm's selection is left alone and only the button label and highlights are
                // refreshed.
                m_bShouldUpdateMainForm = false;

                // Update the selection for the new colour.
                UpdateSelection(false);

                m_pPickerControl.UpdateRadioButtonHighlights();

                m_bShouldUpdateMainForm = true;
            }
        }

        public virtual int Colour
        {
            get
            {
                if (m_pPickerControl != null)
                {
                    return m_pPickerControl.Colour;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_pPickerControl != null)
                {
                    m_pPickerControl.Colour = value;
                }
            }
        }

        public virtual int Number
        {
            get
            {
                if (m_pPickerControl != null)
                {
                    return m_pPickerControl.Number;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (m_pPickerControl != null)
                {
                    m_pPickerControl.Number = value;
                }
            }
        }

        /// <summary>
        /// Add or remove an atlas marker depending on the m_bIsAdding flag.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        private void OnAddRemoveMarker(object sender, EventArgs e)
        {
            if (m_bIsAdding == true)
            {
                // Create a marker.
                object[] TypeArgs = new object[]
                {
                    Colour, Number
                };
                // The new marker is handed to MainForm as the placing shape rather than added to
                // the map here; the label switches to remove only once the marker is found by
                // colour and number.
                MapMarkerShape pMarker = (MapMarkerShape)ShapeManager.Instance().Create(typeof(MapMarkerShape), TypeArgs, false);
                MainForm.Instance().SetPlacingShape(pMarker);
            }
            else
            {
                // Confirm remove marker.
                string pQuestion = LocalisationManager.Instance().GetString("PANEL_MARKERS_CONFIRM_REMOVE_MARKER");
                string pCaption = LocalisationManager.Instance().GetString("GENERIC_CONFIRM_REMOVAL");
                // Any result other than No, including closing the dialog, counts as a
                // confirmation.
                if (MessageBox.Show(pQuestion, pCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                // Remove the marker.
                MapMarkerShape pMarker = GetMarkerShape(Colour, Number);
                // Nothing is checked for null here; the pair was last found to match a marker when
                // UpdateSelection set the removing state.
                ShapeManager.Instance().Remove(pMarker);
            }

            UpdateSelection(false);
            m_pPickerControl.UpdateRadioButtonHighlights();
        }

        /// <summary>
        /// Remove all existing atlas markers.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        private void OnRemoveAllMarkers(object sender, EventArgs e)
        {
            // Confirm remove marker.
            string pQuestion = LocalisationManager.Instance().GetString("PANEL_MARKERS_CONFIRM_REMOVE_ALL_MARKERS");
            string pCaption = LocalisationManager.Instance().GetString("GENERIC_CONFIRM_REMOVAL");
            if (MessageBox.Show(pQuestion, pCaption, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // Every MapMarkerShape is removed, whatever its colour or number, so afterwards the
            // button always offers to add.
            ShapeManager.Instance().RemoveShapesOfType(typeof(MapMarkerShape));
            UpdateSelection(false);
            m_pPickerControl.UpdateRadioButtonHighlights();
        }

        /// <summary>
        /// Check to see if the placing shape has been changed or removed.
        /// </summary>
        /// <param name="pShape">The shape.</param>
        private void OnPlacingShapeChanged(Shape pShape)
        {
            // Only a null placing shape triggers a refresh, so a marker that is placed or
            // cancelled updates the add/remove label.
            if (pShape == null)
            {
                UpdateSelection(false);
            }
        }

        /// <summary>
        /// Get the marker shape with the specified colour and number.
        /// </summary>
        /// <param name="iColour">The colour to find.</param>
        /// <param name="iNumber">The number to find.</param>
        /// <returns>MapMarkerShape, the shape found.</returns>
        internal static MapMarkerShape GetMarkerShape(int iColour, int iNumber)
        {
            System.Collections.IEnumerator pShapeEnumerator = ShapeManager.Instance().Shapes;
            while (pShapeEnumerator.MoveNext())
            {
                Shape pShape = (Shape)pShapeEnumerator.Current;
                // The type must match exactly, so subclasses of MapMarkerShape are never returned;
                // when several markers share a colour and number, the first in enumeration order
                // wins.
                if (pShape.GetType() == typeof(MapMarkerShape))
                {
                    MapMarkerShape pMarkerShape = (MapMarkerShape)pShape;
                    if (pMarkerShape.Colour == iColour && pMarkerShape.Number == iNumber)
                    {
                        return pMarkerShape;
                    }
                }
            }

            return null;
        }

        private bool m_bIsAdding = true;
        private bool m_bShouldUpdateMainForm = true;
        private MapMarkerPickerControl m_pPickerControl;

        private string m_pLocalisedTextAddMarker = "Add Marker";
        private string m_pLocalisedTextRemoveMarker = "Remove Marker";
    }
}
