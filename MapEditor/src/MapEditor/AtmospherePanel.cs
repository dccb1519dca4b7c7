/*
 * Keeps two groups of picture buttons, one for time of day and one for weather, in step with the
 * map settings held by ScenarioEditor. UpdateButtons copies the settings into the buttons when a
 * scene loads and whenever the panel is shown or hidden. While it runs, m_bIsUpdating is set, so
 * the CheckedChanged handlers ignore those programmatic changes. A user click runs the matching
 * handler, which writes the chosen value back into MapSettings. UpdateLocalisationTags swaps each
 * caption for the string found under the key stored in that control's Tag.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using MapEditor.Scenario;

namespace MapEditor
{
    public class AtmospherePanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox groupBoxWeather;
        private System.Windows.Forms.RadioButton radioButtonDusk;
        private System.Windows.Forms.RadioButton radioButtonMidday;
        private System.Windows.Forms.RadioButton radioButtonNight;
        private System.Windows.Forms.RadioButton radioButtonDawn;

        private System.Windows.Forms.GroupBox groupBoxTimeOfDay;
        private System.Windows.Forms.RadioButton radioButtonClear;
        private System.Windows.Forms.RadioButton radioButtonStormy;
        private System.Windows.Forms.RadioButton radioButtonRainy;
        private System.Windows.Forms.RadioButton radioButtonSunny;
        private System.ComponentModel.Container components;
        /// <summary>
        /// True only while UpdateButtons is copying settings into the buttons. Both handlers test
        /// it first, so programmatic Checked changes are not written back into the settings they
        /// were just read from.
        /// </summary>
        private bool m_bIsUpdating;



        public AtmospherePanel()
        {
            m_bIsUpdating = false;
            // If InitializeComponent throws, Dispose releases any controls already created before
            // the exception is rethrown.
            try
            {
                InitializeComponent();
            }
            catch
            {
                Dispose();
                throw;
            }
        }


        /// <summary>
        /// Called after a scene loads, so the buttons show that scene's time of day and weather
        /// rather than the previous scene's.
        /// </summary>
        public void OnSceneLoaded()
        {
            UpdateButtons();
         }


        public void OnSceneUnloading()
        {
        }


        public void UpdateLocalisationTags()
        {
            LocalisationManager xLocManager = LocalisationManager.Instance();

            // Without a valid language, the captions set in InitializeComponent stay as they are.
            if(xLocManager.HasValidLanguage() == true)
            {
                // Each Tag was set in InitializeComponent to a localisation key, for example
                // "PANEL_ATMOSPHERE_TIME_OF_DAY", which is used here to look up the caption.
                groupBoxTimeOfDay.Text = xLocManager.GetString((string)groupBoxTimeOfDay.Tag);
                radioButtonDawn.Text = xLocManager.GetString((string)radioButtonDawn.Tag);
                radioButtonMidday.Text = xLocManager.GetString((string)radioButtonMidday.Tag);
                radioButtonDusk.Text = xLocManager.GetString((string)radioButtonDusk.Tag);
                radioButtonNight.Text = xLocManager.GetString((string)radioButtonNight.Tag);
                groupBoxWeather.Text = xLocManager.GetString((string)groupBoxWeather.Tag);
                radioButtonClear.Text = xLocManager.GetString((string)radioButtonClear.Tag);
                radioButtonStormy.Text = xLocManager.GetString((string)radioButtonStormy.Tag);
                radioButtonSunny.Text = xLocManager.GetString((string)radioButtonSunny.Tag);
                radioButtonRainy.Text = xLocManager.GetString((string)radioButtonRainy.Tag);
            }
        }


        protected override void Dispose(bool bDisposing)
        {
            // The components container is disposed only on an explicit Dispose call, not when
            // bDisposing is false.
            if (bDisposing)
            {
                // Clean up any resources being used.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(bDisposing);
        }
        
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtmospherePanel));
            this.groupBoxWeather = new System.Windows.Forms.GroupBox();
            this.radioButtonStormy = new System.Windows.Forms.RadioButton();
            this.radioButtonRainy = new System.Windows.Forms.RadioButton();
            this.radioButtonSunny = new System.Windows.Forms.RadioButton();
            this.radioButtonClear = new System.Windows.Forms.RadioButton();
            this.groupBoxTimeOfDay = new System.Windows.Forms.GroupBox();
            this.radioButtonDusk = new System.Windows.Forms.RadioButton();
            this.radioButtonNight = new System.Windows.Forms.RadioButton();
            this.radioButtonMidday = new System.Windows.Forms.RadioButton();
            this.radioButtonDawn = new System.Windows.Forms.RadioButton();
            this.groupBoxWeather.SuspendLayout();
            this.groupBoxTimeOfDay.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxWeather
            // 
            this.groupBoxWeather.Controls.Add(this.radioButtonStormy);
            this.groupBoxWeather.Controls.Add(this.radioButtonRainy);
            this.groupBoxWeather.Controls.Add(this.radioButtonSunny);
            this.groupBoxWeather.Controls.Add(this.radioButtonClear);
            this.groupBoxWeather.Location = new System.Drawing.Point(9, 220);
            this.groupBoxWeather.Name = "groupBoxWeather";
            this.groupBoxWeather.Size = new System.Drawing.Size(233, 195);
            this.groupBoxWeather.TabIndex = 8;
            this.groupBoxWeather.TabStop = false;
            this.groupBoxWeather.Tag = "PANEL_ATMOSPHERE_WEATHER";
            this.groupBoxWeather.Text = "Weather";
            // 
            // radioButtonStormy
            // 
            this.radioButtonStormy.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonStormy.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStormy.Image")));
            this.radioButtonStormy.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonStormy.Location = new System.Drawing.Point(120, 19);
            this.radioButtonStormy.Name = "radioButtonStormy";
            this.radioButtonStormy.Size = new System.Drawing.Size(108, 80);
            this.radioButtonStormy.TabIndex = 4;
            this.radioButtonStormy.TabStop = true;
            this.radioButtonStormy.Tag = "PANEL_ATMOSPHERE_STORMY";
            this.radioButtonStormy.Text = "Stormy";
            this.radioButtonStormy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonStormy.UseVisualStyleBackColor = true;
            this.radioButtonStormy.CheckedChanged += new System.EventHandler(this.OnWeatherSettingChanged);
            // 
            // radioButtonRainy
            // 
            this.radioButtonRainy.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRainy.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRainy.Image")));
            this.radioButtonRainy.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonRainy.Location = new System.Drawing.Point(120, 105);
            this.radioButtonRainy.Name = "radioButtonRainy";
            this.radioButtonRainy.Size = new System.Drawing.Size(108, 80);
            this.radioButtonRainy.TabIndex = 3;
            this.radioButtonRainy.TabStop = true;
            this.radioButtonRainy.Tag = "PANEL_ATMOSPHERE_RAINY";
            this.radioButtonRainy.Text = "Rainy";
            this.radioButtonRainy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonRainy.UseVisualStyleBackColor = true;
            this.radioButtonRainy.CheckedChanged += new System.EventHandler(this.OnWeatherSettingChanged);
            // 
            // radioButtonSunny
            // 
            this.radioButtonSunny.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSunny.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSunny.Image")));
            this.radioButtonSunny.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonSunny.Location = new System.Drawing.Point(6, 105);
            this.radioButtonSunny.Name = "radioButtonSunny";
            this.radioButtonSunny.Size = new System.Drawing.Size(108, 80);
            this.radioButtonSunny.TabIndex = 2;
            this.radioButtonSunny.TabStop = true;
            this.radioButtonSunny.Tag = "PANEL_ATMOSPHERE_SUNNY";
            this.radioButtonSunny.Text = "Sunny";
            this.radioButtonSunny.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonSunny.UseVisualStyleBackColor = true;
            this.radioButtonSunny.CheckedChanged += new System.EventHandler(this.OnWeatherSettingChanged);
            // 
            // radioButtonClear
            // 
            this.radioButtonClear.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonClear.Image")));
            this.radioButtonClear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonClear.Location = new System.Drawing.Point(6, 19);
            this.radioButtonClear.Name = "radioButtonClear";
            this.radioButtonClear.Size = new System.Drawing.Size(108, 80);
            this.radioButtonClear.TabIndex = 1;
            this.radioButtonClear.TabStop = true;
            this.radioButtonClear.Tag = "PANEL_ATMOSPHERE_CLEAR";
            this.radioButtonClear.Text = "Clear";
            this.radioButtonClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonClear.UseVisualStyleBackColor = true;
            this.radioButtonClear.CheckedChanged += new System.EventHandler(this.OnWeatherSettingChanged);
            // 
            // groupBoxTimeOfDay
            // 
            this.groupBoxTimeOfDay.Controls.Add(this.radioButtonDusk);
            this.groupBoxTimeOfDay.Controls.Add(this.radioButtonNight);
            this.groupBoxTimeOfDay.Controls.Add(this.radioButtonMidday);
            this.groupBoxTimeOfDay.Controls.Add(this.radioButtonDawn);
            this.groupBoxTimeOfDay.Location = new System.Drawing.Point(9, 19);
            this.groupBoxTimeOfDay.Name = "groupBoxTimeOfDay";
            this.groupBoxTimeOfDay.Size = new System.Drawing.Size(233, 195);
            this.groupBoxTimeOfDay.TabIndex = 7;
            this.groupBoxTimeOfDay.TabStop = false;
            this.groupBoxTimeOfDay.Tag = "PANEL_ATMOSPHERE_TIME_OF_DAY";
            this.groupBoxTimeOfDay.Text = "Time of Day";
            // 
            // radioButtonDusk
            // 
            this.radioButtonDusk.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonDusk.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDusk.Image")));
            this.radioButtonDusk.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonDusk.Location = new System.Drawing.Point(6, 105);
            this.radioButtonDusk.Name = "radioButtonDusk";
            this.radioButtonDusk.Size = new System.Drawing.Size(108, 80);
            this.radioButtonDusk.TabIndex = 3;
            this.radioButtonDusk.TabStop = true;
            this.radioButtonDusk.Tag = "PANEL_ATMOSPHERE_DUSK";
            this.radioButtonDusk.Text = "Dusk";
            this.radioButtonDusk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonDusk.UseVisualStyleBackColor = true;
            this.radioButtonDusk.CheckedChanged += new System.EventHandler(this.OnTimeOfDaySettingChanged);
            // 
            // radioButtonNight
            // 
            this.radioButtonNight.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonNight.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNight.Image")));
            this.radioButtonNight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonNight.Location = new System.Drawing.Point(120, 105);
            this.radioButtonNight.Name = "radioButtonNight";
            this.radioButtonNight.Size = new System.Drawing.Size(108, 80);
            this.radioButtonNight.TabIndex = 2;
            this.radioButtonNight.TabStop = true;
            this.radioButtonNight.Tag = "PANEL_ATMOSPHERE_NIGHT";
            this.radioButtonNight.Text = "Night";
            this.radioButtonNight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonNight.UseVisualStyleBackColor = true;
            this.radioButtonNight.CheckedChanged += new System.EventHandler(this.OnTimeOfDaySettingChanged);
            // 
            // radioButtonMidday
            // 
            this.radioButtonMidday.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonMidday.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMidday.Image")));
            this.radioButtonMidday.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonMidday.Location = new System.Drawing.Point(120, 19);
            this.radioButtonMidday.Name = "radioButtonMidday";
            this.radioButtonMidday.Size = new System.Drawing.Size(108, 80);
            this.radioButtonMidday.TabIndex = 1;
            this.radioButtonMidday.TabStop = true;
            this.radioButtonMidday.Tag = "PANEL_ATMOSPHERE_MIDDAY";
            this.radioButtonMidday.Text = "Midday";
            this.radioButtonMidday.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonMidday.UseVisualStyleBackColor = true;
            this.radioButtonMidday.CheckedChanged += new System.EventHandler(this.OnTimeOfDaySettingChanged);
            // 
            // radioButtonDawn
            // 
            this.radioButtonDawn.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonDawn.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDawn.Image")));
            this.radioButtonDawn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonDawn.Location = new System.Drawing.Point(6, 19);
            this.radioButtonDawn.Name = "radioButtonDawn";
            this.radioButtonDawn.Size = new System.Drawing.Size(108, 80);
            this.radioButtonDawn.TabIndex = 0;
            this.radioButtonDawn.TabStop = true;
            this.radioButtonDawn.Tag = "PANEL_ATMOSPHERE_DAWN";
            this.radioButtonDawn.Text = "Dawn";
            this.radioButtonDawn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonDawn.UseVisualStyleBackColor = true;
            this.radioButtonDawn.CheckedChanged += new System.EventHandler(this.OnTimeOfDaySettingChanged);
            // 
            // AtmospherePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxWeather);
            this.Controls.Add(this.groupBoxTimeOfDay);
            this.Name = "AtmospherePanel";
            this.Size = new System.Drawing.Size(251, 437);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.groupBoxWeather.ResumeLayout(false);
            this.groupBoxTimeOfDay.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Clicking Dusk while Dawn is checked raises CheckedChanged twice within the group: once
        /// for Dawn, now unchecked, which the Checked test skips, and once for Dusk, which sets
        /// TimeOfDay to TOD_DUSK.
        /// </summary>
        void OnTimeOfDaySettingChanged(object sender, EventArgs e)
        {
            if (m_bIsUpdating == false)
            {
                RadioButton xRadioButton = (RadioButton)sender;

                if (xRadioButton != null && xRadioButton.Checked == true)
                {
                    MapSettings xMapSettings = ScenarioEditor.Instance().GetMapSettings();

                    // With no map settings available, a click changes only the buttons and nothing
                    // is stored.
                    if(xMapSettings != null)
                    {
                        if( xRadioButton == radioButtonDawn )
                            xMapSettings.TimeOfDay = MapSettings.EToD.TOD_DAWN;
                        else if (xRadioButton == radioButtonMidday)
                            xMapSettings.TimeOfDay = MapSettings.EToD.TOD_MIDDAY;
                        else if (xRadioButton == radioButtonDusk)
                            xMapSettings.TimeOfDay = MapSettings.EToD.TOD_DUSK;
                        else if (xRadioButton == radioButtonNight)
                            xMapSettings.TimeOfDay = MapSettings.EToD.TOD_NIGHT;
                    }               
                }
            }
        }
        
        
        /// <summary>
        /// Follows the same pattern as OnTimeOfDaySettingChanged for the weather group. The
        /// m_bIsUpdating guard is what stops UpdateButtons from triggering a write back here.
        /// </summary>
        void OnWeatherSettingChanged(object sender, EventArgs e)
        {
            if (m_bIsUpdating == false)
            {
                RadioButton xRadioButton = (RadioButton)sender;

                if (xRadioButton != null && xRadioButton.Checked == true)
                {
                    MapSettings xMapSettings = ScenarioEditor.Instance().GetMapSettings();

                    if (xMapSettings != null)
                    {
                        if (xRadioButton == radioButtonClear)
                            xMapSettings.WeatherCondition = MapSettings.EWeatherCondition.WC_CLEAR;
                        else if (xRadioButton == radioButtonStormy)
                            xMapSettings.WeatherCondition = MapSettings.EWeatherCondition.WC_STORMY;
                        else if (xRadioButton == radioButtonRainy)
                            xMapSettings.WeatherCondition = MapSettings.EWeatherCondition.WC_RAINY;
                        else if (xRadioButton == radioButtonSunny)
                            xMapSettings.WeatherCondition = MapSettings.EWeatherCondition.WC_SUNNY;
                    }
                }
            }
        }


        /// <summary>
        /// VisibleChanged fires on both hide and show, and the buttons are refreshed either way.
        /// This picks up any settings changed while the panel was not visible.
        /// </summary>
        void OnVisibilityChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }


        /// <summary>
        /// Checking one button clears the other buttons in its group box, because each group box is
        /// their container. Only the time-of-day switch and the weather switch are needed to set
        /// the whole display.
        /// </summary>
        void UpdateButtons()
        {
            // Set before any Checked assignment, because every assignment raises CheckedChanged
            // synchronously.
            m_bIsUpdating = true;

            MapSettings xMapSettings = ScenarioEditor.Instance().GetMapSettings();

            if(xMapSettings != null)
            {
                    // Time of day
                    switch (xMapSettings.TimeOfDay)
                    {
                        // A TimeOfDay value that matches none of the four cases leaves the group's
                        // buttons as they were.
                        case MapSettings.EToD.TOD_NIGHT: radioButtonNight.Checked = true; break;
                        case MapSettings.EToD.TOD_DAWN: radioButtonDawn.Checked = true; break;
                        case MapSettings.EToD.TOD_MIDDAY: radioButtonMidday.Checked = true; break;
                        case MapSettings.EToD.TOD_DUSK: radioButtonDusk.Checked = true; break;
                    }

                    // Weather condition
                    switch (xMapSettings.WeatherCondition)
                    {
                        case MapSettings.EWeatherCondition.WC_CLEAR: radioButtonClear.Checked = true; break;
                        case MapSettings.EWeatherCondition.WC_STORMY: radioButtonStormy.Checked = true; break;
                        case MapSettings.EWeatherCondition.WC_RAINY: radioButtonRainy.Checked = true; break;
                        case MapSettings.EWeatherCondition.WC_SUNNY: radioButtonSunny.Checked = true; break;
                    }
            }

            // Cleared once all assignments are done, so later user clicks reach MapSettings again.
            m_bIsUpdating = false;
        }

    }
}
