/*
 * Builds the Windows Forms group boxes that let the scenario editor show and change one parameter
 * each. CreateNewParameterControl checks the parameter's type and returns the matching subclass.
 * Each subclass copies the stored value into its child control in its constructor and writes the
 * user's edits back into the same Parameter object; most then call NotifyOfChange so the supplied
 * handler hears of the edit. Picker types open a dialog from a button, and the estate and player
 * pickers keep one dialog per control and dispose the bitmaps they put on their button. Every
 * constructor disposes the half-built box and rethrows if setup fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace MapEditor.Scenario
{
    //
    // The derivatives of this class display and edit the parameters
    // of the scenario editor.
    //
    class ParameterSetupControl : GroupBox
    {
        //
        // The general constructor
        //
        protected ParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
        {
            // Both fields are stored before anything can throw, so derived constructors always
            // find them set; the handler may be null, in which case NotifyOfChange does nothing.
            m_pParam = pParam;
            m_pParamChangeHandler = pParamChangeHandler;

            try
            {
                // With a null parameter the group box keeps its default caption and size, and each
                // derived constructor shows its own error box instead of building child controls.
                if (m_pParam != null)
                {
                    this.Text = m_pParam.Template.Description;
                    // Every box starts at 161 by 70 pixels and docks to the top, so several boxes
                    // in one parent stack downwards; AutoSize off keeps that size whatever the
                    // children ask for.
                    this.Size = new Size(iDEFAULT_BOX_WIDTH, iDEFAULT_BOX_HEIGHT);
                    this.AutoSize = false;
                    this.Dock = DockStyle.Top;
                }
            }
            catch(System.Exception e)
            {
                // If setup throws, the partly built control is disposed before the exception moves
                // on, so the caller never receives it and its window resources are released.
                base.Dispose(true);
                throw;
            }

        }

        //
        // Simple notification that we have been changed
        //
        protected void NotifyOfChange()
        {
            // Copying the delegate to a local first means the null check and the call use the same
            // reference, even if the field changes in between; m_pParam is passed so the receiver
            // knows which parameter was edited.
            ParameterChangeHandler pParamChangeHandler = m_pParamChangeHandler;
            if (pParamChangeHandler != null)
            {
                pParamChangeHandler(m_pParam);
            }
        }

        //
        // Creates a derivative of this class depending on the type
        // of the parameter it is initialized with.
        //
        public static ParameterSetupControl CreateNewParameterControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
        {
            // The checks run in this order and the first match wins: Int, Float and IntPicker
            // share one numeric control, the three player picker kinds share one class and differ
            // only in the list type passed in, and any type no check accepts falls through to the
            // placeholder control.
            if (pParam.IsIntType() || pParam.IsFloatType() || pParam.IsIntPickerType())
            {
                return new NumericParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsBooleanType())
            {
                return new BooleanParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsMapMarkerPickerType())
            {
                return new MapMarkerParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsEstatePickerType())
            {
                return new EstatePickerParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsPlayerPickerType())
            {
                return new PlayerPickerParameterSetupControl(pParam, pParamChangeHandler, EPlayerListType.ALL);
            }

            if (pParam.IsHumanPlayerPickerType())
            {
                return new PlayerPickerParameterSetupControl(pParam, pParamChangeHandler, EPlayerListType.HUMAN);
            }

            if (pParam.IsComputerPlayerPickerType())
            {
                return new PlayerPickerParameterSetupControl(pParam, pParamChangeHandler, EPlayerListType.COMPUTER);
            }

            if (pParam.IsObjectivePickerType())
            {
                return new ObjectivePickerParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsOptionPickerType())
            {
                return new OptionPickerParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsInvasionNameEditorType())
            {
                return new InvasionNameEditorParameterSetupControl(pParam, pParamChangeHandler);
            }

            if (pParam.IsInvasionNamePickerType())
            {
                return new InvasionNamePickerParameterSetupControl(pParam, pParamChangeHandler);
            }


            return new DummyParameterSetupControl(pParam, pParamChangeHandler);
        }

        /// <summary>
        /// Shared default size for every box; being static and not readonly, a change to these
        /// affects all boxes built afterwards.
        /// </summary>
        protected static int iDEFAULT_BOX_WIDTH = 161;
        protected static int iDEFAULT_BOX_HEIGHT = 70;

        /// <summary>
        /// The parameter this box edits; derived controls read its current value when built and
        /// write the user's edits straight back into it.
        /// </summary>
        protected Parameter m_pParam;
        /// <summary>
        /// Callback told after an edit; it may be null.
        /// </summary>
        protected ParameterChangeHandler m_pParamChangeHandler;
    }


    //
    // 'Int', 'Float' and 'IntPicker' input parameters types have one of these controls.
    //
    partial class NumericParameterSetupControl : ParameterSetupControl
    {
        public NumericParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    // The picture shows the template's script context (gold, wood, soldiers...).
                    m_pPicture = new PictureBox();
                    m_pPicture.Dock = DockStyle.Left;
                    m_pPicture.Width = 40;
                    m_pPicture.SizeMode = PictureBoxSizeMode.Zoom;
                    // The image is looked up by the template's context index; the picture is 40
                    // pixels wide and uses Zoom so it scales without distortion.
                    m_pPicture.Image = ResourceManager.Instance().GetContextImage(m_pParam.Template.ContextIndex);

                    m_pNumericParamValue = new NumericUpDown();
                    m_pNumericParamValue.Dock = DockStyle.Fill;

                    // Range and step come from the template; the value is set last, inside them.
                    if (m_pParam.IsFloatType())
                    {
                        // Float values show two decimal places; the explicit float to decimal
                        // casts throw OverflowException for a limit outside decimal's range, which
                        // the catch below turns into a disposed control.
                        m_pNumericParamValue.DecimalPlaces = 2;
                        m_pNumericParamValue.Minimum = (decimal)m_pParam.Template.MinValue.F;
                        m_pNumericParamValue.Maximum = (decimal)m_pParam.Template.MaxValue.F;
                        m_pNumericParamValue.Increment = (decimal)m_pParam.Template.Increment.F;
                        // NumericUpDown's Value setter throws ArgumentOutOfRangeException for a
                        // value outside Minimum to Maximum, so with a range of 0 to 100 a stored
                        // 150 ends construction through the catch.
                        m_pNumericParamValue.Value = (decimal)m_pParam.ValueFloat;
                    }
                    else
                    {
                        // IntPicker also takes this branch, since only the float type is tested;
                        // the int limits and value convert to decimal implicitly.
                        m_pNumericParamValue.Minimum = m_pParam.Template.MinValue.I;
                        m_pNumericParamValue.Maximum = m_pParam.Template.MaxValue.I;
                        m_pNumericParamValue.Increment = m_pParam.Template.Increment.I;
                        m_pNumericParamValue.Value = m_pParam.ValueInt;
                    }
                    // Attached after the stored value is shown, so loading it reports no change.
                    m_pNumericParamValue.ValueChanged += new EventHandler(OnValueChanged);

                    // Added before the picture, so the picture takes the left edge and the box fills
                    // the rest.
                    Controls.Add(m_pNumericParamValue);
                    Controls.Add(m_pPicture);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // ValueChanged function
        //
        private void OnValueChanged(System.Object sender, EventArgs e)
        {
            // The parameter type decides which stored field is written; the box already holds the
            // value inside the template range, so no clamping is done here, and Decimal.ToInt32
            // drops any fraction.
            if (m_pParam.IsFloatType())
            {
                m_pParam.ValueFloat = Decimal.ToSingle(m_pNumericParamValue.Value);
            }
            else
            {
                m_pParam.ValueInt = Decimal.ToInt32(m_pNumericParamValue.Value);
            }

            // Reported only after the parameter holds the new value, so the handler reads the
            // edit.
            NotifyOfChange();
        }

        private NumericUpDown m_pNumericParamValue;
        private PictureBox m_pPicture;
    }

    //
    // 'Boolean' input parameters types have one of these controls.
    //
    class BooleanParameterSetupControl : ParameterSetupControl
    {
        public BooleanParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    // A button-styled check box fills the box, and its image switches between a
                    // tick and a cross with its state.
                    m_pCheckBoxParamValue = new CheckBox();

                    m_pCheckBoxParamValue.Location = new Point(3, 15);
                    m_pCheckBoxParamValue.Size = new Size(82, 35);
                    m_pCheckBoxParamValue.Dock = DockStyle.Fill;
                    m_pCheckBoxParamValue.AutoSize = false;
                    m_pCheckBoxParamValue.Appearance = Appearance.Button;
                    m_pCheckBoxParamValue.FlatStyle = FlatStyle.Flat;
                    // The stored value is shown before CheckedChanged is attached, so loading it
                    // neither writes back nor notifies.
                    m_pCheckBoxParamValue.Checked = pParam.ValueBoolean;
                    m_pCheckBoxParamValue.CheckedChanged += new EventHandler(OnValueChanged);

                    Controls.Add(m_pCheckBoxParamValue);
                    // Called once the initial state is set, so the image matches it from the
                    // start.
                    UpdateImage();
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // OnValueChanged function
        //
        private void OnValueChanged(System.Object sender, EventArgs e)
        {
            // Stores the new state first, then refreshes the image, then notifies.
            m_pParam.ValueBoolean = m_pCheckBoxParamValue.Checked;
            UpdateImage();

            NotifyOfChange();
        }

        private void UpdateImage()
        {
            // Checked shows the tick image and unchecked the cross, both taken from the shared
            // resource manager.
            if (m_pCheckBoxParamValue.Checked)
            {
                m_pCheckBoxParamValue.Image = ResourceManager.Instance().GetGenericImage(EGenericImages.TICK);
            }
            else
            {
                m_pCheckBoxParamValue.Image = ResourceManager.Instance().GetGenericImage(EGenericImages.CROSS);
            }
        }

        private CheckBox m_pCheckBoxParamValue;
        private PictureBox m_pPicture;
    }

    //
    // MapMarkderPicker input parameter types use this control
    //
    class MapMarkerParameterSetupControl : ParameterSetupControl
    {
        public MapMarkerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            // Colour and number start at 0, which a zero or negative stored value keeps.
            m_iMapMarkerColour = 0;
            m_iMapMarkerNumber = 0;

            try
            {
                if (m_pParam != null)
                {
                    m_pButton = new Button();
                    m_pButton.AutoSize = true;
                    m_pButton.Dock = DockStyle.Fill;
                    m_pButton.Click += new EventHandler(OnClicked);

                    // The stored value packs colour and number as colour * 8 + number, so the
                    // number runs 0 to 7. For example 19 gives colour 19 / 8 = 2 and number 19 % 8
                    // = 3, shown as "4". Values of 32 or more are read as 32, giving colour 4 and
                    // number 0.
                    if (m_pParam.ValueInt > 0)
                    {
                        m_iMapMarkerColour = (m_pParam.ValueInt >= 32 ? 32 : m_pParam.ValueInt) / 8;
                    }
                    else
                    {
                        m_iMapMarkerColour = 0;
                    }

                    if (m_pParam.ValueInt > 0)
                    {
                        m_iMapMarkerNumber = (m_pParam.ValueInt >= 32 ? 32 : m_pParam.ValueInt) % 8;
                    }
                    else
                    {
                        m_iMapMarkerNumber = 0;
                    }

                    UpdateButton();

                    Controls.Add(m_pButton);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // Update the button colour and text
        //
        private void UpdateButton()
        {
            // Colour indexes 0 to 3 each set a fixed ARGB back colour; any other index, such as
            // the 4 reached from a value of 32 or more, leaves the back colour as it was.
            switch (m_iMapMarkerColour)
            {
                case 0:
                    m_pButton.BackColor = Color.FromArgb(unchecked((int)0xff00b6f0));
                    break;
                case 1:
                    m_pButton.BackColor = Color.FromArgb(unchecked((int)0xff00ff00));
                    break;
                case 2:
                    m_pButton.BackColor = Color.FromArgb(unchecked((int)0xffff0000));
                    break;
                case 3:
                    m_pButton.BackColor = Color.FromArgb(unchecked((int)0xffffff00));
                    break;
            }

            // The number is shown one-based, so marker 0 reads "1" and marker 7 reads "8".
            m_pButton.Text = (m_iMapMarkerNumber+1).ToString();
        }

        //
        // ButtonClicked Event Handler
        //
        private void OnClicked(System.Object sender, EventArgs e)
        {
            // A new dialog is made for each click, seeded with the current colour and number;
            // unless it closes with OK nothing changes.
            MapMarkerPickerDialog pDialog = new MapMarkerPickerDialog();
            pDialog.Colour = m_iMapMarkerColour;
            pDialog.Number = m_iMapMarkerNumber;

            if (pDialog.ShowDialog(this) == DialogResult.OK) 
            {

                m_iMapMarkerColour = pDialog.Colour;
                m_iMapMarkerNumber = pDialog.Number;

                // Packs the choice the same way the constructor unpacks it: colour 3 with number 5
                // stores 3 * 8 + 5 = 29.
                m_pParam.ValueInt = (m_iMapMarkerColour * 8) + m_iMapMarkerNumber;

                ParameterChangeHandler pParamChangeHandler = m_pParamChangeHandler;
                if (pParamChangeHandler != null)
                {
                    pParamChangeHandler(m_pParam);
                }

                // The button is refreshed from the new colour and number after the value is
                // written.
                UpdateButton();

                NotifyOfChange();
            }
        }

        private Button m_pButton;
        private int m_iMapMarkerColour;
        private int m_iMapMarkerNumber;

    }

    //
    // EstatePicker input parameter types use this control
    //
    class EstatePickerParameterSetupControl : ParameterSetupControl
    {
        public EstatePickerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    // Image aligned left and text right, so the estate's bitmap and name sit at
                    // opposite ends of the button.
                    m_pButton = new Button();
                    m_pButton.Dock = DockStyle.Fill;
                    m_pButton.ImageAlign = ContentAlignment.MiddleLeft;
                    m_pButton.TextAlign = ContentAlignment.MiddleRight;
                    m_pButton.Click += new EventHandler(OnButtonClicked);
                    m_pButton.UseVisualStyleBackColor = true;

                    // The dialog is created once and kept for the life of the control, so its
                    // selection carries over between clicks and is what both update methods read.
                    m_pEstatePickerDialog = new EstatePickerDialog(true, true, false, false);
                    // The stored value is read as an estate ID; the cast to uint turns a negative
                    // int into a large unsigned ID. Whatever the lookup returns, null included,
                    // becomes the dialog's starting selection.
                    m_pEstatePickerDialog.SelectedEstate = EstateManager.Instance().GetEstateFromID((uint)m_pParam.ValueInt);

                    UpdateButtonAppearance();
                    // When an estate was found this writes its ID back; when none was, the
                    // parameter keeps its old value.
                    UpdateParamValue();

                    Controls.Add(m_pButton);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// On an explicit dispose the button image is released first, and the finally makes the
        /// base dispose run even if that throws; on the finalizer path only the base dispose runs
        /// and no other managed objects are touched.
        /// </summary>
        protected override void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    Free();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void Free()
        {
            // Disposes and detaches the button's current image, the same step
            // UpdateButtonAppearance takes before assigning a new one.
            if (m_pButton.Image != null)
            {
                IDisposable pDisposable = m_pButton.Image as IDisposable;
                if (pDisposable != null)
                {
                    pDisposable.Dispose();
                }

                m_pButton.Image = null;
            }
        }

        //
        // ButtonClicked Event Handler
        //
        private void OnButtonClicked(System.Object sender, EventArgs e)
        {
            // The dialog opens at the screen position of this box's top-left corner, converted
            // from client coordinates.
            System.Drawing.Point pDialogPos = new System.Drawing.Point(0, 0);
            pDialogPos = this.PointToScreen(pDialogPos);

            m_pEstatePickerDialog.Location = pDialogPos;

            // The dialog result is not read, so however the dialog closes, the button is
            // refreshed, the value is rewritten from the current selection and the handler is
            // notified.
            m_pEstatePickerDialog.ShowDialog(this);

            UpdateButtonAppearance();
            UpdateParamValue();

            NotifyOfChange();
        }

        private void UpdateButtonAppearance()
        {
            // The old image is disposed and detached before a new one is set, so each refresh
            // releases the bitmap the last refresh assigned.
            if (m_pButton.Image != null)
            {
                IDisposable pDisposable = m_pButton.Image as IDisposable;
                if (pDisposable != null)
                {
                    pDisposable.Dispose();
                }

                m_pButton.Image = null;
            }
            EstatePickerDialog pEstatePickerDialog = m_pEstatePickerDialog;
            if (pEstatePickerDialog.SelectedEstate != null)
            {
                string sNewName = pEstatePickerDialog.SelectedEstate.ToString();
                m_pButton.Text = sNewName;
                m_pButton.Image = m_pEstatePickerDialog.SelectedEstate.GenerateColouredBitmap();
            }
            else
            {
                // With no selection the text is cleared and the button is left without an image.
                m_pButton.Text = "";
            }
        }

        private unsafe void UpdateParamValue()
        {
            EstatePickerDialog pEstatePickerDialog = m_pEstatePickerDialog;
            if (pEstatePickerDialog.SelectedEstate != null)
            {
                // The ID is read through the estate's native pointer, which is why the method is
                // marked unsafe.
                m_pParam.ValueInt = pEstatePickerDialog.SelectedEstate.NativeInstance->uId;
            }
        }

        private Button m_pButton;
        private EstatePickerDialog m_pEstatePickerDialog;
    }

    //
    // PlayerPicker, HumanPlayerPicker, ComputerPlayerPicker input parameter types use this control
    //
    class PlayerPickerParameterSetupControl : ParameterSetupControl
    {
        public PlayerPickerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler, EPlayerListType ePlayerListType)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    m_pButton = new Button();
                    m_pButton.Dock = DockStyle.Fill;
                    m_pButton.ImageAlign = ContentAlignment.MiddleLeft;
                    m_pButton.TextAlign = ContentAlignment.MiddleRight;
                    m_pButton.Click += new EventHandler(OnButtonClicked);
                    m_pButton.UseVisualStyleBackColor = true;

                    // The list type chosen by the factory goes to the dialog; as with the estate
                    // picker, one dialog lives as long as the control and keeps its selection
                    // between clicks.
                    m_pPlayerPickerDialog = new PlayerPickerDialog(ePlayerListType);
                    // The stored value is read as a player ID through a uint cast, and the lookup
                    // result, null included, seeds the dialog's selection.
                    m_pPlayerPickerDialog.SelectedPlayer = PlayerManager.Instance().GetPlayerByID((uint)m_pParam.ValueInt);

                    UpdateButtonAppearance();
                    // Writes the found player's ID back; if no player was found the parameter
                    // keeps its value.
                    UpdateParamValue();

                    Controls.Add(m_pButton);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Same pattern as the estate picker: free the button image on an explicit dispose, and
        /// always let the base dispose run.
        /// </summary>
        protected override void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    Free();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void Free()
        {
            if (m_pButton.Image != null)
            {
                IDisposable pDisposable = m_pButton.Image as IDisposable;
                if (pDisposable != null)
                {
                    pDisposable.Dispose();
                }

                m_pButton.Image = null;
            }
        }

        //
        // ButtonClicked Event Handler
        //
        private void OnButtonClicked(System.Object sender, EventArgs e)
        {
            System.Drawing.Point pDialogPos = new System.Drawing.Point(0, 0);
            pDialogPos = this.PointToScreen(pDialogPos);

            m_pPlayerPickerDialog.Location = pDialogPos;

            // As with the estate picker, the result is not read; any close refreshes, rewrites and
            // notifies.
            m_pPlayerPickerDialog.ShowDialog(this);

            UpdateButtonAppearance();
            UpdateParamValue();

            NotifyOfChange();
        }

        private void UpdateButtonAppearance()
        {
            if (m_pButton.Image != null)
            {
                IDisposable pDisposable = m_pButton.Image as IDisposable;
                if (pDisposable != null)
                {
                    pDisposable.Dispose();
                }

                m_pButton.Image = null;
            }
            PlayerPickerDialog pPlayerPickerDialog = m_pPlayerPickerDialog;
            if (pPlayerPickerDialog.SelectedPlayer != null)
            {
                // The player's name becomes the text and its coloured profile bitmap the image.
                m_pButton.Text = pPlayerPickerDialog.SelectedPlayer.Name;
                m_pButton.Image = m_pPlayerPickerDialog.SelectedPlayer.GenerateColouredProfileBitmap();
            }
            else
            {
                m_pButton.Text = "";
            }
        }

        private unsafe void UpdateParamValue()
        {
            PlayerPickerDialog pPlayerPickerDialog = m_pPlayerPickerDialog;
            if (pPlayerPickerDialog.SelectedPlayer != null)
            {
                // The ID comes from a native call on the player's native instance, cast to int for
                // storage.
                m_pParam.ValueInt = (int)NativeFunctions.GetPlayerID((pPlayerPickerDialog.SelectedPlayer.NativeInstance));
            }
        }

        private Button m_pButton;
        private PlayerPickerDialog m_pPlayerPickerDialog;
    }

    //
    // ObjectivePicker types have one of these controls.
    //
    partial class ObjectivePickerParameterSetupControl : ParameterSetupControl
    {
        public ObjectivePickerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    m_pComboBox = new ComboBox();
                    m_pComboBox.AutoSize = true;
                    m_pComboBox.Dock = System.Windows.Forms.DockStyle.Top;
                    // DropDownList lets the user choose only from the listed objectives and not
                    // type free text.
                    m_pComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    // The scenario's objectives, shown by their description; the one whose ID the
                    // parameter holds is selected.
                    List<Event>.Enumerator xEventIter = (List<Event>.Enumerator)ScenarioEditor.Instance().GetEventEnum();
                    // Only events flagged as objectives are listed, in enumeration order. If
                    // several share the stored ID the last one stays selected; if none matches,
                    // nothing is selected and the parameter keeps its value until the user picks
                    // one.
                    while (xEventIter.MoveNext())
                    {
                        if (xEventIter.Current.IsObjective)
                        {
                            m_pComboBox.Items.Add(xEventIter.Current);
                            if (xEventIter.Current.ID == m_pParam.ValueInt)
                            {
                                m_pComboBox.SelectedItem = xEventIter.Current;
                            }
                        }
                    }

                    // Subscribed after the initial selection, so showing the stored objective reports
                    // no change.
                    m_pComboBox.SelectedIndexChanged += new System.EventHandler(OnSelectionChanged);

                    Controls.Add(m_pComboBox);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // SelectionChanged function
        //
        private void OnSelectionChanged(System.Object sender, EventArgs e)
        {
            UpdateParamValue();

            NotifyOfChange();
        }

        private void UpdateParamValue()
        {
            if (m_pComboBox.SelectedItem != null)
            {
                // Stores the chosen objective's ID, not its position in the list.
                m_pParam.ValueInt = ((Event)(m_pComboBox.SelectedItem)).ID;
            }
        }

        private ComboBox m_pComboBox;
    }

    //
    // Option picker types have one of these controls.
    //
    class OptionPickerParameterSetupControl : ParameterSetupControl
    {
        public OptionPickerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
 
            try
            {
                if (m_pParam != null)
                {
                    m_pComboBox = new ComboBox();
                    m_pComboBox.AutoSize = true;
                    m_pComboBox.Dock = System.Windows.Forms.DockStyle.Top;
                    m_pComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    // Options are added in the template's order, so an item's index is exactly the
                    // value the parameter stores.
                    IEnumerator<ParameterTemplate.ParamOption> pOPEnum = m_pParam.Template.InputEnumerator;
                    while (pOPEnum.MoveNext())
                    {
                        m_pComboBox.Items.Add(pOPEnum.Current);
                    }

                    // The stored value is used as an index: with three options a value of 2
                    // selects the third, while a value of 5 shows the warning and selects the
                    // first.
                    if (m_pComboBox.Items.Count > pParam.ValueInt)
                    {
                        m_pComboBox.SelectedIndex = pParam.ValueInt;
                    }
                    else if (m_pComboBox.Items.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("WARNING: The parameter value is not valid. Has the scenario template changed?");
                        // The handler is attached only afterwards, so this fallback is just what
                        // is shown; the parameter keeps its out-of-range value until the user
                        // picks an option.
                        m_pComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no options the box stays empty and the parameter is left as it is.
                        System.Windows.Forms.MessageBox.Show("WARNING: No input found for the 'Option Picker' Parameter. Has the scenario template changed?");
                    }

                    m_pComboBox.SelectedIndexChanged += new System.EventHandler(OnSelectionChanged);

                    Controls.Add(m_pComboBox);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // SelectionChanged function
        // 
        private void OnSelectionChanged(System.Object sender, EventArgs e)
        {
            UpdateParamValue();

            NotifyOfChange();
        }

        private void UpdateParamValue()
        {
            if (m_pComboBox.SelectedItem != null)
            {
                // Stores the selected position, matching how the constructor reads the value back.
                m_pParam.ValueInt = m_pComboBox.SelectedIndex;
            }
        }

        private ComboBox m_pComboBox;
    }

    //
    // Invasion name editor input parameter types have one of these controls.
    //
    class InvasionNameEditorParameterSetupControl : ParameterSetupControl
    {
        public InvasionNameEditorParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
 
            try
            {
                if (m_pParam != null)
                {
                    m_pTextBox = new TextBox();
                    m_pTextBox.AutoSize = true;
                    m_pTextBox.Dock = System.Windows.Forms.DockStyle.Top;

                    string sName = pParam.ValueString;
                    // The loaded name is the baseline: it is never flagged as taken, and it is
                    // restored if the user leaves with a reserved name.
                    m_pPrevName = sName;
                    m_pTextBox.Text = sName;

                    // TextChanged only recolours while typing; the parameter is written on Leave,
                    // when focus moves away.
                    m_pTextBox.TextChanged += new System.EventHandler(OnTextChanged);
                    m_pTextBox.Leave += new System.EventHandler(OnLeave);

                    UpdateColour();

                    Controls.Add(m_pTextBox);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // TextChanged function
        // 
        private void OnTextChanged(System.Object sender, EventArgs e)
        {
            UpdateColour();
        }

        //
        // Lost focus function
        // 
        private void OnLeave(System.Object sender, EventArgs e)
        {
            // A reserved name is replaced by the last accepted one and a localised message is
            // shown; since the restored text equals the baseline, the following UpdateParamValue
            // writes nothing.
            if (IsNameValid(m_pTextBox.Text) == false)
            {
                m_pTextBox.Text = m_pPrevName;
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_EVENT_INVASION_NAME_TAKEN"));
            }

            UpdateParamValue();
        }

        private bool IsNameValid(string pName)
        {
            // Text equal to the last accepted name counts as valid without a lookup; any other
            // text is valid only if the scenario's invasion namespace does not report it reserved.
            if (m_pTextBox.Text != m_pPrevName)
            {
                if (ScenarioEditor.Instance().GetInvasionNamespace().IsNameReserved(m_pTextBox.Text))
                {
                    return false;
                }
            }

            return true;
        }

        private void UpdateColour()
        {
            // One fixed ARGB back colour marks a valid name and another a reserved one.
            Color pNewColour = Color.FromArgb(unchecked((int)0xff80ff80));
            if (IsNameValid(m_pTextBox.Text) == false)
            {
                pNewColour = Color.FromArgb(unchecked((int)0xffff8080));
            }
            m_pTextBox.BackColor = pNewColour;
        }

        private void UpdateParamValue()
        {
            string sNewName = m_pTextBox.Text;
            // Writes only when the text differs from the baseline, then moves the baseline to the
            // new name, so later checks treat that name as valid.
            if (sNewName != m_pPrevName)
            {
                m_pPrevName = sNewName;
                m_pParam.ValueString = sNewName;
            }
        }

        private TextBox m_pTextBox;
        private string m_pPrevName;
    }

    //
    // Invasion name picker input parameter types have one of these controls.
    //
    partial class InvasionNamePickerParameterSetupControl : ParameterSetupControl
    {
        public InvasionNamePickerParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
            try
            {
                if (m_pParam != null)
                {
                    m_pComboBox = new ComboBox();
                    m_pComboBox.AutoSize = true;
                    m_pComboBox.Dock = System.Windows.Forms.DockStyle.Top;
                    m_pComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    // The handler is attached before the list is filled, so the first selection
                    // made by UpdateSelection runs OnSelectionChanged, writing the selected name
                    // and notifying the handler during construction.
                    m_pComboBox.SelectedIndexChanged += new System.EventHandler(OnSelectionChanged);

                    UpdateList();

                    Controls.Add(m_pComboBox);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // SelectionChanged function
        // 
        private void OnSelectionChanged(System.Object sender, EventArgs e)
        {
            UpdateParamValue();

            NotifyOfChange();
        }

        private void UpdateParamValue()
        {
            if (m_pComboBox.SelectedItem != null)
            {
                // The chosen name is stored as its string.
                m_pParam.ValueString = m_pComboBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Lists the invasion names reserved in the scenario, then selects the stored one.
        /// </summary>
        private void UpdateList()
        {
            m_pComboBox.Items.Clear();

            // Names come from a SortedSet, so they are listed in the set's sorted order with no
            // duplicates.
            SortedSet<string>.Enumerator xNameIter = (SortedSet<string>.Enumerator)ScenarioEditor.Instance().GetInvasionNamespace().GetNames();
            while (xNameIter.MoveNext())
            {
                m_pComboBox.Items.Add(xNameIter.Current);
            }

            UpdateSelection();
        }

        private void UpdateSelection()
        {
            // Exact string comparison; the first matching name is selected and the search stops.
            foreach (string it in m_pComboBox.Items)
            {
                if (m_pParam.ValueString == it)
                {
                    m_pComboBox.SelectedItem = it;
                    return;
                }
            }

            // If the stored name is absent, for example with the list "A", "B", then "A" is
            // selected and, through the handler, written to the parameter; an empty list leaves no
            // selection and the parameter unchanged.
            if (m_pComboBox.Items.Count > 0)
            {
                m_pComboBox.SelectedIndex = 0;
            }
        }

        private ComboBox m_pComboBox;
    }

    //
    // Fallback control for parameter types without a dedicated control.
    //
    class DummyParameterSetupControl : ParameterSetupControl
    {
        public DummyParameterSetupControl(Parameter pParam, ParameterChangeHandler pParamChangeHandler)
            : base(pParam, pParamChangeHandler)
        {
 
            try
            {
                if (m_pParam != null)
                {
                    m_pButton = new Button();
                    m_pButton.AutoSize = true;
                    m_pButton.Dock = DockStyle.Top;
                    // Placeholder button with the text "!"; clicking it only shows a message and
                    // never changes the parameter.
                    m_pButton.Text = "!";
                    m_pButton.Click += new EventHandler(OnClicked);

                    Controls.Add(m_pButton);
                }
                else
                {
                    MessageBox.Show("ERROR: Expecting a valid parameter during the construction of the parameter setup control.");
                }
            }
            catch (System.Exception e)
            {
                base.Dispose(true);
                throw;
            }
        }

        //
        // ButtonClicked Event Handler
        //
        private void OnClicked(System.Object sender, EventArgs e)
        {
            MessageBox.Show("THIS BUTTON IS UNDER CONSTRUCTION.");
        }

        private Button m_pButton;
    }
}
