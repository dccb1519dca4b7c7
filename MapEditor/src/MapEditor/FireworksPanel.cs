/*
 * Shows and edits the fireworks settings of eight map markers of one colour, chosen with the four
 * colour buttons at the top. Each row maps a zero-based marker number (0–7, labelled 1–8) to three
 * exclusive radio buttons and an explosion check box. The radio buttons mark the marker as
 * projectile source, projectile target or no fire. UpdateProjectilesTable copies the markers'
 * native fields into the controls, while the change handlers copy one control back into its
 * marker's native fields. Two flags gate the writes: nothing is stored outside the span from
 * OnSceneLoaded to OnSceneUnloading, or while the table itself is being filled. The header buttons
 * set a whole column at once and show vertical captions drawn into bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace MapEditor
{
  public partial class FireworksPanel : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Set only while UpdateProjectilesTable fills the controls, so the handlers raised by its
    /// assignments do not write the values it just read back to the markers.
    /// </summary>
    private bool m_bIsUpdatingMarkerTable;
    /// <summary>
    /// True between OnSceneLoaded and OnSceneUnloading; while false, a refresh shows no fire and no
    /// explosion in every row, and user edits are not stored.
    /// </summary>
    private bool m_bIsPanelActive;
    private bool m_bToggleExplosionState;

    //---------------------------------------------------------------------------

    public FireworksPanel()
    {
      m_bIsUpdatingMarkerTable = false;
      m_bIsPanelActive = false;
      m_bToggleExplosionState = false;

      // Builds the controls with blue selected and every row set to no fire, which matches what
      // UpdateProjectilesTable shows for an inactive panel.
      InitializeComponent();
    }

    //---------------------------------------------------------------------------

    public void OnSceneLoaded()
    {
      // The flag must be set before the refresh, since UpdateProjectilesTable looks up no markers
      // while the panel is inactive and would show every row as no fire.
      m_bIsPanelActive = true;

      UpdateProjectilesTable();
    }

    //---------------------------------------------------------------------------

    public void OnSceneUnloading()
    {
      // Only the flag is cleared; the controls keep their last values until the next refresh, but
      // edits made meanwhile are ignored by the handlers.
      m_bIsPanelActive = false;
    }

    //---------------------------------------------------------------------------

    public void UpdateLocalisationTags()
    {
      LocalisationManager oManager = LocalisationManager.Instance();

      // Without a valid language the group box keeps its current text.
      if (oManager.HasValidLanguage())
      {
        groupBoxProjectileRoutes.Text = oManager.GetString((string)groupBoxProjectileRoutes.Tag);
      }

      // The vertical captions are redrawn even without a valid language; they then come out as
      // plain background colour.
      UpdateVerticalTextControls();
    }

    //---------------------------------------------------------------------------

    private void OnProjectileSourceButtonClicked(object sender, EventArgs e)
    {
      // Each row sits in its own TableLayoutPanel and radio buttons are exclusive per container,
      // so checking a row's source button clears the other two in that row only. Each change
      // raises OnMarkerProjectileSettingChanged, which stores it on the marker.
      radioButtonProjectileSource1.Checked = true;
      radioButtonProjectileSource2.Checked = true;
      radioButtonProjectileSource3.Checked = true;
      radioButtonProjectileSource4.Checked = true;
      radioButtonProjectileSource5.Checked = true;
      radioButtonProjectileSource6.Checked = true;
      radioButtonProjectileSource7.Checked = true;
      radioButtonProjectileSource8.Checked = true;
    }

    //---------------------------------------------------------------------------

    private void OnProjectileTargetButtonClicked(object sender, EventArgs e)
    {
      // Same as the source column: each row switches to target and the handler stores it.
      radioButtonProjectileTarget1.Checked = true;
      radioButtonProjectileTarget2.Checked = true;
      radioButtonProjectileTarget3.Checked = true;
      radioButtonProjectileTarget4.Checked = true;
      radioButtonProjectileTarget5.Checked = true;
      radioButtonProjectileTarget6.Checked = true;
      radioButtonProjectileTarget7.Checked = true;
      radioButtonProjectileTarget8.Checked = true;
    }

    //---------------------------------------------------------------------------

    private void OnNoneButtonClicked(object sender, EventArgs e)
    {
      // Same again for the no-fire column.
      radioButtonNone1.Checked = true;
      radioButtonNone2.Checked = true;
      radioButtonNone3.Checked = true;
      radioButtonNone4.Checked = true;
      radioButtonNone5.Checked = true;
      radioButtonNone6.Checked = true;
      radioButtonNone7.Checked = true;
      radioButtonNone8.Checked = true;
    }

    //---------------------------------------------------------------------------

    private void OnExplosionButtonClicked(object sender, EventArgs e)
    {
      // Counts how many of the eight rows currently have an explosion on.
      int iNumExplosionsOn = (checkBoxExplosion1.Checked ? 1 : 0) + (checkBoxExplosion2.Checked ? 1 : 0) + (checkBoxExplosion3.Checked ? 1 : 0) + (checkBoxExplosion4.Checked ? 1 : 0) +
                             (checkBoxExplosion5.Checked ? 1 : 0) + (checkBoxExplosion6.Checked ? 1 : 0) + (checkBoxExplosion7.Checked ? 1 : 0) + (checkBoxExplosion8.Checked ? 1 : 0);

      // Majority rule: with five or more on, all are turned off, otherwise all are turned on. For
      // example 5 on gives all off, while 4 on, or 0, gives all on.
      bool bTurnSettingOn = (iNumExplosionsOn > 4) ? false : true;

      // The check boxes raise only Click, which setting Checked in code does not fire, so each
      // marker is updated by an explicit call after its box is set.
      checkBoxExplosion1.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion1);
      checkBoxExplosion2.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion2);
      checkBoxExplosion3.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion3);
      checkBoxExplosion4.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion4);
      checkBoxExplosion5.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion5);
      checkBoxExplosion6.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion6);
      checkBoxExplosion7.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion7);
      checkBoxExplosion8.Checked = bTurnSettingOn;
      UpdateExplosionSettingFromCheckBox(checkBoxExplosion8);
    }

    //---------------------------------------------------------------------------

    private void OnMarkerExplosionSettingChanged(object sender, EventArgs e)
    {
      // Raised by Click; the CheckBox toggles Checked before raising Click, so the new value is
      // what gets stored.
      UpdateExplosionSettingFromCheckBox((CheckBox)sender);
    }

    //---------------------------------------------------------------------------

    private void OnMarkerColourChanged(object sender, EventArgs e)
    {
      // Both the newly chosen colour and the one being cleared raise CheckedChanged; only the
      // checked one reloads the table, so a switch reloads once.
      if (((RadioButton)sender).Checked)
      {
        UpdateProjectilesTable();
      }
    }

    //---------------------------------------------------------------------------

    private void OnPanelSizeChanged(object sender, EventArgs e)
    {
      // The vertical captions are bitmaps sized to their controls at the time they were drawn, so
      // they are rebuilt whenever the panel, and with it the header, is resized.
      UpdateVerticalTextControls();
    }

    //---------------------------------------------------------------------------

    private RadioButton GetProjectileTypeSetterRadioButton(int iMarkerNumber, StrongholdBase.FireworksMarkerState_e eMarkerState)
    {
      // Maps a zero-based marker number and a state to that row's button in that column; marker 0
      // is the row labelled 1. Returns null for a number outside 0–7 or a state not handled here.
      switch (eMarkerState)
      {
        case StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_PROJECTILE_SOURCE:
        {
          switch (iMarkerNumber)
          {
            case 0: { return radioButtonProjectileSource1; }
            case 1: { return radioButtonProjectileSource2; }
            case 2: { return radioButtonProjectileSource3; }
            case 3: { return radioButtonProjectileSource4; }
            case 4: { return radioButtonProjectileSource5; }
            case 5: { return radioButtonProjectileSource6; }
            case 6: { return radioButtonProjectileSource7; }
            case 7: { return radioButtonProjectileSource8; }
          }

          break;
        }

        case StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_PROJECTILE_TARGET:
        {
          switch (iMarkerNumber)
          {
            case 0: { return radioButtonProjectileTarget1; }
            case 1: { return radioButtonProjectileTarget2; }
            case 2: { return radioButtonProjectileTarget3; }
            case 3: { return radioButtonProjectileTarget4; }
            case 4: { return radioButtonProjectileTarget5; }
            case 5: { return radioButtonProjectileTarget6; }
            case 6: { return radioButtonProjectileTarget7; }
            case 7: { return radioButtonProjectileTarget8; }
          }

          break;
        }

        case StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_NONE:
        {
          switch (iMarkerNumber)
          {
            case 0: { return radioButtonNone1; }
            case 1: { return radioButtonNone2; }
            case 2: { return radioButtonNone3; }
            case 3: { return radioButtonNone4; }
            case 4: { return radioButtonNone5; }
            case 5: { return radioButtonNone6; }
            case 6: { return radioButtonNone7; }
            case 7: { return radioButtonNone8; }
          }

          break;
        }
      }

      return null;
    }

    //---------------------------------------------------------------------------

    private CheckBox GetExplosionSetterCheckBox(int iMarkerNumber)
    {
      // Same zero-based mapping for the explosion column; returns null outside 0–7.
      switch (iMarkerNumber)
      {
        case 0: { return checkBoxExplosion1; }
        case 1: { return checkBoxExplosion2; }
        case 2: { return checkBoxExplosion3; }
        case 3: { return checkBoxExplosion4; }
        case 4: { return checkBoxExplosion5; }
        case 5: { return checkBoxExplosion6; }
        case 6: { return checkBoxExplosion7; }
        case 7: { return checkBoxExplosion8; }
      }

      return null;
    }

    //---------------------------------------------------------------------------

    private int GetMarkerNumberFromRadioButton(RadioButton pRadioButton)
    {
      // Inverse of GetProjectileTypeSetterRadioButton for the row: any of a row's three buttons
      // gives its zero-based marker number, and null or a button outside the table gives -1.
      if (pRadioButton != null)
      {
        if (pRadioButton == radioButtonProjectileSource1 || pRadioButton == radioButtonProjectileTarget1 || pRadioButton == radioButtonNone1)
        {
          return 0;
        }

        if (pRadioButton == radioButtonProjectileSource2 || pRadioButton == radioButtonProjectileTarget2 || pRadioButton == radioButtonNone2)
        {
          return 1;
        }

        if (pRadioButton == radioButtonProjectileSource3 || pRadioButton == radioButtonProjectileTarget3 || pRadioButton == radioButtonNone3)
        {
          return 2;
        }

        if (pRadioButton == radioButtonProjectileSource4 || pRadioButton == radioButtonProjectileTarget4 || pRadioButton == radioButtonNone4)
        {
          return 3;
        }

        if (pRadioButton == radioButtonProjectileSource5 || pRadioButton == radioButtonProjectileTarget5 || pRadioButton == radioButtonNone5)
        {
          return 4;
        }

        if (pRadioButton == radioButtonProjectileSource6 || pRadioButton == radioButtonProjectileTarget6 || pRadioButton == radioButtonNone6)
        {
          return 5;
        }

        if (pRadioButton == radioButtonProjectileSource7 || pRadioButton == radioButtonProjectileTarget7 || pRadioButton == radioButtonNone7)
        {
          return 6;
        }

        if (pRadioButton == radioButtonProjectileSource8 || pRadioButton == radioButtonProjectileTarget8 || pRadioButton == radioButtonNone8)
        {
          return 7;
        }
      }

      return -1;
    }

    //---------------------------------------------------------------------------

    private int GetMarkerNumberFromExplosionCheckBox(CheckBox pCheckBox)
    {
      // Returns -1 for null or any check box outside the explosion column.
      if (pCheckBox != null)
      {
        if (pCheckBox == checkBoxExplosion1)
        {
          return 0;
        }

        if (pCheckBox == checkBoxExplosion2)
        {
          return 1;
        }

        if (pCheckBox == checkBoxExplosion3)
        {
          return 2;
        }

        if (pCheckBox == checkBoxExplosion4)
        {
          return 3;
        }

        if (pCheckBox == checkBoxExplosion5)
        {
          return 4;
        }

        if (pCheckBox == checkBoxExplosion6)
        {
          return 5;
        }

        if (pCheckBox == checkBoxExplosion7)
        {
          return 6;
        }

        if (pCheckBox == checkBoxExplosion8)
        {
          return 7;
        }
      }

      return -1;
    }

    //---------------------------------------------------------------------------

    private StrongholdBase.FireworksMarkerState_e GetMarkerStateFromRadioButton(RadioButton pRadioButton)
    {
      // Returns the state of the column the button sits in; null or an unknown button falls back
      // to the no-fire state.
      if (pRadioButton != null)
      {
        if (pRadioButton == radioButtonProjectileSource1 || pRadioButton == radioButtonProjectileSource2 || pRadioButton == radioButtonProjectileSource3 || pRadioButton == radioButtonProjectileSource4 || pRadioButton == radioButtonProjectileSource5 || pRadioButton == radioButtonProjectileSource6 || pRadioButton == radioButtonProjectileSource7 || pRadioButton == radioButtonProjectileSource8)
        {
          return StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_PROJECTILE_SOURCE;
        }

        if (pRadioButton == radioButtonProjectileTarget1 || pRadioButton == radioButtonProjectileTarget2 || pRadioButton == radioButtonProjectileTarget3 || pRadioButton == radioButtonProjectileTarget4 || pRadioButton == radioButtonProjectileTarget5 || pRadioButton == radioButtonProjectileTarget6 || pRadioButton == radioButtonProjectileTarget7 || pRadioButton == radioButtonProjectileTarget8)
        {
          return StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_PROJECTILE_TARGET;
        }

        if (pRadioButton == radioButtonNone1 || pRadioButton == radioButtonNone2 || pRadioButton == radioButtonNone3 || pRadioButton == radioButtonNone4 || pRadioButton == radioButtonNone5 || pRadioButton == radioButtonNone6 || pRadioButton == radioButtonNone7 || pRadioButton == radioButtonNone8)
        {
          return StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_NONE;
        }
      }

      return StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_NONE;
    }

    //---------------------------------------------------------------------------

    private MapMarkerHelper.EMapMarkerColours GetSelectedColour()
    {
      // The designer checks blue at start and the four colour buttons share one container, so at
      // most one is checked; the final branch falls back to blue otherwise.
      if (radioButtonBlue.Checked)
      {
        return MapMarkerHelper.EMapMarkerColours.EMARKERCOLOURS_BLUE;
      }
      else if (radioButtonGreen.Checked)
      {
        return MapMarkerHelper.EMapMarkerColours.EMARKERCOLOURS_GREEN;
      }
      else if (radioButtonRed.Checked)
      {
        return MapMarkerHelper.EMapMarkerColours.EMARKERCOLOURS_RED;
      }
      else if (radioButtonYellow.Checked)
      {
        return MapMarkerHelper.EMapMarkerColours.EMARKERCOLOURS_YELLOW;
      }
      else
      {
        return MapMarkerHelper.EMapMarkerColours.EMARKERCOLOURS_BLUE;
      }
    }

    //---------------------------------------------------------------------------

    private void GenerateVerticalTextForControl(Control pControl)
    {
      // Create string format object for how our dynamic text should appear on the control.
      StringFormat oFormat = new StringFormat();
      oFormat.Alignment = StringAlignment.Center;
      oFormat.LineAlignment = StringAlignment.Center;
      // Text that does not fit the bitmap is cut at a word boundary.
      oFormat.Trimming = StringTrimming.Word;

      // Create bitmap the height and width of the control, but flipped. So if a control is 100 by 25, create a image that is 25 by 100
      // This effectively provides us with the ability to rotate text correctly, as we will rotate the image in the next step before
      // projecting it onto the image
      Bitmap pRotatedImage = new Bitmap(pControl.Height, pControl.Width);
      // Example: a 50 by 77 header button gets a 77 by 50 bitmap, so the caption is laid out along
      // the 77-pixel side before the rotation.
      Graphics pRotatedGraphics = Graphics.FromImage(pRotatedImage);

      // SourceCopy makes the clear and the drawing replace pixels rather than blend with what is
      // already there.
      pRotatedGraphics.CompositingMode = CompositingMode.SourceCopy;
      pRotatedGraphics.CompositingQuality = CompositingQuality.HighQuality;
      pRotatedGraphics.SmoothingMode = SmoothingMode.HighQuality;
      pRotatedGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

      // Clear the image before drawing text to it...
      Color pBackgroundColour = pControl.BackColor;
      pRotatedGraphics.Clear(pBackgroundColour);

      // We need a brush to draw our text with
      SolidBrush pForegroundBrush = new SolidBrush(pControl.ForeColor);

      // Get the string that we are going to draw onto the image
      LocalisationManager pLocalisationManager = LocalisationManager.Instance();

      if (pLocalisationManager.HasValidLanguage())
      {
        // The control's Tag holds the localisation key for its caption, as set in the designer.
        string strTextToDraw = pLocalisationManager.GetString((string)pControl.Tag);

        // Create a rectangle that is the same size as the control we are providing text for. Note this is the
        // rotated image that we are creating, so it is the same as the control's widths and heights, but flipped.
        Rectangle oImageRect = new Rectangle(0,
                                             0,
                                             pRotatedImage.Width,
                                             pRotatedImage.Height);

        RectangleF oFloatImageRect = oImageRect;

        // Draw text to the image, note how we are using the flipped image here and not the original control
        pRotatedGraphics.DrawString(strTextToDraw,
                                    pControl.Font,
                                    pForegroundBrush,
                                    oFloatImageRect,
                                    oFormat);
      }

      // Rotate the final image so it matches the control thats its for
      pRotatedImage.RotateFlip(RotateFlipType.Rotate270FlipNone);

      // Project the rotated image onto the control
      pControl.BackgroundImage = pRotatedImage;
    }

    //---------------------------------------------------------------------------

    private void UpdateVerticalTextControls()
    {
      // Only the header label and the four header buttons carry vertical text; the row labels use
      // ordinary text.
      GenerateVerticalTextForControl(labelMarkerNumber);
      GenerateVerticalTextForControl(buttonProjectileSource);
      GenerateVerticalTextForControl(buttonProjectileTarget);
      GenerateVerticalTextForControl(buttonNone);
      GenerateVerticalTextForControl(buttonExplosion);
    }

    //---------------------------------------------------------------------------

    private void UpdateProjectilesTable()
    {
      // Each row shows the fireworks settings of the marker of the selected colour with that
      // number; a row whose marker does not exist, or any row while no scene is loaded, shows
      // no fire and no explosion. The flag keeps the handlers from writing the values back.
      m_bIsUpdatingMarkerTable = true;

      // Marker numbers run 0–7 and match rows 1–8 of the table.
      for (int iMarkerNumber = 0; iMarkerNumber < 8; iMarkerNumber++)
      {
        StrongholdBase.FireworksMarkerState_e eState = StrongholdBase.FireworksMarkerState_e.FIREWORKS_MARKER_STATE_NONE;
        bool bExplosion = false;

        // The selected colour's enum value is passed as an int colour index; with the panel
        // inactive no marker is looked up and the defaults above are shown.
        MapMarkerShape pMarker = m_bIsPanelActive ? MapMarkerPanelGeneric.GetMarkerShape((int)GetSelectedColour(), iMarkerNumber) : null;
        if (pMarker != null)
        {
          unsafe
          {
            // Reads the fireworks fields straight from the marker's native instance through its
            // pointer.
            eState = pMarker.NativeInstance->m_eFireworksState;
            bExplosion = pMarker.NativeInstance->m_bFireworksExplosion;
          }
        }

        // Checking the matching button clears the other two in the row; the handlers this raises
        // return at once because the flag is set.
        GetProjectileTypeSetterRadioButton(iMarkerNumber, eState).Checked = true;
        GetExplosionSetterCheckBox(iMarkerNumber).Checked = bExplosion;
      }

      m_bIsUpdatingMarkerTable = false;
    }

    //---------------------------------------------------------------------------

    private void OnMarkerProjectileSettingChanged(object sender, EventArgs e)
    {
      // Only the button being checked is stored, as the one being cleared raises this too.
      RadioButton pRadioButton = (RadioButton)sender;
      // Edits are dropped while the table is being filled or no scene is loaded.
      if (m_bIsUpdatingMarkerTable || !m_bIsPanelActive || !pRadioButton.Checked)
      {
        return;
      }

      // Targets the marker of the currently selected colour with this row's number; if none
      // exists, the change lives only in the controls until the next refresh.
      MapMarkerShape pMarker = MapMarkerPanelGeneric.GetMarkerShape((int)GetSelectedColour(), GetMarkerNumberFromRadioButton(pRadioButton));
      if (pMarker != null)
      {
        unsafe
        {
          // The column of the checked button becomes the marker's state.
          pMarker.NativeInstance->m_eFireworksState = GetMarkerStateFromRadioButton(pRadioButton);
        }
      }
    }

    //---------------------------------------------------------------------------

    private void UpdateExplosionSettingFromCheckBox(CheckBox pCheckBox)
    {
      // Same gating as the projectile handler, but with no Checked filter, because the box's value
      // itself, on or off, is what gets stored.
      if (m_bIsUpdatingMarkerTable || !m_bIsPanelActive)
      {
        return;
      }

      MapMarkerShape pMarker = MapMarkerPanelGeneric.GetMarkerShape((int)GetSelectedColour(), GetMarkerNumberFromExplosionCheckBox(pCheckBox));
      if (pMarker != null)
      {
        unsafe
        {
          // Stores the box's current value in the marker's native explosion flag.
          pMarker.NativeInstance->m_bFireworksExplosion = pCheckBox.Checked;
        }
      }
    }

    //---------------------------------------------------------------------------
  }
}
