/*
 * A Windows Forms control for picking a map marker's colour and number with radio buttons. Setting
 * Colour or Number only checks the matching button. The fields change only when a button becomes
 * checked, in the two change handlers, which then notify the optional wrapper. A colour change
 * also re-highlights the number buttons that are already used by marker shapes of that colour.
 */
using System;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor {
    public partial class MapMarkerPickerControl : UserControl {
        /// <summary>
        /// If InitializeComponent or either initial selection throws, the finally block disposes
        /// the control before the exception propagates. Colour 0 checks the blue button, and Number
        /// 0 checks the panel button tagged "0".
        /// </summary>
        public MapMarkerPickerControl(IMapMarkerPickerWrapper pWrapper) {
            m_pWrapper = pWrapper;
            var bConstructed = false;
            try {
                InitializeComponent();
                Colour = 0;
                Number = 0;
                bConstructed = true;
            } finally {
                if (!bConstructed) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Each group box's Tag holds its lookup key as a string. Captions stay unchanged when no
        /// valid language is set.
        /// </summary>
        public void UpdateLocalisationTags() {
            var localisationManager = LocalisationManager.Instance();
            if (localisationManager.HasValidLanguage()) {
                groupBoxColours.Text = localisationManager.GetString((string)groupBoxColours.Tag);
                groupBoxNumbers.Text = localisationManager.GetString((string)groupBoxNumbers.Tag);
            }
        }

        /// <summary>
        /// All eight buttons are reset before highlighting, so highlights from an earlier colour
        /// don't linger. For example, a MapMarkerShape with the current colour and Number 2
        /// highlights radioButton3. Numbers outside 0 to 7 are ignored, and the exact type check
        /// skips subclasses of MapMarkerShape.
        /// </summary>
        public void UpdateRadioButtonHighlights() {
            var crDefaultColour = System.Drawing.Color.FromName("Control");
            var crHighlightColour = System.Drawing.Color.FromArgb(-10546);
            radioButton1.BackColor = crDefaultColour;
            radioButton2.BackColor = crDefaultColour;
            radioButton3.BackColor = crDefaultColour;
            radioButton4.BackColor = crDefaultColour;
            radioButton5.BackColor = crDefaultColour;
            radioButton6.BackColor = crDefaultColour;
            radioButton7.BackColor = crDefaultColour;
            radioButton8.BackColor = crDefaultColour;
            var enumerator = ShapeManager.Instance().Shapes;
            while (enumerator.MoveNext()) {
                var shape = (Shape)enumerator.Current;
                if (shape.GetType() == typeof(MapMarkerShape) && ((MapMarkerShape)shape).Colour == m_iColour) {
                    switch (((MapMarkerShape)shape).Number) {
                        case 0:
                            radioButton1.BackColor = crHighlightColour;
                            break;
                        case 1:
                            radioButton2.BackColor = crHighlightColour;
                            break;
                        case 2:
                            radioButton3.BackColor = crHighlightColour;
                            break;
                        case 3:
                            radioButton4.BackColor = crHighlightColour;
                            break;
                        case 4:
                            radioButton5.BackColor = crHighlightColour;
                            break;
                        case 5:
                            radioButton6.BackColor = crHighlightColour;
                            break;
                        case 6:
                            radioButton7.BackColor = crHighlightColour;
                            break;
                        case 7:
                            radioButton8.BackColor = crHighlightColour;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The setter stores nothing itself. The value is read back only after the change handler
        /// has run for the newly checked button.
        /// </summary>
        public int Colour {
            get {
                return m_iColour;
            }
            set {
                SelectColour(value);
            }
        }

        public int Number {
            get {
                return m_iNumber;
            }
            set {
                SelectNumber(value);
            }
        }

        /// <summary>
        /// This runs for both the button being unchecked and the one being checked, so only the
        /// checked one is handled. Its Tag must parse as an integer, or int.Parse throws.
        /// </summary>
        private void OnMarkerColourChanged(object sender, EventArgs e) {
            if (((RadioButton)sender).Checked == true) {
                m_iColour = int.Parse((string)((RadioButton)sender).Tag);
                UpdateRadioButtonHighlights();
                if (m_pWrapper != null) {
                    m_pWrapper.OnMarkerColourChanged();
                }
            }
        }

        /// <summary>
        /// No re-highlighting happens here, because the highlights depend only on the colour.
        /// </summary>
        private void OnMarkerNumberChanged(object sender, EventArgs e) {
            if (((RadioButton)sender).Checked == true) {
                m_iNumber = int.Parse((string)((RadioButton)sender).Tag);
                if (m_pWrapper != null) {
                    m_pWrapper.OnMarkerNumberChanged();
                }
            }
        }

        /// <summary>
        /// For an unknown colour, a message is shown and the current selection is kept.
        /// </summary>
        private void SelectColour(int iColour) {
            switch (iColour) {
                case 0:
                    radioButtonBlue.Checked = true;
                    break;
                case 1:
                    radioButtonGreen.Checked = true;
                    break;
                case 2:
                    radioButtonRed.Checked = true;
                    break;
                case 3:
                    radioButtonYellow.Checked = true;
                    break;
                default:
                    MessageBox.Show("Invalid colour for the map marker.");
                    break;
            }
        }

        /// <summary>
        /// Every control in the panel that is visited needs an integer string Tag. The first match
        /// is checked and must be a RadioButton. If nothing matches, the selection and m_iNumber
        /// stay unchanged.
        /// </summary>
        private void SelectNumber(int iNumber) {
            var enumerator = flowLayoutPanelNumbers.Controls.GetEnumerator();
            try {
                while (enumerator.MoveNext()) {
                    var ctl = (Control)enumerator.Current;
                    if (int.Parse((string)ctl.Tag) == iNumber) {
                        ((RadioButton)ctl).Checked = true;
                        break;
                    }
                }
            } finally {
                // The enumerator is disposed only if it implements IDisposable, as a foreach loop
                // would do.
                var disposable = enumerator as IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Holds the values parsed from the Tags of the last checked buttons, not the values passed
        /// to the setters.
        /// </summary>
        private int m_iColour;
        private int m_iNumber;
        /// <summary>
        /// May be null; both handlers check for null before notifying it.
        /// </summary>
        private IMapMarkerPickerWrapper m_pWrapper;
    }
}
