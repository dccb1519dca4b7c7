/*
 * Edits one scenario event in place through a fixed-size dialog: whether it is a standard or
 * objective event, its objective options, its day timing, and its lists of conditions (triggers)
 * and actions, with the selected unit's parameters shown in a side panel. The constructor builds
 * the controls, fills the template combos and unit lists, copies the event's settings into the
 * controls, localises the labels and only then sets m_bIsInitialised. After that, the handlers
 * write each change straight back into the event. Selecting a unit in either list makes that list
 * the active one, and RepopulateParametersArea rebuilds the parameter boxes for its selection. A
 * parameter edit that other parameters depend on triggers another rebuild.
 */
#region USING STATEMENTS
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MapEditor
{
	public partial class EventEditorDialog : Form
	{
		#region MEMBER VARIABLES
		/// <summary>
		/// The event being edited; handlers write each user change into this object as it happens.
		/// </summary>
		protected Scenario.Event m_pEvent;
		/// <summary>
		/// Which list box currently feeds the parameter panel.
		/// </summary>
		enum EActiveControl
		{
			TRIGGER_LIST,
			ACTION_LIST
		};

		/// <summary>
		/// False while the constructor fills controls, so the day handlers do not write the values
		/// being loaded back into the event.
		/// </summary>
		bool m_bIsInitialised;
		/// <summary>
		/// Set by whichever list box last changed selection; RepopulateParametersArea switches on
		/// it.
		/// </summary>
		EActiveControl m_eActiveControl;
		/// <summary>
		/// A single delegate, created once and handed to every parameter control, so each parameter
		/// edit reaches OnParameterValueChanged.
		/// </summary>
		private ParameterChangeHandler m_pParamChangeHandler;

		private System.Windows.Forms.ListBox listBoxTriggers;
		private System.Windows.Forms.ListBox listBoxActions;
		private System.Windows.Forms.ComboBox comboBoxActionTemplates;
		private System.Windows.Forms.Button buttonAddCondition;
		private System.Windows.Forms.Button buttonAddAction;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.NumericUpDown numericUpDownDay;
		private System.Windows.Forms.Label labelDay;
		private System.Windows.Forms.ComboBox comboBoxDayInterpretation;
		private System.Windows.Forms.GroupBox groupBoxTiming;
		private System.Windows.Forms.GroupBox groupBoxConditions;
		private System.Windows.Forms.GroupBox groupBoxActions;
		private System.Windows.Forms.GroupBox groupBoxParams;
		private System.Windows.Forms.Button buttonRemoveAction;
		private System.Windows.Forms.Button buttonRemoveCondition;
		private System.Windows.Forms.ComboBox comboBoxTriggerTemplates;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panelParameters;
		private System.Windows.Forms.GroupBox groupBoxEventType;
		private System.Windows.Forms.TextBox textBoxObjectiveDescription;
		private System.Windows.Forms.RadioButton radioButtonEventTypeStandard;
		private System.Windows.Forms.RadioButton radioButtonEventTypeObjective;

		private System.Windows.Forms.CheckBox checkBoxObjectiveStartsActive;
		private System.Windows.Forms.GroupBox groupBoxObjectivesOptions;
		private System.Windows.Forms.CheckBox checkBoxOverrideObjectiveDescription;
		private System.Windows.Forms.ComboBox comboBoxObjectiveType;
		private System.Windows.Forms.CheckBox checkBoxShowObjectiveInHUD;
		private System.Windows.Forms.Button buttonObjectiveIcon;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		#region CONSTRUCTION
		/// <summary>
		/// CSTOR
		/// </summary>
		public EventEditorDialog(Scenario.Event pEvent)
		{
			// The event is stored before InitializeComponent, since the Init and Populate calls
			// below read it.
			m_pEvent = pEvent;
			m_bIsInitialised = false;
			m_eActiveControl = EActiveControl.TRIGGER_LIST;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must exist before any parameter boxes are created, because CreateParameterBoxes
			// passes it to each new control.
			m_pParamChangeHandler = new ParameterChangeHandler(OnParameterValueChanged);

			PopulateWithTemplates();
			PopulateWithTriggersAndActions();
			// Setting the radio buttons and check boxes here fires their changed handlers, which
			// write the same values back into the event.
			InitEventType();
			InitDayWidgets();
			InitObjectiveTypeControl();
			// Needs the icon button from InitializeComponent; the text it sets is already
			// localised, so UpdateLocalisationTags does not touch it.
			UpdateObjectiveIconButton();

			UpdateLocalisationTags();

			// lock the size of the dialog
			Size xSize = Size;
			// Equal minimum and maximum sizes stop the user from resizing the dialog.
			MinimumSize = xSize;
			MaximumSize = xSize;

			// From here on, OnDayChanged and OnDayInterpChanged write to the event.
			m_bIsInitialised = true;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when called from Dispose rather than
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		/// <summary>
		/// Messages with id 0xa3 are dropped without any handling; every other message goes to the
		/// base form.
		/// </summary>
		protected override void WndProc(ref Message xMessage)
		{
			if (xMessage.Msg != 0xa3)
			{
				base.WndProc(ref xMessage);
			}
		}

		#region Windows Form Designer generated code
	/// <summary>
	/// Each control's Tag holds the localisation key that UpdateLocalisationTags looks up, and its
	/// Text is the fallback when no language is loaded. KeyPreview lets OnKeyDown see Escape before
	/// the focused control does, and Enter triggers the OK button.
	/// </summary>
	private void InitializeComponent()
		{
            this.listBoxTriggers = new System.Windows.Forms.ListBox();
            this.listBoxActions = new System.Windows.Forms.ListBox();
            this.comboBoxTriggerTemplates = new System.Windows.Forms.ComboBox();
            this.comboBoxActionTemplates = new System.Windows.Forms.ComboBox();
            this.buttonAddCondition = new System.Windows.Forms.Button();
            this.buttonAddAction = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.numericUpDownDay = new System.Windows.Forms.NumericUpDown();
            this.labelDay = new System.Windows.Forms.Label();
            this.comboBoxDayInterpretation = new System.Windows.Forms.ComboBox();
            this.groupBoxTiming = new System.Windows.Forms.GroupBox();
            this.groupBoxConditions = new System.Windows.Forms.GroupBox();
            this.buttonRemoveCondition = new System.Windows.Forms.Button();
            this.groupBoxActions = new System.Windows.Forms.GroupBox();
            this.buttonRemoveAction = new System.Windows.Forms.Button();
            this.groupBoxParams = new System.Windows.Forms.GroupBox();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEventType = new System.Windows.Forms.GroupBox();
            this.groupBoxObjectivesOptions = new System.Windows.Forms.GroupBox();
            this.buttonObjectiveIcon = new System.Windows.Forms.Button();
            this.checkBoxShowObjectiveInHUD = new System.Windows.Forms.CheckBox();
            this.comboBoxObjectiveType = new System.Windows.Forms.ComboBox();
            this.checkBoxOverrideObjectiveDescription = new System.Windows.Forms.CheckBox();
            this.textBoxObjectiveDescription = new System.Windows.Forms.TextBox();
            this.checkBoxObjectiveStartsActive = new System.Windows.Forms.CheckBox();
            this.radioButtonEventTypeStandard = new System.Windows.Forms.RadioButton();
            this.radioButtonEventTypeObjective = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDay)).BeginInit();
            this.groupBoxTiming.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.groupBoxActions.SuspendLayout();
            this.groupBoxParams.SuspendLayout();
            this.groupBoxEventType.SuspendLayout();
            this.groupBoxObjectivesOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxTriggers
            // 
            this.listBoxTriggers.FormattingEnabled = true;
            this.listBoxTriggers.Location = new System.Drawing.Point(11, 49);
            this.listBoxTriggers.Name = "listBoxTriggers";
            this.listBoxTriggers.Size = new System.Drawing.Size(236, 95);
            this.listBoxTriggers.TabIndex = 0;
            this.listBoxTriggers.SelectedIndexChanged += new System.EventHandler(this.OnTriggerListBoxSelectionChanged);
            // 
            // listBoxActions
            // 
            this.listBoxActions.FormattingEnabled = true;
            this.listBoxActions.Location = new System.Drawing.Point(10, 49);
            this.listBoxActions.Name = "listBoxActions";
            this.listBoxActions.Size = new System.Drawing.Size(237, 95);
            this.listBoxActions.TabIndex = 2;
            this.listBoxActions.SelectedIndexChanged += new System.EventHandler(this.OnActionListBoxSelectionChanged);
            // 
            // comboBoxTriggerTemplates
            // 
            this.comboBoxTriggerTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerTemplates.FormattingEnabled = true;
            this.comboBoxTriggerTemplates.Location = new System.Drawing.Point(11, 20);
            this.comboBoxTriggerTemplates.Name = "comboBoxTriggerTemplates";
            this.comboBoxTriggerTemplates.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTriggerTemplates.TabIndex = 4;
            // 
            // comboBoxActionTemplates
            // 
            this.comboBoxActionTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxActionTemplates.FormattingEnabled = true;
            this.comboBoxActionTemplates.Location = new System.Drawing.Point(10, 20);
            this.comboBoxActionTemplates.Name = "comboBoxActionTemplates";
            this.comboBoxActionTemplates.Size = new System.Drawing.Size(150, 21);
            this.comboBoxActionTemplates.TabIndex = 5;
            // 
            // buttonAddCondition
            // 
            this.buttonAddCondition.Location = new System.Drawing.Point(163, 16);
            this.buttonAddCondition.Name = "buttonAddCondition";
            this.buttonAddCondition.Size = new System.Drawing.Size(84, 28);
            this.buttonAddCondition.TabIndex = 6;
            this.buttonAddCondition.Tag = "DIALOG_EVENT_ADD_CONDITION";
            this.buttonAddCondition.Text = "Add Condition";
            this.buttonAddCondition.UseVisualStyleBackColor = true;
            this.buttonAddCondition.Click += new System.EventHandler(this.OnAddTrigger);
            // 
            // buttonAddAction
            // 
            this.buttonAddAction.Location = new System.Drawing.Point(163, 16);
            this.buttonAddAction.Name = "buttonAddAction";
            this.buttonAddAction.Size = new System.Drawing.Size(84, 28);
            this.buttonAddAction.TabIndex = 7;
            this.buttonAddAction.Tag = "DIALOG_EVENT_ADD_ACTION";
            this.buttonAddAction.Text = "Add Action";
            this.buttonAddAction.UseVisualStyleBackColor = true;
            this.buttonAddAction.Click += new System.EventHandler(this.OnAddAction);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(50, 713);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Tag = "DIALOG_OK";
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(144, 713);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Tag = "DIALOG_CANCEL";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // numericUpDownDay
            // 
            this.numericUpDownDay.Location = new System.Drawing.Point(181, 30);
            this.numericUpDownDay.Name = "numericUpDownDay";
            this.numericUpDownDay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownDay.Size = new System.Drawing.Size(57, 20);
            this.numericUpDownDay.TabIndex = 12;
            this.numericUpDownDay.ValueChanged += new System.EventHandler(this.OnDayChanged);
            // 
            // labelDay
            // 
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new System.Drawing.Point(146, 32);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new System.Drawing.Size(29, 13);
            this.labelDay.TabIndex = 13;
            this.labelDay.Tag = "DIALOG_EVENT_DAY";
            this.labelDay.Text = "DAY";
            // 
            // comboBoxDayInterpretation
            // 
            this.comboBoxDayInterpretation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDayInterpretation.FormattingEnabled = true;
            this.comboBoxDayInterpretation.Location = new System.Drawing.Point(24, 29);
            this.comboBoxDayInterpretation.Name = "comboBoxDayInterpretation";
            this.comboBoxDayInterpretation.Size = new System.Drawing.Size(116, 21);
            this.comboBoxDayInterpretation.TabIndex = 14;
            this.comboBoxDayInterpretation.SelectionChangeCommitted += new System.EventHandler(this.OnDayInterpChanged);
            // 
            // groupBoxTiming
            // 
            this.groupBoxTiming.Controls.Add(this.comboBoxDayInterpretation);
            this.groupBoxTiming.Controls.Add(this.numericUpDownDay);
            this.groupBoxTiming.Controls.Add(this.labelDay);
            this.groupBoxTiming.Location = new System.Drawing.Point(5, 236);
            this.groupBoxTiming.Name = "groupBoxTiming";
            this.groupBoxTiming.Size = new System.Drawing.Size(258, 64);
            this.groupBoxTiming.TabIndex = 15;
            this.groupBoxTiming.TabStop = false;
            this.groupBoxTiming.Tag = "DIALOG_EVENT_TIMING";
            this.groupBoxTiming.Text = "Timing";
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.Controls.Add(this.buttonRemoveCondition);
            this.groupBoxConditions.Controls.Add(this.comboBoxTriggerTemplates);
            this.groupBoxConditions.Controls.Add(this.buttonAddCondition);
            this.groupBoxConditions.Controls.Add(this.listBoxTriggers);
            this.groupBoxConditions.Location = new System.Drawing.Point(5, 306);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Size = new System.Drawing.Size(258, 189);
            this.groupBoxConditions.TabIndex = 16;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Tag = "DIALOG_EVENT_CONDITIONS";
            this.groupBoxConditions.Text = "Conditions";
            // 
            // buttonRemoveCondition
            // 
            this.buttonRemoveCondition.Location = new System.Drawing.Point(10, 148);
            this.buttonRemoveCondition.Name = "buttonRemoveCondition";
            this.buttonRemoveCondition.Size = new System.Drawing.Size(237, 35);
            this.buttonRemoveCondition.TabIndex = 9;
            this.buttonRemoveCondition.Tag = "DIALOG_EVENT_REMOVE_CONDITION";
            this.buttonRemoveCondition.Text = "Remove Condition";
            this.buttonRemoveCondition.UseVisualStyleBackColor = true;
            this.buttonRemoveCondition.Click += new System.EventHandler(this.OnDeleteTrigger);
            // 
            // groupBoxActions
            // 
            this.groupBoxActions.Controls.Add(this.buttonRemoveAction);
            this.groupBoxActions.Controls.Add(this.buttonAddAction);
            this.groupBoxActions.Controls.Add(this.listBoxActions);
            this.groupBoxActions.Controls.Add(this.comboBoxActionTemplates);
            this.groupBoxActions.Location = new System.Drawing.Point(5, 500);
            this.groupBoxActions.Name = "groupBoxActions";
            this.groupBoxActions.Size = new System.Drawing.Size(258, 189);
            this.groupBoxActions.TabIndex = 17;
            this.groupBoxActions.TabStop = false;
            this.groupBoxActions.Tag = "DIALOG_EVENT_ACTIONS";
            this.groupBoxActions.Text = "Actions";
            // 
            // buttonRemoveAction
            // 
            this.buttonRemoveAction.Location = new System.Drawing.Point(10, 148);
            this.buttonRemoveAction.Name = "buttonRemoveAction";
            this.buttonRemoveAction.Size = new System.Drawing.Size(237, 35);
            this.buttonRemoveAction.TabIndex = 8;
            this.buttonRemoveAction.Tag = "DIALOG_EVENT_REMOVE_ACTION";
            this.buttonRemoveAction.Text = "Remove Action";
            this.buttonRemoveAction.UseVisualStyleBackColor = true;
            this.buttonRemoveAction.Click += new System.EventHandler(this.OnDeleteAction);
            // 
            // groupBoxParams
            // 
            this.groupBoxParams.Controls.Add(this.panelParameters);
            this.groupBoxParams.Location = new System.Drawing.Point(270, 12);
            this.groupBoxParams.Name = "groupBoxParams";
            this.groupBoxParams.Size = new System.Drawing.Size(817, 724);
            this.groupBoxParams.TabIndex = 18;
            this.groupBoxParams.TabStop = false;
            this.groupBoxParams.Tag = "DIALOG_EVENT_PARAMETERS";
            this.groupBoxParams.Text = "Parameters";
            // 
            // panelParameters
            // 
            this.panelParameters.Location = new System.Drawing.Point(6, 18);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(805, 700);
            this.panelParameters.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBoxEventType
            // 
            this.groupBoxEventType.Controls.Add(this.groupBoxObjectivesOptions);
            this.groupBoxEventType.Controls.Add(this.radioButtonEventTypeStandard);
            this.groupBoxEventType.Controls.Add(this.radioButtonEventTypeObjective);
            this.groupBoxEventType.Location = new System.Drawing.Point(5, 12);
            this.groupBoxEventType.Name = "groupBoxEventType";
            this.groupBoxEventType.Size = new System.Drawing.Size(258, 218);
            this.groupBoxEventType.TabIndex = 19;
            this.groupBoxEventType.TabStop = false;
            this.groupBoxEventType.Tag = "DIALOG_EVENT_EVENT_TYPE";
            this.groupBoxEventType.Text = "Event Type";
            // 
            // groupBoxObjectivesOptions
            // 
            this.groupBoxObjectivesOptions.Controls.Add(this.buttonObjectiveIcon);
            this.groupBoxObjectivesOptions.Controls.Add(this.checkBoxShowObjectiveInHUD);
            this.groupBoxObjectivesOptions.Controls.Add(this.comboBoxObjectiveType);
            this.groupBoxObjectivesOptions.Controls.Add(this.checkBoxOverrideObjectiveDescription);
            this.groupBoxObjectivesOptions.Controls.Add(this.textBoxObjectiveDescription);
            this.groupBoxObjectivesOptions.Controls.Add(this.checkBoxObjectiveStartsActive);
            this.groupBoxObjectivesOptions.Location = new System.Drawing.Point(6, 42);
            this.groupBoxObjectivesOptions.Name = "groupBoxObjectivesOptions";
            this.groupBoxObjectivesOptions.Size = new System.Drawing.Size(246, 170);
            this.groupBoxObjectivesOptions.TabIndex = 5;
            this.groupBoxObjectivesOptions.TabStop = false;
            this.groupBoxObjectivesOptions.Tag = "DIALOG_EVENT_OBJECTIVE_OPTIONS";
            this.groupBoxObjectivesOptions.Text = "Objective Options";
            // 
            // buttonObjectiveIcon
            // 
            this.buttonObjectiveIcon.Location = new System.Drawing.Point(186, 22);
            this.buttonObjectiveIcon.Name = "buttonObjectiveIcon";
            this.buttonObjectiveIcon.Size = new System.Drawing.Size(50, 50);
            this.buttonObjectiveIcon.TabIndex = 8;
            this.buttonObjectiveIcon.Tag = "DIALOG_EVENT_ICON";
            this.buttonObjectiveIcon.Text = "Icon";
            this.buttonObjectiveIcon.UseVisualStyleBackColor = true;
            this.buttonObjectiveIcon.Click += new System.EventHandler(this.OnIconButtonClicked);
            // 
            // checkBoxShowObjectiveInHUD
            // 
            this.checkBoxShowObjectiveInHUD.AutoSize = true;
            this.checkBoxShowObjectiveInHUD.Location = new System.Drawing.Point(13, 80);
            this.checkBoxShowObjectiveInHUD.Name = "checkBoxShowObjectiveInHUD";
            this.checkBoxShowObjectiveInHUD.Size = new System.Drawing.Size(121, 17);
            this.checkBoxShowObjectiveInHUD.TabIndex = 7;
            this.checkBoxShowObjectiveInHUD.Tag = "DIALOG_EVENT_SHOW_GRAPH_IN_HUD";
            this.checkBoxShowObjectiveInHUD.Text = "Show graph in HUD";
            this.checkBoxShowObjectiveInHUD.UseVisualStyleBackColor = true;
            this.checkBoxShowObjectiveInHUD.CheckedChanged += new System.EventHandler(this.OnObjectiveShowingInHUDChecked);
            // 
            // comboBoxObjectiveType
            // 
            this.comboBoxObjectiveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxObjectiveType.FormattingEnabled = true;
            this.comboBoxObjectiveType.Location = new System.Drawing.Point(18, 22);
            this.comboBoxObjectiveType.Name = "comboBoxObjectiveType";
            this.comboBoxObjectiveType.Size = new System.Drawing.Size(116, 21);
            this.comboBoxObjectiveType.TabIndex = 6;
            this.comboBoxObjectiveType.SelectionChangeCommitted += new System.EventHandler(this.OnObjectiveTypeChanged);
            // 
            // checkBoxOverrideObjectiveDescription
            // 
            this.checkBoxOverrideObjectiveDescription.AutoSize = true;
            this.checkBoxOverrideObjectiveDescription.Location = new System.Drawing.Point(13, 112);
            this.checkBoxOverrideObjectiveDescription.Name = "checkBoxOverrideObjectiveDescription";
            this.checkBoxOverrideObjectiveDescription.Size = new System.Drawing.Size(170, 17);
            this.checkBoxOverrideObjectiveDescription.TabIndex = 5;
            this.checkBoxOverrideObjectiveDescription.Tag = "DIALOG_EVENT_OVERRIDE_OBJECTIVE_DESCRIPTION";
            this.checkBoxOverrideObjectiveDescription.Text = "Override Objective Description";
            this.checkBoxOverrideObjectiveDescription.UseVisualStyleBackColor = true;
            this.checkBoxOverrideObjectiveDescription.CheckedChanged += new System.EventHandler(this.OnOverridingObjectiveDescriptionChecked);
            // 
            // textBoxObjectiveDescription
            // 
            this.textBoxObjectiveDescription.Location = new System.Drawing.Point(6, 134);
            this.textBoxObjectiveDescription.Multiline = true;
            this.textBoxObjectiveDescription.Name = "textBoxObjectiveDescription";
            this.textBoxObjectiveDescription.Size = new System.Drawing.Size(230, 30);
            this.textBoxObjectiveDescription.TabIndex = 3;
            this.textBoxObjectiveDescription.TextChanged += new System.EventHandler(this.OnObjectiveDescriptionChanged);
            this.textBoxObjectiveDescription.DoubleClick += new System.EventHandler(this.OnObjectiveDesciptionTextBoxDoubleClicked);
            // 
            // checkBoxObjectiveStartsActive
            // 
            this.checkBoxObjectiveStartsActive.AutoSize = true;
            this.checkBoxObjectiveStartsActive.Location = new System.Drawing.Point(13, 49);
            this.checkBoxObjectiveStartsActive.Name = "checkBoxObjectiveStartsActive";
            this.checkBoxObjectiveStartsActive.Size = new System.Drawing.Size(134, 17);
            this.checkBoxObjectiveStartsActive.TabIndex = 4;
            this.checkBoxObjectiveStartsActive.Tag = "DIALOG_EVENT_OBJECTIVE_STARTS_ACTIVE";
            this.checkBoxObjectiveStartsActive.Text = "Objective Starts Active";
            this.checkBoxObjectiveStartsActive.UseVisualStyleBackColor = true;
            this.checkBoxObjectiveStartsActive.CheckedChanged += new System.EventHandler(this.OnObjectiveActivationAtStartUpChanged);
            // 
            // radioButtonEventTypeStandard
            // 
            this.radioButtonEventTypeStandard.AutoSize = true;
            this.radioButtonEventTypeStandard.Location = new System.Drawing.Point(24, 19);
            this.radioButtonEventTypeStandard.Name = "radioButtonEventTypeStandard";
            this.radioButtonEventTypeStandard.Size = new System.Drawing.Size(68, 17);
            this.radioButtonEventTypeStandard.TabIndex = 1;
            this.radioButtonEventTypeStandard.TabStop = true;
            this.radioButtonEventTypeStandard.Tag = "DIALOG_EVENT_STANDARD_TYPE";
            this.radioButtonEventTypeStandard.Text = "Standard";
            this.radioButtonEventTypeStandard.UseVisualStyleBackColor = true;
            this.radioButtonEventTypeStandard.CheckedChanged += new System.EventHandler(this.OnEventTypeChanged);
            // 
            // radioButtonEventTypeObjective
            // 
            this.radioButtonEventTypeObjective.AutoSize = true;
            this.radioButtonEventTypeObjective.Location = new System.Drawing.Point(139, 19);
            this.radioButtonEventTypeObjective.Name = "radioButtonEventTypeObjective";
            this.radioButtonEventTypeObjective.Size = new System.Drawing.Size(70, 17);
            this.radioButtonEventTypeObjective.TabIndex = 0;
            this.radioButtonEventTypeObjective.TabStop = true;
            this.radioButtonEventTypeObjective.Tag = "DIALOG_EVENT_OBJECTIVE_TYPE";
            this.radioButtonEventTypeObjective.Text = "Objective";
            this.radioButtonEventTypeObjective.UseVisualStyleBackColor = true;
            this.radioButtonEventTypeObjective.CheckedChanged += new System.EventHandler(this.OnEventTypeChanged);
            // 
            // EventEditorDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1099, 742);
            this.Controls.Add(this.groupBoxEventType);
            this.Controls.Add(this.groupBoxParams);
            this.Controls.Add(this.groupBoxActions);
            this.Controls.Add(this.groupBoxConditions);
            this.Controls.Add(this.groupBoxTiming);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "EventEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "DIALOG_EVENT_TITLE";
            this.Text = "Event Editor";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDay)).EndInit();
            this.groupBoxTiming.ResumeLayout(false);
            this.groupBoxTiming.PerformLayout();
            this.groupBoxConditions.ResumeLayout(false);
            this.groupBoxActions.ResumeLayout(false);
            this.groupBoxParams.ResumeLayout(false);
            this.groupBoxEventType.ResumeLayout(false);
            this.groupBoxEventType.PerformLayout();
            this.groupBoxObjectivesOptions.ResumeLayout(false);
            this.groupBoxObjectivesOptions.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region LOCALISATION
		/// <summary>
		/// Replaces each tagged control's text with the string for its Tag key. Nothing changes
		/// unless the manager reports a valid language, so the designer texts stay as they are.
		/// </summary>
		public void UpdateLocalisationTags()
		{
			LocalisationManager pLM = LocalisationManager.Instance();

			if (pLM.HasValidLanguage())
			{
				this.Text = pLM.GetString((String)this.Tag);
				this.groupBoxEventType.Text = pLM.GetString((String)this.groupBoxEventType.Tag);
				this.radioButtonEventTypeStandard.Text = pLM.GetString((String)this.radioButtonEventTypeStandard.Tag);
				this.radioButtonEventTypeObjective.Text = pLM.GetString((String)this.radioButtonEventTypeObjective.Tag);
				this.groupBoxObjectivesOptions.Text = pLM.GetString((String)this.groupBoxObjectivesOptions.Tag);
				this.checkBoxObjectiveStartsActive.Text = pLM.GetString((String)this.checkBoxObjectiveStartsActive.Tag);
				this.checkBoxShowObjectiveInHUD.Text = pLM.GetString((String)this.checkBoxShowObjectiveInHUD.Tag);
				this.checkBoxOverrideObjectiveDescription.Text = pLM.GetString((String)this.checkBoxOverrideObjectiveDescription.Tag);
				this.groupBoxTiming.Text = pLM.GetString((String)this.groupBoxTiming.Tag);
				this.labelDay.Text = pLM.GetString((String)this.labelDay.Tag);
				this.groupBoxConditions.Text = pLM.GetString((String)this.groupBoxConditions.Tag);
				this.buttonAddCondition.Text = pLM.GetString((String)this.buttonAddCondition.Tag);
				this.buttonRemoveCondition.Text = pLM.GetString((String)this.buttonRemoveCondition.Tag);
				this.groupBoxActions.Text = pLM.GetString((String)this.groupBoxActions.Tag);
				this.buttonAddAction.Text = pLM.GetString((String)this.buttonAddAction.Tag);
				this.buttonRemoveAction.Text = pLM.GetString((String)this.buttonRemoveAction.Tag);
				this.buttonOK.Text = pLM.GetString((String)this.buttonOK.Tag);
				this.buttonCancel.Text = pLM.GetString((String)this.buttonCancel.Tag);
				this.groupBoxParams.Text = pLM.GetString((String)this.groupBoxParams.Tag);
			}
		}
		#endregion

		#region INIT
		/// <summary>
		/// Copies the event's objective settings into the controls. The check boxes are set before
		/// the radio buttons because UpdateEventTypeControls reads the override check box.
		/// </summary>
		private void InitEventType()
		{
			if (m_pEvent != null)
			{
				this.textBoxObjectiveDescription.Text = m_pEvent.ObjectiveDescription;
				this.checkBoxOverrideObjectiveDescription.Checked = m_pEvent.IsObjectiveDescriptionOverriden;
				this.checkBoxObjectiveStartsActive.Checked = m_pEvent.DoesObjectiveStartActive;
				this.checkBoxShowObjectiveInHUD.Checked = m_pEvent.IsObjectiveShowingInHUD;

				// Checking a radio button also fires OnEventTypeChanged, so
				// UpdateEventTypeControls runs again below; running it twice is harmless because
				// it only mirrors state.
				if (m_pEvent.IsObjective)
				{
					this.radioButtonEventTypeObjective.Checked = true;
				}
				else
				{
					this.radioButtonEventTypeStandard.Checked = true;
				}

				UpdateEventTypeControls();
			}
		}
		#endregion

		#region INIT      

		/// <summary>
		/// Rebuilds the timing combo with six localised entries. Their order must match the values
		/// of the event's day-interpretation enum, because the selected index is cast to and from
		/// that enum.
		/// </summary>
		private void InitDayWidgets()
		{
			if (m_pEvent != null)
			{
				comboBoxDayInterpretation.Items.Clear();
				comboBoxDayInterpretation.Items.AddRange(new String[] 
				{
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_BEFORE"),
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_BEFORE_AND_ON"),
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_ON"),
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_ON_AND_AFTER"),
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_AFTER"),
					LocalisationManager.Instance().GetString("DIALOG_EVENT_TIMING_ALWAYS")
				});
				// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
				// OnDayInterpChanged does not run here.
				comboBoxDayInterpretation.SelectedIndex = (int)m_pEvent.DayInterp;

				Decimal dDay = m_pEvent.Day;
				// This fires OnDayChanged, which does nothing yet because m_bIsInitialised is
				// still false.
				numericUpDownDay.Value = dDay;

				// Must follow the index assignment so that the "Always" entry can disable the
				// spinner.
				UpdateDayEnableState();
			}
		}

		/// <summary>
		/// Fills the objective type combo in the order neutral, win, lose. Each item pairs an enum
		/// value with its display text, and the item matching the event's type is selected.
		/// </summary>
		private void InitObjectiveTypeControl()
		{
			// First the combo box options
			this.comboBoxObjectiveType.BeginUpdate();
			this.comboBoxObjectiveType.Items.Add(new ObjectiveTypeItem(StrongholdBase.ObjectiveType_e.OBJECTIVE_NEUTRAL, LocalisationManager.Instance().GetString("DIALOG_EVENT_NEUTRAL_OBJECTIVE")));
			this.comboBoxObjectiveType.Items.Add(new ObjectiveTypeItem(StrongholdBase.ObjectiveType_e.OBJECTIVE_WIN, LocalisationManager.Instance().GetString("DIALOG_EVENT_WIN_OBJECTIVE")));
			this.comboBoxObjectiveType.Items.Add(new ObjectiveTypeItem(StrongholdBase.ObjectiveType_e.OBJECTIVE_LOSE, LocalisationManager.Instance().GetString("DIALOG_EVENT_LOSE_OBJECTIVE")));
			this.comboBoxObjectiveType.EndUpdate();

			// Then initialise with a given value
			if (m_pEvent != null)
			{
				// Init to the given value
				for (int iItem = 0; iItem < this.comboBoxObjectiveType.Items.Count; ++iItem)
				{
					// If no item matches the event's type, nothing is selected.
					if (((ObjectiveTypeItem)(this.comboBoxObjectiveType.Items[iItem])).m_eObjectiveType == m_pEvent.ObjectiveType)
					{
						this.comboBoxObjectiveType.SelectedIndex = iItem;
						break;
					}
				}
			}
			else
			{
				// Init to the first item by default
				this.comboBoxObjectiveType.SelectedIndex = 0;
			}
		}
		#endregion

		/// <summary>
		/// Fills the condition and action combos with the templates meant to be seen in the editor,
		/// in the templates file's order, and selects the first of each.
		/// </summary>
		private void PopulateWithTemplates()
		{
			comboBoxTriggerTemplates.Items.Clear();
			List<Scenario.EventUnitTemplate>.Enumerator xTriggerTemplateIter = (List<Scenario.EventUnitTemplate>.Enumerator)Scenario.ScenarioEditor.Instance().GetTriggerTemplateEnum();
			while (xTriggerTemplateIter.MoveNext())
			{
				if (xTriggerTemplateIter.Current.VisibleInEditor)
				{
					comboBoxTriggerTemplates.Items.Add(xTriggerTemplateIter.Current);
				}
			}
			// An empty list leaves the combo without a selection, so OnAddTrigger sees null and
			// adds nothing.
			if (comboBoxTriggerTemplates.Items.Count > 0)
			{
				comboBoxTriggerTemplates.SelectedIndex = 0;
			}

			comboBoxActionTemplates.Items.Clear();
			List<Scenario.EventUnitTemplate>.Enumerator xActionTemplateIter = (List<Scenario.EventUnitTemplate>.Enumerator)Scenario.ScenarioEditor.Instance().GetActionTemplateEnum();
			while (xActionTemplateIter.MoveNext())
			{
				if (xActionTemplateIter.Current.VisibleInEditor)
				{
					comboBoxActionTemplates.Items.Add(xActionTemplateIter.Current);
				}
			}
			if (comboBoxActionTemplates.Items.Count > 0)
			{
				comboBoxActionTemplates.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists the event's triggers and actions; nothing is selected, so no parameters show yet.
		/// </summary>
		private void PopulateWithTriggersAndActions()
		{
			listBoxTriggers.Items.Clear();
			listBoxActions.Items.Clear();

			// Each unit is wrapped before being added. Later code casts list items back to
			// EventUnitWrapper and reads EventUnitInstance from them.
			if (m_pEvent != null)
			{
				List<Scenario.Trigger>.Enumerator xTriggerIter = (List<Scenario.Trigger>.Enumerator)m_pEvent.GetTriggerEnumerator();
				while (xTriggerIter.MoveNext())
				{
					listBoxTriggers.Items.Add(new EventUnitWrapper(xTriggerIter.Current));
				}

				List<Scenario.Action>.Enumerator xActionIter = (List<Scenario.Action>.Enumerator)m_pEvent.GetActionEnumerator();
				while (xActionIter.MoveNext())
				{
					listBoxActions.Items.Add(new EventUnitWrapper(xActionIter.Current));
				}
			}
		}

		/// <summary>
		/// Replaces the parameter boxes with one box per parameter of the unit whose dependencies are
		/// met, the first parameter at the top.
		/// </summary>
		private void CreateParameterBoxes(Scenario.EventUnit pEventUnit)
		{
			// Suspending layout while the old boxes are removed and the new ones added means the
			// panel is laid out only once, at ResumeLayout.
			panelParameters.SuspendLayout();
			panelParameters.Controls.Clear();

			List<Scenario.Parameter>.Enumerator xParamIter = (List<Scenario.Parameter>.Enumerator)pEventUnit.ParamList;
			while (xParamIter.MoveNext())
			{
				// Parameters whose dependencies fail get no box. They reappear when
				// OnParameterValueChanged triggers a rebuild after a value they depend on changes.
				if (xParamIter.Current.DoDependenciesPass())
				{
					Control pParamBox = Scenario.ParameterSetupControl.CreateNewParameterControl(xParamIter.Current, m_pParamChangeHandler);
					panelParameters.Controls.Add(pParamBox);
					// Top-docked boxes stack from the back of the z-order, so each new box goes to
					// the front to sit below the ones before it.
					pParamBox.BringToFront();
				}
			}

			panelParameters.ResumeLayout();
		}

		/// <summary>
		/// Index 5 is the sixth entry added in InitDayWidgets, the "Always" timing, for which a day
		/// number has no meaning.
		/// </summary>
		private void UpdateDayEnableState()
		{
			// disable the day number num control if "Always" selected
			if (comboBoxDayInterpretation.SelectedIndex == 5) 
			{
				numericUpDownDay.Enabled = false;
			}
			else
			{
				numericUpDownDay.Enabled = true;
			}
		}

		/// <summary>
		/// Rebuilds the panel for the selection in the active list. If that list has no selection,
		/// the existing boxes are left in place.
		/// </summary>
		private void RepopulateParametersArea()
		{
			switch (m_eActiveControl)
			{
				case EActiveControl.TRIGGER_LIST:
					EventUnitWrapper pTrigger = (EventUnitWrapper)listBoxTriggers.SelectedItem;
					if (pTrigger != null)
					{
						CreateParameterBoxes(pTrigger.EventUnitInstance);
					}
					break;

				case EActiveControl.ACTION_LIST:
					EventUnitWrapper pAction = (EventUnitWrapper)listBoxActions.SelectedItem;
					if (pAction != null)
					{
						CreateParameterBoxes(pAction.EventUnitInstance);
					}
					break;
			}
		}

		/// <summary>
		/// Selecting the new last item fires OnTriggerListBoxSelectionChanged, which makes the
		/// trigger list active and shows the new trigger's parameters.
		/// </summary>
		private void AddTriggerToListBox(Scenario.Trigger pTrigger)
		{
			listBoxTriggers.Items.Add(new EventUnitWrapper(pTrigger));
			if (listBoxTriggers.Items.Count > 0)
			{
				listBoxTriggers.SelectedIndex = listBoxTriggers.Items.Count - 1;
			}
		}
        
		/// <summary>
		/// Selecting the new item fires OnActionListBoxSelectionChanged, which makes the action
		/// list active and shows the new action's parameters.
		/// </summary>
		private void AddActionToListBox(Scenario.Action pAction)
		{
			listBoxActions.Items.Add(new EventUnitWrapper(pAction));
			if (listBoxActions.Items.Count > 0)
			{
				listBoxActions.SelectedIndex = listBoxActions.Items.Count - 1;
			}
		}

		/// <summary>
		/// Mirrors the checked radio button into the event's IsObjective flag and shows the
		/// objective options only for objective events. If neither button is checked, neither the
		/// flag nor the group changes.
		/// </summary>
		private void UpdateEventTypeControls()
		{
			if (this.radioButtonEventTypeStandard.Checked)
			{
				this.groupBoxObjectivesOptions.Visible = false;

				if (m_pEvent != null)
				{
					m_pEvent.IsObjective = false;
				}
			}
			else if (this.radioButtonEventTypeObjective.Checked)
			{
				this.groupBoxObjectivesOptions.Visible = true;

				if (m_pEvent != null)
				{
					m_pEvent.IsObjective = true;
				}
			}

			// show the object icon option when necessary
			this.buttonObjectiveIcon.Visible = m_pEvent.IsObjectiveShowingInHUD;

			// ensure that the overriding description option is up-to-date
			UpdateObjectiveDescriptionOverrideOption();
		}

		/// <summary>
		/// Shows the description text box only while the override box is checked, and keeps the
		/// event's override flag equal to that check state.
		/// </summary>
		private void UpdateObjectiveDescriptionOverrideOption()
		{
			if (this.checkBoxOverrideObjectiveDescription.Checked)
			{
				this.textBoxObjectiveDescription.Visible = true;

				if (m_pEvent != null)
				{
					m_pEvent.IsObjectiveDescriptionOverriden = true;
				}
			}
			else
			{
				this.textBoxObjectiveDescription.Visible = false;

				if (m_pEvent != null)
				{
					m_pEvent.IsObjectiveDescriptionOverriden = false;
				}
			}
		}

		/// <summary>
		/// Shows the bitmap for the event's image description on the button with no caption; if
		/// there is no image, the button shows the localised "Icon" caption with no image.
		/// </summary>
		private void UpdateObjectiveIconButton()
		{
			String pIconName = m_pEvent.GetObjectiveDescription(Scenario.EventUnit.EObjectiveDescriptionType.IMAGE);

			if (!String.IsNullOrEmpty(pIconName))
			{
				buttonObjectiveIcon.Image = ObjectiveIconPickerDialog.GetBitmapFromIconName(pIconName);
				buttonObjectiveIcon.Text = "";
			}
			else
			{
				buttonObjectiveIcon.Image = null;
				buttonObjectiveIcon.Text = LocalisationManager.Instance().GetString("DIALOG_EVENT_ICON");
			}
		}

		/// <summary>
		/// Called from every parameter control through m_pParamChangeHandler. A full rebuild is
		/// needed only when other parameters depend on this one, because their dependency results
		/// decide which boxes exist. The icon button is refreshed in case the edit changed the
		/// event's image description.
		/// </summary>
		private void OnParameterValueChanged(Scenario.Parameter pParameter)
		{
			if (pParameter.AreOtherParametersDependentOnThis)
			{
				RepopulateParametersArea();
			}

			UpdateObjectiveIconButton();
		}

		#region UI EVENT HANDLERS
		/// <summary>
		/// Creates the trigger in the event from the selected template's index and then lists it. A
		/// null selection, which happens when the combo is empty, does nothing.
		/// </summary>
		private void OnAddTrigger(object sender, EventArgs e)
		{
			Scenario.EventUnitTemplate pTemplate = (Scenario.EventUnitTemplate)comboBoxTriggerTemplates.SelectedItem;
			if (pTemplate != null)
			{
				Scenario.Trigger pNewTrigger = m_pEvent.GetNewTrigger(pTemplate.Index);
				AddTriggerToListBox(pNewTrigger);

				// ensure that the object icon control is up to date
				UpdateObjectiveIconButton();
			}
		}

		private void OnTriggerListBoxSelectionChanged(object sender, EventArgs e)
		{

			// Give the selected control the "highlighted" appearance
			listBoxActions.BackColor = Color.White;
			// The list that drives the parameter panel gets a pale blue background, and the other
			// list goes back to white.
			listBoxTriggers.BackColor = Color.FromArgb(240, 250, 255);

			m_eActiveControl = EActiveControl.TRIGGER_LIST;

			RepopulateParametersArea();
		}

		/// <summary>
		/// Same flow as OnAddTrigger for actions, except that the icon button is not refreshed.
		/// </summary>
		private void OnAddAction(object sender, EventArgs e)
		{
			Scenario.EventUnitTemplate pTemplate = (Scenario.EventUnitTemplate)comboBoxActionTemplates.SelectedItem;
			if (pTemplate != null)
			{
				Scenario.Action pNewAction = m_pEvent.GetNewAction(pTemplate.Index);
				AddActionToListBox(pNewAction);
			}
		}

		private void OnActionListBoxSelectionChanged(object sender, EventArgs e)
		{
			// Give the selected control the "highlighted" appearance
			listBoxActions.BackColor = Color.FromArgb(240, 250, 255);
			listBoxTriggers.BackColor = Color.White;

			m_eActiveControl = EActiveControl.ACTION_LIST;

			RepopulateParametersArea();
		}

		/// <summary>
		/// Ignored during construction. Decimal.ToUInt32 drops any fractional part of the spinner
		/// value.
		/// </summary>
		private void OnDayChanged(object sender, EventArgs e)
		{
			if (m_pEvent != null && m_bIsInitialised)
			{
				uint uiDay = Decimal.ToUInt32(numericUpDownDay.Value);
				m_pEvent.Day = uiDay;
			}
		}

		private void OnDayInterpChanged(object sender, EventArgs e)
		{
			if (m_pEvent != null && m_bIsInitialised)
			{
				// The combo index is cast straight to the enum, so it relies on the entry order
				// set in InitDayWidgets.
				m_pEvent.DayInterp = (StrongholdBase.DayInterpretation_e) comboBoxDayInterpretation.SelectedIndex;
				// The day is read back from the event so that the spinner shows whatever the event
				// holds after the interpretation change.
				Decimal dDay = m_pEvent.Day;
				numericUpDownDay.Value = dDay;
				UpdateDayEnableState();
			}
		}

		/// <summary>
		/// Clears the panel first so that no boxes remain for the removed trigger, then removes it
		/// from both the list and the event. The selection moves to the same index, or back one if
		/// the last item was removed. For example, deleting index 2 of 3 selects index 1. An
		/// emptied list leaves the panel blank.
		/// </summary>
		private void OnDeleteTrigger(object sender, EventArgs e)
		{
			int iSelectedIndex = listBoxTriggers.SelectedIndex;
			if (iSelectedIndex >= 0)
			{
				panelParameters.Controls.Clear();

				EventUnitWrapper pSelected = (EventUnitWrapper)listBoxTriggers.SelectedItem;
				Scenario.Trigger pTrigger = (Scenario.Trigger)pSelected.EventUnitInstance;

				listBoxTriggers.Items.RemoveAt(iSelectedIndex);
				m_pEvent.RemoveTrigger(pTrigger);

				if (listBoxTriggers.Items.Count > 0)
				{
					if (iSelectedIndex < listBoxTriggers.Items.Count)
					{
						listBoxTriggers.SelectedIndex = iSelectedIndex;
					}
					else
					{
						listBoxTriggers.SelectedIndex = iSelectedIndex - 1;
					}
				}

				// ensure that the object icon control is up to date
				UpdateObjectiveIconButton();
			}
		}

		/// <summary>
		/// Same removal and reselection rules as OnDeleteTrigger, applied to the action list,
		/// without an icon refresh.
		/// </summary>
		private void OnDeleteAction(object sender, EventArgs e)
		{
			int iSelectedIndex = listBoxActions.SelectedIndex;
			if (iSelectedIndex >= 0)
			{
				panelParameters.Controls.Clear();

				EventUnitWrapper pSelected = (EventUnitWrapper)listBoxActions.SelectedItem;
				Scenario.Action pAction = (Scenario.Action)pSelected.EventUnitInstance;
				
				listBoxActions.Items.RemoveAt(iSelectedIndex);
				m_pEvent.RemoveAction(pAction);

				if (listBoxActions.Items.Count > 0)
				{
					if(iSelectedIndex < listBoxActions.Items.Count)
					{
						listBoxActions.SelectedIndex = iSelectedIndex;
					}
					else
					{
						listBoxActions.SelectedIndex = iSelectedIndex - 1;
					}
				}
			}
		}

		/// <summary>
		/// Both radio buttons share this handler and CheckedChanged fires for the one being
		/// unchecked as well, so only the newly checked button runs the update.
		/// </summary>
		private void OnEventTypeChanged(object sender, EventArgs e)
		{
			if (((RadioButton)(sender)).Checked)
			{
				UpdateEventTypeControls();
			}
		}

		private void OnObjectiveDescriptionChanged(object sender, System.EventArgs e)
		{
			if (m_pEvent != null)
			{
				m_pEvent.ObjectiveDescription = this.textBoxObjectiveDescription.Text;
			}
		}
		#endregion

		#region EXTERNAL UI EVENT HANDLERS

		private void OnCancelClicked(object sender, System.EventArgs e)
		{
			// Returning DialogResult.Ignore signifies that this is just a cancel, 
			// no messing around. The Event dialogue is explicitly closed here to bypass
			// Ogre's complaints about keyboard access while scenario is loading

			DialogResult = DialogResult.Ignore;
			// The Cancel button therefore closes with Ignore rather than the Cancel result set on
			// it in the designer. Escape, in OnKeyDown, closes without setting any result here.
			Close();

		}

		#endregion
        
		private void OnObjectiveActivationAtStartUpChanged(object sender, System.EventArgs e)
		{
			if (m_pEvent != null)
			{
				m_pEvent.DoesObjectiveStartActive = this.checkBoxObjectiveStartsActive.Checked;
			}
		}

		private void OnOverridingObjectiveDescriptionChecked(object sender, System.EventArgs e)
		{
			UpdateObjectiveDescriptionOverrideOption();
		}

		private void OnObjectiveDesciptionTextBoxDoubleClicked(object sender, System.EventArgs e)
		{
			this.textBoxObjectiveDescription.SelectAll();
		}


		/// <summary>
		/// Bound to SelectionChangeCommitted, so it runs only on user picks and not on the
		/// programmatic selection in InitObjectiveTypeControl.
		/// </summary>
		private void OnObjectiveTypeChanged(object sender, System.EventArgs e)
		{
			if (m_pEvent != null)
			{
				ObjectiveTypeItem pSelectedObjectiveType = (ObjectiveTypeItem)(this.comboBoxObjectiveType.SelectedItem);
				if (pSelectedObjectiveType != null)
				{
					m_pEvent.ObjectiveType = pSelectedObjectiveType.m_eObjectiveType;

					switch (m_pEvent.ObjectiveType)
					{
						// Changing the HUD check box fires OnObjectiveShowingInHUDChecked, which
						// stores the flag in the event and shows or hides the icon button. So a
						// win objective turns the HUD display on, and lose or neutral turns it
						// off.
						case (StrongholdBase.ObjectiveType_e.OBJECTIVE_WIN):
							{
								// Show objective icon
								this.checkBoxShowObjectiveInHUD.Checked = true;
								break;
							}
						case (StrongholdBase.ObjectiveType_e.OBJECTIVE_LOSE):
							{
								// Hide icon
								this.checkBoxShowObjectiveInHUD.Checked = false;
								break;
							}
						case (StrongholdBase.ObjectiveType_e.OBJECTIVE_NEUTRAL):
							{
								// Hide icon
								this.checkBoxShowObjectiveInHUD.Checked = false;
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// Keeps the event's HUD flag and the icon button's visibility equal to the check box.
		/// </summary>
		private void OnObjectiveShowingInHUDChecked(object sender, System.EventArgs e)
		{
			if (m_pEvent != null)
			{
				m_pEvent.IsObjectiveShowingInHUD = this.checkBoxShowObjectiveInHUD.Checked;
			}

			// show the object icon option when necessary
			this.buttonObjectiveIcon.Visible = this.checkBoxShowObjectiveInHUD.Checked;
		}

		/// <summary>
		/// Opens the icon picker with its top-left corner at the button's top-left corner on
		/// screen, then refreshes the button from the event, whether or not an icon was picked.
		/// </summary>
		private void OnIconButtonClicked(object sender, System.EventArgs e)
		{
			Button pCurrentButton = (Button)sender;
			if (pCurrentButton != null)
			{
				ObjectiveIconPickerDialog pIconPicker = new ObjectiveIconPickerDialog();

				// make the dialogue pop up in the correct spot
				Point xTopLeftButtonPoint = new Point(0, 0);
				Point xButtonScreenPoint = pCurrentButton.PointToScreen(xTopLeftButtonPoint);
				pIconPicker.Location = xButtonScreenPoint;

				// get the icon name!
				// The picked name is stored, and an empty name clears the override flag. A picker
				// closed without a pick returns Cancel and leaves the icon as it was.
				if (pIconPicker.ShowDialog(this) != DialogResult.Cancel)
				{
					m_pEvent.ObjectiveIconName = pIconPicker.SelectedIconName;
					m_pEvent.IsObjectiveIconOverriden = !String.IsNullOrEmpty(m_pEvent.ObjectiveIconName);
				}

				UpdateObjectiveIconButton();
			}
		}

		/// <summary>
		/// KeyPreview routes Escape here from any focused control, so it closes the dialog from
		/// anywhere.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}
}
