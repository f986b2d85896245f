/*
 * Runs a fixed-size, topmost options dialog with four tabs, working on a live api object and its
 * parent ROI control. On load it reads the active capture group, the custom circle, the
 * snap-to-end size, the drawing items, the IR spot settings and the lamp diffuser position. Snap
 * and eraser choices go to api.captureGroup at once, while the custom circle, edited capture
 * groups and spot sizes are written back only by OK. The IR spot tab can be in only one open
 * dialog at a time: the constructor claims it through api.IRSpotSizesOptionOpen and Dispose
 * releases it. Spot power and duration live in text boxes and are mirrored on a trackbar through a
 * square-root mapping, and a flag stops the two from feeding back into each other.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using P3API;
using System.Data;
using Hardware;
using CommonTypesParms;
using CaptureGroupManager;
using Container;
using ContainerManager;
using DrawingItems;
using ImageManager;
using FileManager;

namespace SelectROITools
{
	/// <summary>
	/// Summary description for SelectOptions.
	/// </summary>
	public class SelectOptions : System.Windows.Forms.Form
	{
		protected P3API.P3api api = null;
		protected UserControlSelectROI1 parent = null;

		/// <summary>
		/// Flipped by buttonLampToggle_Click, which switches the lamp with SetLampOn(1) or
		/// SetLampOn(0) to match.
		/// </summary>
		private bool lampOn = false;

		int savCaptureGroup = 0;
		bool customCircle = false;
		/// <summary>
		/// Diameter in microns taken from textBoxDiameter; it is set to 0 when the text is not a
		/// number and is copied to the parent only on OK.
		/// </summary>
		float customCircleDiam = 0;
		/// <summary>
		/// Starts at 5000 and is replaced in SelectOptions_Load by the video width, truncated to a
		/// whole number.
		/// </summary>
		float MaxCustomCircleDiam = 5000;
		/// <summary>
		/// Diffuser position read at load; OnClosing moves the diffuser back to it, undoing the OUT
		/// move made by IRShot.
		/// </summary>
		diffPosition curDiffuserPos = diffPosition.UNKNOWN;
		int curCaptureGroup = 0;
		/// <summary>
		/// Dirty flags indexed like the group radio buttons (0 = A to 3 = D); only groups flagged
		/// here are written back on OK.
		/// </summary>
		bool[] CaptureGroupChanged = new bool[4];
		/// <summary>
		/// Lazily loaded working copies of the four capture groups, edited through the property
		/// grid and left untouched in api until OK.
		/// </summary>
		CaptureGroupManager.CaptureGroup[] CaptureGroups = new CaptureGroupManager.CaptureGroup[4];
		/// <summary>
		/// Cleared while the code itself sets trackBarSpotSize.Value, so that ChangeTrackBarValue
		/// does not overwrite the text boxes it was just derived from.
		/// </summary>
		bool userMovedTrackBar = true;
		/// <summary>
		/// Selected spot size: 0 small, 1 medium, 2 large.
		/// </summary>
		int _curSizeIndex = 0;
		/// <summary>
		/// Spot size in force when the dialog opened; SaveSpotSizeSettings writes it last so that
		/// it is the one left active.
		/// </summary>
		int _loadSizeIndex = 0;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.CheckBox checkBoxCustomCircle;
		private System.Windows.Forms.TextBox textBoxDiameter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageOptions;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radioButtonEraserSize3;
		private System.Windows.Forms.RadioButton radioButtonEraserSize2;
		private System.Windows.Forms.RadioButton radioButtonEraserSize1;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton radioButtonGroupA;
		private System.Windows.Forms.RadioButton radioButtonGroupB;
		private System.Windows.Forms.RadioButton radioButtonGroupC;
		private System.Windows.Forms.RadioButton radioButtonGroupD;
		private System.Windows.Forms.PropertyGrid propertyGridCaptureGroups;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton radioButtonDIGroupD;
		private System.Windows.Forms.RadioButton radioButtonDIGroupC;
		private System.Windows.Forms.RadioButton radioButtonDIGroupB;
		private System.Windows.Forms.RadioButton radioButtonDIGroupA;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DataGrid dataGridDrawItems;
		private System.Windows.Forms.TabPage tabPageCaptureGroups;
		private System.Windows.Forms.TabPage tabPageDrawingItems;
		private System.Windows.Forms.TabPage tabPageSpotSizes;
		private System.Windows.Forms.RadioButton radioButtonL;
		private System.Windows.Forms.RadioButton radioButtonM;
		private System.Windows.Forms.RadioButton radioButtonS;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxDurationL;
		private System.Windows.Forms.TextBox textBoxDurationM;
		private System.Windows.Forms.TextBox textBoxDurationS;
		private System.Windows.Forms.TextBox textBoxPowerL;
		private System.Windows.Forms.TextBox textBoxPowerM;
		private System.Windows.Forms.TextBox textBoxPowerS;
		private System.Windows.Forms.TextBox textBoxDiamL;
		private System.Windows.Forms.TextBox textBoxDiamM;
		private System.Windows.Forms.TextBox textBoxDiamS;
		private System.Windows.Forms.TrackBar trackBarSpotSize;
		private System.Windows.Forms.Button buttonIRShot;
		private System.Windows.Forms.CheckBox checkBoxAutoMove;
		private System.Windows.Forms.PictureBox pictureBoxNormal;
		private System.Windows.Forms.PictureBox pictureBoxSelected;
		private System.Windows.Forms.Button buttonDISaveItems;
		private System.Windows.Forms.Button buttonDefault;
		private System.ComponentModel.IContainer components;
		private System.Data.DataSet itemsDataSet;
		private System.Data.DataTable tItems;

		public SelectOptions(P3API.P3api apiP, UserControlSelectROI1 parentP)
		{
			api = apiP;
			parent = parentP;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Only the first dialog to open keeps the IR Spot Sizes tab and sets the flag; a later
			// one drops the tab, and the tab's presence then marks ownership for Dispose and OK.
			if( api.IRSpotSizesOptionOpen )
				tabControl1.Controls.Remove( tabPageSpotSizes );
			else
				api.IRSpotSizesOptionOpen = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
				{
					// The flag is cleared only by the dialog that still has the tab, so that
					// closing a second dialog does not release the first one's claim.
					if( tabControl1.Controls.Contains( tabPageSpotSizes ) )
						api.IRSpotSizesOptionOpen = false;

					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectOptions));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.propertyGridCaptureGroups = new System.Windows.Forms.PropertyGrid();
			this.textBoxDurationL = new System.Windows.Forms.TextBox();
			this.textBoxDurationM = new System.Windows.Forms.TextBox();
			this.textBoxPowerL = new System.Windows.Forms.TextBox();
			this.textBoxPowerM = new System.Windows.Forms.TextBox();
			this.textBoxDiamL = new System.Windows.Forms.TextBox();
			this.textBoxDiamM = new System.Windows.Forms.TextBox();
			this.textBoxDiamS = new System.Windows.Forms.TextBox();
			this.textBoxPowerS = new System.Windows.Forms.TextBox();
			this.textBoxDurationS = new System.Windows.Forms.TextBox();
			this.trackBarSpotSize = new System.Windows.Forms.TrackBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonEraserSize3 = new System.Windows.Forms.RadioButton();
			this.radioButtonEraserSize2 = new System.Windows.Forms.RadioButton();
			this.radioButtonEraserSize1 = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxDiameter = new System.Windows.Forms.TextBox();
			this.checkBoxCustomCircle = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageOptions = new System.Windows.Forms.TabPage();
			this.tabPageSpotSizes = new System.Windows.Forms.TabPage();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBoxAutoMove = new System.Windows.Forms.CheckBox();
			this.buttonIRShot = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.radioButtonL = new System.Windows.Forms.RadioButton();
			this.radioButtonM = new System.Windows.Forms.RadioButton();
			this.radioButtonS = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBoxNormal = new System.Windows.Forms.PictureBox();
			this.pictureBoxSelected = new System.Windows.Forms.PictureBox();
			this.tabPageCaptureGroups = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.radioButtonGroupD = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupC = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupB = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupA = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPageDrawingItems = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.dataGridDrawItems = new System.Windows.Forms.DataGrid();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.radioButtonDIGroupD = new System.Windows.Forms.RadioButton();
			this.radioButtonDIGroupC = new System.Windows.Forms.RadioButton();
			this.radioButtonDIGroupB = new System.Windows.Forms.RadioButton();
			this.radioButtonDIGroupA = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonDISaveItems = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpotSize)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageOptions.SuspendLayout();
			this.tabPageSpotSizes.SuspendLayout();
			this.tabPageCaptureGroups.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabPageDrawingItems.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDrawItems)).BeginInit();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// propertyGridCaptureGroups
			// 
			this.propertyGridCaptureGroups.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(191)), ((System.Byte)(193)));
			this.propertyGridCaptureGroups.CommandsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(191)), ((System.Byte)(193)));
			this.propertyGridCaptureGroups.CommandsVisibleIfAvailable = true;
			this.propertyGridCaptureGroups.HelpBackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(191)), ((System.Byte)(193)));
			this.propertyGridCaptureGroups.HelpVisible = false;
			this.propertyGridCaptureGroups.LargeButtons = false;
			this.propertyGridCaptureGroups.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(191)), ((System.Byte)(193)));
			this.propertyGridCaptureGroups.Location = new System.Drawing.Point(8, 72);
			this.propertyGridCaptureGroups.Name = "propertyGridCaptureGroups";
			this.propertyGridCaptureGroups.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGridCaptureGroups.Size = new System.Drawing.Size(324, 217);
			this.propertyGridCaptureGroups.TabIndex = 2;
			this.propertyGridCaptureGroups.Text = "PropertyGrid";
			this.propertyGridCaptureGroups.ToolbarVisible = false;
			this.toolTip1.SetToolTip(this.propertyGridCaptureGroups, "Slide1");
			this.propertyGridCaptureGroups.ViewBackColor = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(191)), ((System.Byte)(193)));
			this.propertyGridCaptureGroups.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridCaptureGroups.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridCaptureGroups_PropertyValueChanged);
			// 
			// textBoxDurationL
			// 
			this.textBoxDurationL.Location = new System.Drawing.Point(275, 136);
			this.textBoxDurationL.Name = "textBoxDurationL";
			this.textBoxDurationL.Size = new System.Drawing.Size(56, 20);
			this.textBoxDurationL.TabIndex = 12;
			this.textBoxDurationL.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDurationL, "Duration in tenths of milliseconds");
			this.textBoxDurationL.Leave += new System.EventHandler(this.radioButtonL_CheckedChanged);
			// 
			// textBoxDurationM
			// 
			this.textBoxDurationM.Location = new System.Drawing.Point(191, 136);
			this.textBoxDurationM.Name = "textBoxDurationM";
			this.textBoxDurationM.Size = new System.Drawing.Size(56, 20);
			this.textBoxDurationM.TabIndex = 8;
			this.textBoxDurationM.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDurationM, "Duration in tenths of milliseconds");
			this.textBoxDurationM.Leave += new System.EventHandler(this.radioButtonM_CheckedChanged);
			// 
			// textBoxPowerL
			// 
			this.textBoxPowerL.Location = new System.Drawing.Point(275, 104);
			this.textBoxPowerL.Name = "textBoxPowerL";
			this.textBoxPowerL.Size = new System.Drawing.Size(56, 20);
			this.textBoxPowerL.TabIndex = 11;
			this.textBoxPowerL.Text = "";
			this.toolTip1.SetToolTip(this.textBoxPowerL, "Power in mW");
			this.textBoxPowerL.Leave += new System.EventHandler(this.radioButtonL_CheckedChanged);
			// 
			// textBoxPowerM
			// 
			this.textBoxPowerM.Location = new System.Drawing.Point(191, 104);
			this.textBoxPowerM.Name = "textBoxPowerM";
			this.textBoxPowerM.Size = new System.Drawing.Size(56, 20);
			this.textBoxPowerM.TabIndex = 7;
			this.textBoxPowerM.Text = "";
			this.toolTip1.SetToolTip(this.textBoxPowerM, "Power in mW");
			this.textBoxPowerM.Leave += new System.EventHandler(this.radioButtonM_CheckedChanged);
			// 
			// textBoxDiamL
			// 
			this.textBoxDiamL.Location = new System.Drawing.Point(275, 72);
			this.textBoxDiamL.Name = "textBoxDiamL";
			this.textBoxDiamL.Size = new System.Drawing.Size(56, 20);
			this.textBoxDiamL.TabIndex = 10;
			this.textBoxDiamL.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDiamL, "Diameter in microns");
			// 
			// textBoxDiamM
			// 
			this.textBoxDiamM.Location = new System.Drawing.Point(191, 72);
			this.textBoxDiamM.Name = "textBoxDiamM";
			this.textBoxDiamM.Size = new System.Drawing.Size(56, 20);
			this.textBoxDiamM.TabIndex = 6;
			this.textBoxDiamM.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDiamM, "Diameter in microns");
			// 
			// textBoxDiamS
			// 
			this.textBoxDiamS.Location = new System.Drawing.Point(107, 72);
			this.textBoxDiamS.Name = "textBoxDiamS";
			this.textBoxDiamS.Size = new System.Drawing.Size(56, 20);
			this.textBoxDiamS.TabIndex = 2;
			this.textBoxDiamS.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDiamS, "Diameter in microns");
			// 
			// textBoxPowerS
			// 
			this.textBoxPowerS.Location = new System.Drawing.Point(107, 104);
			this.textBoxPowerS.Name = "textBoxPowerS";
			this.textBoxPowerS.Size = new System.Drawing.Size(56, 20);
			this.textBoxPowerS.TabIndex = 3;
			this.textBoxPowerS.Text = "";
			this.toolTip1.SetToolTip(this.textBoxPowerS, "Power in mW");
			this.textBoxPowerS.Leave += new System.EventHandler(this.radioButtonS_CheckedChanged);
			// 
			// textBoxDurationS
			// 
			this.textBoxDurationS.Location = new System.Drawing.Point(107, 136);
			this.textBoxDurationS.Name = "textBoxDurationS";
			this.textBoxDurationS.Size = new System.Drawing.Size(56, 20);
			this.textBoxDurationS.TabIndex = 4;
			this.textBoxDurationS.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDurationS, "Duration in tenths of milliseconds");
			this.textBoxDurationS.Leave += new System.EventHandler(this.radioButtonS_CheckedChanged);
			// 
			// trackBarSpotSize
			// 
			this.trackBarSpotSize.Location = new System.Drawing.Point(96, 176);
			this.trackBarSpotSize.Maximum = 1000;
			this.trackBarSpotSize.Name = "trackBarSpotSize";
			this.trackBarSpotSize.Size = new System.Drawing.Size(244, 45);
			this.trackBarSpotSize.TabIndex = 13;
			this.trackBarSpotSize.TabStop = false;
			this.trackBarSpotSize.TickFrequency = 1000;
			this.toolTip1.SetToolTip(this.trackBarSpotSize, "Change power and duration");
			this.trackBarSpotSize.ValueChanged += new System.EventHandler(this.trackBarSpotSize_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonEraserSize3);
			this.groupBox1.Controls.Add(this.radioButtonEraserSize2);
			this.groupBox1.Controls.Add(this.radioButtonEraserSize1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(56, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 76);
			this.groupBox1.TabIndex = 89;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Eraser Size";
			// 
			// radioButtonEraserSize3
			// 
			this.radioButtonEraserSize3.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEraserSize3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonEraserSize3.BackgroundImage")));
			this.radioButtonEraserSize3.Location = new System.Drawing.Point(152, 25);
			this.radioButtonEraserSize3.Name = "radioButtonEraserSize3";
			this.radioButtonEraserSize3.Size = new System.Drawing.Size(32, 32);
			this.radioButtonEraserSize3.TabIndex = 11;
			this.radioButtonEraserSize3.Click += new System.EventHandler(this.radioButtonEraserSize3_Click);
			// 
			// radioButtonEraserSize2
			// 
			this.radioButtonEraserSize2.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEraserSize2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonEraserSize2.BackgroundImage")));
			this.radioButtonEraserSize2.Location = new System.Drawing.Point(112, 25);
			this.radioButtonEraserSize2.Name = "radioButtonEraserSize2";
			this.radioButtonEraserSize2.Size = new System.Drawing.Size(32, 32);
			this.radioButtonEraserSize2.TabIndex = 10;
			this.radioButtonEraserSize2.Click += new System.EventHandler(this.radioButtonEraserSize2_Click);
			// 
			// radioButtonEraserSize1
			// 
			this.radioButtonEraserSize1.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEraserSize1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonEraserSize1.BackgroundImage")));
			this.radioButtonEraserSize1.Location = new System.Drawing.Point(72, 25);
			this.radioButtonEraserSize1.Name = "radioButtonEraserSize1";
			this.radioButtonEraserSize1.Size = new System.Drawing.Size(32, 32);
			this.radioButtonEraserSize1.TabIndex = 8;
			this.radioButtonEraserSize1.Click += new System.EventHandler(this.radioButtonEraserSize1_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBox5);
			this.groupBox2.Controls.Add(this.checkBox4);
			this.groupBox2.Controls.Add(this.checkBox3);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(56, 98);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 76);
			this.groupBox2.TabIndex = 90;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select Snap to End Size";
			// 
			// checkBox5
			// 
			this.checkBox5.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox5.BackgroundImage")));
			this.checkBox5.Location = new System.Drawing.Point(156, 32);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(48, 24);
			this.checkBox5.TabIndex = 5;
			this.checkBox5.Click += new System.EventHandler(this.checkBox5_Click);
			// 
			// checkBox4
			// 
			this.checkBox4.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox4.BackgroundImage")));
			this.checkBox4.Location = new System.Drawing.Point(104, 32);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(48, 24);
			this.checkBox4.TabIndex = 4;
			this.checkBox4.Click += new System.EventHandler(this.checkBox4_Click);
			// 
			// checkBox3
			// 
			this.checkBox3.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox3.BackgroundImage")));
			this.checkBox3.Location = new System.Drawing.Point(52, 32);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(48, 24);
			this.checkBox3.TabIndex = 3;
			this.checkBox3.Click += new System.EventHandler(this.checkBox3_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.textBoxDiameter);
			this.groupBox3.Controls.Add(this.checkBoxCustomCircle);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(56, 191);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 104);
			this.groupBox3.TabIndex = 91;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Define a Custom Circle";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(160, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "microns";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(49, 58);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Diameter:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxDiameter
			// 
			this.textBoxDiameter.BackColor = System.Drawing.Color.LightGray;
			this.textBoxDiameter.Location = new System.Drawing.Point(110, 56);
			this.textBoxDiameter.Name = "textBoxDiameter";
			this.textBoxDiameter.Size = new System.Drawing.Size(48, 20);
			this.textBoxDiameter.TabIndex = 1;
			this.textBoxDiameter.Text = "";
			this.textBoxDiameter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDiameter_KeyDown);
			this.textBoxDiameter.TextChanged += new System.EventHandler(this.textBoxDiameter_TextChanged);
			// 
			// checkBoxCustomCircle
			// 
			this.checkBoxCustomCircle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCustomCircle.Location = new System.Drawing.Point(51, 24);
			this.checkBoxCustomCircle.Name = "checkBoxCustomCircle";
			this.checkBoxCustomCircle.Size = new System.Drawing.Size(128, 24);
			this.checkBoxCustomCircle.TabIndex = 0;
			this.checkBoxCustomCircle.Text = "Use Custom Circle";
			this.checkBoxCustomCircle.CheckedChanged += new System.EventHandler(this.checkBoxCustomCircle_CheckedChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(115, 355);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(74, 24);
			this.buttonOK.TabIndex = 16;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(195, 355);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(74, 24);
			this.buttonCancel.TabIndex = 17;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageOptions);
			this.tabControl1.Controls.Add(this.tabPageSpotSizes);
			this.tabControl1.Controls.Add(this.tabPageCaptureGroups);
			this.tabControl1.Controls.Add(this.tabPageDrawingItems);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(376, 333);
			this.tabControl1.TabIndex = 94;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageOptions
			// 
			this.tabPageOptions.Controls.Add(this.groupBox3);
			this.tabPageOptions.Controls.Add(this.groupBox2);
			this.tabPageOptions.Controls.Add(this.groupBox1);
			this.tabPageOptions.Location = new System.Drawing.Point(4, 22);
			this.tabPageOptions.Name = "tabPageOptions";
			this.tabPageOptions.Size = new System.Drawing.Size(368, 307);
			this.tabPageOptions.TabIndex = 0;
			this.tabPageOptions.Text = "Tools Options";
			// 
			// tabPageSpotSizes
			// 
			this.tabPageSpotSizes.Controls.Add(this.buttonDefault);
			this.tabPageSpotSizes.Controls.Add(this.label11);
			this.tabPageSpotSizes.Controls.Add(this.label10);
			this.tabPageSpotSizes.Controls.Add(this.label9);
			this.tabPageSpotSizes.Controls.Add(this.checkBoxAutoMove);
			this.tabPageSpotSizes.Controls.Add(this.buttonIRShot);
			this.tabPageSpotSizes.Controls.Add(this.trackBarSpotSize);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDurationL);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDurationM);
			this.tabPageSpotSizes.Controls.Add(this.textBoxPowerL);
			this.tabPageSpotSizes.Controls.Add(this.textBoxPowerM);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDiamL);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDiamM);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDiamS);
			this.tabPageSpotSizes.Controls.Add(this.textBoxPowerS);
			this.tabPageSpotSizes.Controls.Add(this.textBoxDurationS);
			this.tabPageSpotSizes.Controls.Add(this.label6);
			this.tabPageSpotSizes.Controls.Add(this.label7);
			this.tabPageSpotSizes.Controls.Add(this.label8);
			this.tabPageSpotSizes.Controls.Add(this.radioButtonL);
			this.tabPageSpotSizes.Controls.Add(this.radioButtonM);
			this.tabPageSpotSizes.Controls.Add(this.radioButtonS);
			this.tabPageSpotSizes.Controls.Add(this.label5);
			this.tabPageSpotSizes.Controls.Add(this.pictureBoxNormal);
			this.tabPageSpotSizes.Controls.Add(this.pictureBoxSelected);
			this.tabPageSpotSizes.Location = new System.Drawing.Point(4, 22);
			this.tabPageSpotSizes.Name = "tabPageSpotSizes";
			this.tabPageSpotSizes.Size = new System.Drawing.Size(368, 307);
			this.tabPageSpotSizes.TabIndex = 3;
			this.tabPageSpotSizes.Text = "IR Spot Sizes";
			// 
			// buttonDefault
			// 
			this.buttonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDefault.Location = new System.Drawing.Point(160, 232);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(80, 24);
			this.buttonDefault.TabIndex = 119;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(312, 208);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(36, 16);
			this.label11.TabIndex = 118;
			this.label11.Text = "strong";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(96, 208);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(31, 16);
			this.label10.TabIndex = 117;
			this.label10.Text = "weak";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(168, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(102, 16);
			this.label9.TabIndex = 116;
			this.label9.Text = "Power and duration";
			// 
			// checkBoxAutoMove
			// 
			this.checkBoxAutoMove.Checked = true;
			this.checkBoxAutoMove.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoMove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxAutoMove.Location = new System.Drawing.Point(200, 272);
			this.checkBoxAutoMove.Name = "checkBoxAutoMove";
			this.checkBoxAutoMove.Size = new System.Drawing.Size(112, 24);
			this.checkBoxAutoMove.TabIndex = 15;
			this.checkBoxAutoMove.TabStop = false;
			this.checkBoxAutoMove.Text = "Auto move stage";
			// 
			// buttonIRShot
			// 
			this.buttonIRShot.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonIRShot.Location = new System.Drawing.Point(112, 272);
			this.buttonIRShot.Name = "buttonIRShot";
			this.buttonIRShot.Size = new System.Drawing.Size(72, 24);
			this.buttonIRShot.TabIndex = 14;
			this.buttonIRShot.TabStop = false;
			this.buttonIRShot.Text = "Test IR Shot";
			this.buttonIRShot.Click += new System.EventHandler(this.buttonIRShot_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(5, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(103, 16);
			this.label6.TabIndex = 115;
			this.label6.Text = "Spot Diameter (um)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(5, 136);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(47, 16);
			this.label7.TabIndex = 113;
			this.label7.Text = "Duration";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(5, 104);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(36, 16);
			this.label8.TabIndex = 114;
			this.label8.Text = "Power";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonL
			// 
			this.radioButtonL.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonL.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonL.Image")));
			this.radioButtonL.Location = new System.Drawing.Point(291, 34);
			this.radioButtonL.Name = "radioButtonL";
			this.radioButtonL.Size = new System.Drawing.Size(24, 24);
			this.radioButtonL.TabIndex = 9;
			this.radioButtonL.CheckedChanged += new System.EventHandler(this.radioButtonL_CheckedChanged);
			// 
			// radioButtonM
			// 
			this.radioButtonM.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonM.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonM.Image")));
			this.radioButtonM.Location = new System.Drawing.Point(207, 34);
			this.radioButtonM.Name = "radioButtonM";
			this.radioButtonM.Size = new System.Drawing.Size(24, 24);
			this.radioButtonM.TabIndex = 5;
			this.radioButtonM.CheckedChanged += new System.EventHandler(this.radioButtonM_CheckedChanged);
			// 
			// radioButtonS
			// 
			this.radioButtonS.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonS.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioButtonS.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonS.Image")));
			this.radioButtonS.Location = new System.Drawing.Point(123, 34);
			this.radioButtonS.Name = "radioButtonS";
			this.radioButtonS.Size = new System.Drawing.Size(24, 24);
			this.radioButtonS.TabIndex = 1;
			this.radioButtonS.CheckedChanged += new System.EventHandler(this.radioButtonS_CheckedChanged);
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.TabIndex = 98;
			this.label5.Text = "Edit settings per spot sizes";
			// 
			// pictureBoxNormal
			// 
			this.pictureBoxNormal.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNormal.Image")));
			this.pictureBoxNormal.Location = new System.Drawing.Point(8, 208);
			this.pictureBoxNormal.Name = "pictureBoxNormal";
			this.pictureBoxNormal.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxNormal.TabIndex = 95;
			this.pictureBoxNormal.TabStop = false;
			this.pictureBoxNormal.Visible = false;
			// 
			// pictureBoxSelected
			// 
			this.pictureBoxSelected.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSelected.Image")));
			this.pictureBoxSelected.Location = new System.Drawing.Point(8, 256);
			this.pictureBoxSelected.Name = "pictureBoxSelected";
			this.pictureBoxSelected.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxSelected.TabIndex = 95;
			this.pictureBoxSelected.TabStop = false;
			this.pictureBoxSelected.Visible = false;
			// 
			// tabPageCaptureGroups
			// 
			this.tabPageCaptureGroups.Controls.Add(this.groupBox4);
			this.tabPageCaptureGroups.Location = new System.Drawing.Point(4, 22);
			this.tabPageCaptureGroups.Name = "tabPageCaptureGroups";
			this.tabPageCaptureGroups.Size = new System.Drawing.Size(368, 307);
			this.tabPageCaptureGroups.TabIndex = 1;
			this.tabPageCaptureGroups.Text = "Capture Groups";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.groupBox6);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.propertyGridCaptureGroups);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(13, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(344, 296);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Capture Groups Setting";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.radioButtonGroupD);
			this.groupBox6.Controls.Add(this.radioButtonGroupC);
			this.groupBox6.Controls.Add(this.radioButtonGroupB);
			this.groupBox6.Controls.Add(this.radioButtonGroupA);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(64, 20);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(208, 43);
			this.groupBox6.TabIndex = 4;
			this.groupBox6.TabStop = false;
			// 
			// radioButtonGroupD
			// 
			this.radioButtonGroupD.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupD.Location = new System.Drawing.Point(160, 14);
			this.radioButtonGroupD.Name = "radioButtonGroupD";
			this.radioButtonGroupD.Size = new System.Drawing.Size(32, 24);
			this.radioButtonGroupD.TabIndex = 3;
			this.radioButtonGroupD.Text = "D";
			this.radioButtonGroupD.CheckedChanged += new System.EventHandler(this.radioButtonGroupD_CheckedChanged);
			// 
			// radioButtonGroupC
			// 
			this.radioButtonGroupC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupC.Location = new System.Drawing.Point(112, 14);
			this.radioButtonGroupC.Name = "radioButtonGroupC";
			this.radioButtonGroupC.Size = new System.Drawing.Size(32, 24);
			this.radioButtonGroupC.TabIndex = 2;
			this.radioButtonGroupC.Text = "C";
			this.radioButtonGroupC.CheckedChanged += new System.EventHandler(this.radioButtonGroupC_CheckedChanged);
			// 
			// radioButtonGroupB
			// 
			this.radioButtonGroupB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupB.Location = new System.Drawing.Point(64, 14);
			this.radioButtonGroupB.Name = "radioButtonGroupB";
			this.radioButtonGroupB.Size = new System.Drawing.Size(32, 24);
			this.radioButtonGroupB.TabIndex = 1;
			this.radioButtonGroupB.Text = "B";
			this.radioButtonGroupB.CheckedChanged += new System.EventHandler(this.radioButtonGroupB_CheckedChanged);
			// 
			// radioButtonGroupA
			// 
			this.radioButtonGroupA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupA.Location = new System.Drawing.Point(16, 14);
			this.radioButtonGroupA.Name = "radioButtonGroupA";
			this.radioButtonGroupA.Size = new System.Drawing.Size(32, 24);
			this.radioButtonGroupA.TabIndex = 0;
			this.radioButtonGroupA.Text = "A";
			this.radioButtonGroupA.CheckedChanged += new System.EventHandler(this.radioButtonGroupA_CheckedChanged);
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(16, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Group:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPageDrawingItems
			// 
			this.tabPageDrawingItems.Controls.Add(this.groupBox5);
			this.tabPageDrawingItems.Location = new System.Drawing.Point(4, 22);
			this.tabPageDrawingItems.Name = "tabPageDrawingItems";
			this.tabPageDrawingItems.Size = new System.Drawing.Size(368, 307);
			this.tabPageDrawingItems.TabIndex = 2;
			this.tabPageDrawingItems.Text = "Drawing Items";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.buttonDISaveItems);
			this.groupBox5.Controls.Add(this.dataGridDrawItems);
			this.groupBox5.Controls.Add(this.groupBox7);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(13, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(344, 296);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Drawing Items Information";
			// 
			// dataGridDrawItems
			// 
			this.dataGridDrawItems.DataMember = "";
			this.dataGridDrawItems.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridDrawItems.Location = new System.Drawing.Point(8, 72);
			this.dataGridDrawItems.Name = "dataGridDrawItems";
			this.dataGridDrawItems.Size = new System.Drawing.Size(324, 217);
			this.dataGridDrawItems.TabIndex = 7;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.radioButtonDIGroupD);
			this.groupBox7.Controls.Add(this.radioButtonDIGroupC);
			this.groupBox7.Controls.Add(this.radioButtonDIGroupB);
			this.groupBox7.Controls.Add(this.radioButtonDIGroupA);
			this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox7.Location = new System.Drawing.Point(64, 20);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(208, 43);
			this.groupBox7.TabIndex = 6;
			this.groupBox7.TabStop = false;
			// 
			// radioButtonDIGroupD
			// 
			this.radioButtonDIGroupD.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDIGroupD.Location = new System.Drawing.Point(160, 14);
			this.radioButtonDIGroupD.Name = "radioButtonDIGroupD";
			this.radioButtonDIGroupD.Size = new System.Drawing.Size(32, 24);
			this.radioButtonDIGroupD.TabIndex = 3;
			this.radioButtonDIGroupD.Text = "D";
			this.radioButtonDIGroupD.CheckedChanged += new System.EventHandler(this.radioButtonDIGroupD_CheckedChanged);
			// 
			// radioButtonDIGroupC
			// 
			this.radioButtonDIGroupC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDIGroupC.Location = new System.Drawing.Point(112, 14);
			this.radioButtonDIGroupC.Name = "radioButtonDIGroupC";
			this.radioButtonDIGroupC.Size = new System.Drawing.Size(32, 24);
			this.radioButtonDIGroupC.TabIndex = 2;
			this.radioButtonDIGroupC.Text = "C";
			this.radioButtonDIGroupC.CheckedChanged += new System.EventHandler(this.radioButtonDIGroupC_CheckedChanged);
			// 
			// radioButtonDIGroupB
			// 
			this.radioButtonDIGroupB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDIGroupB.Location = new System.Drawing.Point(64, 14);
			this.radioButtonDIGroupB.Name = "radioButtonDIGroupB";
			this.radioButtonDIGroupB.Size = new System.Drawing.Size(32, 24);
			this.radioButtonDIGroupB.TabIndex = 1;
			this.radioButtonDIGroupB.Text = "B";
			this.radioButtonDIGroupB.CheckedChanged += new System.EventHandler(this.radioButtonDIGroupB_CheckedChanged);
			// 
			// radioButtonDIGroupA
			// 
			this.radioButtonDIGroupA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDIGroupA.Location = new System.Drawing.Point(16, 14);
			this.radioButtonDIGroupA.Name = "radioButtonDIGroupA";
			this.radioButtonDIGroupA.Size = new System.Drawing.Size(32, 24);
			this.radioButtonDIGroupA.TabIndex = 0;
			this.radioButtonDIGroupA.Text = "A";
			this.radioButtonDIGroupA.CheckedChanged += new System.EventHandler(this.radioButtonDIGroupA_CheckedChanged);
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(16, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(36, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "Group:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonDISaveItems
			// 
			this.buttonDISaveItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDISaveItems.Location = new System.Drawing.Point(288, 47);
			this.buttonDISaveItems.Name = "buttonDISaveItems";
			this.buttonDISaveItems.Size = new System.Drawing.Size(40, 24);
			this.buttonDISaveItems.TabIndex = 18;
			this.buttonDISaveItems.Text = "Save";
			this.buttonDISaveItems.Click += new System.EventHandler(this.buttonDISaveItems_Click);
			// 
			// SelectOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(389, 390);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectOptions";
			this.Text = "Select Options";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SelectOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpotSize)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageOptions.ResumeLayout(false);
			this.tabPageSpotSizes.ResumeLayout(false);
			this.tabPageCaptureGroups.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.tabPageDrawingItems.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridDrawItems)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Starts with api.container.MaterialType, then looks at containers 1 to 4 in order,
		/// skipping null ones. The first container with a known type decides the result, while the
		/// first one found with UNKNOWN ends the search and the starting value stays.
		/// </summary>
		private void GetCapType(out CommonTypesParms.materialType CurrentCapType )
		{
			CurrentCapType = api.container.MaterialType;
			for( int i=1; i <= 4; i++ )
			{
				Container.container curUpcontainer = api.container.GetContainer( i, containerType.NONE );
				if( curUpcontainer != null )
				{
					if( curUpcontainer.MaterialType == materialType.UNKNOWN  )
						break;
					else
					{
						CurrentCapType = curUpcontainer.MaterialType;
						return;
					}
				}
			}
		}

		private void buttonTestShot_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonLampToggle_Click(object sender, System.EventArgs e)
		{
			if( lampOn )
			{
				lampOn = false;
				api.hardware.SetLampOn(0);
			}
			else
			{
				lampOn = true;
				api.hardware.SetLampOn(1);
			}
		}

		/// <summary>
		/// The order matters: MakeDataSet must run before EnterDrawItemPage, because checking a
		/// radio button there fills tItems through its CheckedChanged handler.
		/// </summary>
		private void SelectOptions_Load(object sender, System.EventArgs e)
		{
			savCaptureGroup = api.captureGroup.GetActiveCaptureGroup();
			// Checking the matching group radio button fires its CheckedChanged handler, which
			// loads that group into the property grid.
			EnterCaptureGroupPage();

			// Custom Circle
			customCircle = parent.bCustomCircle;
			customCircleDiam = parent.sCustomCircleDiam;
			checkBoxCustomCircle.Checked = parent.bCustomCircle;
			// Setting Text fires textBoxDiameter_TextChanged, which clamps against the limit as it
			// is before the video width below is read.
			textBoxDiameter.Text = customCircleDiam.ToString();

			// Get video dimensions to set limit on custom circle diameter
			float videowidth = 0, videoheight = 0;
			api.GetVideoDimensions( objectiveID.STD, ref videowidth, ref videoheight );
			MaxCustomCircleDiam = (int) videowidth;

			checkBox3.Checked = checkBox4.Checked = checkBox5.Checked = false;
			if( api != null )
			{
				// Selects the one snap-to-end button that matches the current size; any other
				// value leaves all three unchecked.
				switch( api.captureGroup.SnapToEndSize )
				{
					case pixelSizes.SMALL:	checkBox3.Checked = true;	break;
					case pixelSizes.MEDIUM:	checkBox4.Checked = true;	break;
					case pixelSizes.LARGE:	checkBox5.Checked = true;	break;
					default:	break;
				}
			}

			MakeDataSet();
			dataGridDrawItems.SetDataBinding(itemsDataSet, "DrawingItems");
			EnterDrawItemPage();

			// Checking the size radio button inside InitSpotSizes also positions the trackbar for
			// that size.
			InitSpotSizes( api.captureGroup.cutCaptureSettings );

			int iusediff = 0, iusenone = 0, iusediffset = 0;
			api.hardware.GetLampPwrOnDiff( ref iusediff, ref iusenone, ref iusediffset );
			// The third value from GetLampPwrOnDiff picks the diffuser position: 1 is IN, 0 is OUT
			// and anything else is UNKNOWN.
			switch( iusediffset )
			{
				case 1: curDiffuserPos = diffPosition.IN; break;
				case 0: curDiffuserPos = diffPosition.OUT; break;
				default: curDiffuserPos = diffPosition.UNKNOWN; break;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Spot sizes are saved only by the dialog that owns the IR spot tab, so that two
			// dialogs do not both write them.
			if( api != null && tabControl1.Controls.Contains(tabPageSpotSizes) )
				SaveSpotSizeSettings();

			parent.bCustomCircle = customCircle;
			parent.sCustomCircleDiam = customCircleDiam;
			parent.SetCustomCircleData();

			// Capture groups are pushed and the property grid for the CaptureGroup type is
			// refreshed only when at least one group was edited.
			if( CaptureGroupChanged[0] || CaptureGroupChanged[1] || CaptureGroupChanged[2] || CaptureGroupChanged[3] )
			{
				UpdateCaptureGroups();
				api.RefreshForm1Propertygrid(typeof(CaptureGroupManager.CaptureGroup));
			}
			parent.UpdateIRSpotSettings();
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs for both OK and Cancel, so the diffuser is restored and the parent's OptionsOpened
		/// flag is cleared however the dialog closes.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			api.MoveLampDiffuser( (int) curDiffuserPos, true );
			parent.OptionsOpened = false;
			base.OnClosing(e);
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Sets TopMost again on every tab switch.
			this.TopMost = true;
		}

		#region Tools Options
		/// <summary>
		/// The three snap buttons act as one exclusive group, and the choice takes effect at once,
		/// so Cancel does not undo it.
		/// </summary>
		private void checkBox3_Click(object sender, System.EventArgs e)
		{
			checkBox3.Checked = true;
			checkBox4.Checked = false;
			checkBox5.Checked = false;
			UpdateSnapToEnd( pixelSizes.SMALL );
		}

		private void checkBox4_Click(object sender, System.EventArgs e)
		{
			checkBox4.Checked = true;
			checkBox3.Checked = false;
			checkBox5.Checked = false;
			UpdateSnapToEnd( pixelSizes.MEDIUM );
		}

		private void checkBox5_Click(object sender, System.EventArgs e)
		{
			checkBox5.Checked = true;
			checkBox3.Checked = false;
			checkBox4.Checked = false;
			UpdateSnapToEnd( pixelSizes.LARGE );
		}

		private void UpdateSnapToEnd( pixelSizes size )
		{
			if( api != null )
				api.captureGroup.SnapToEndSize = size;
		}

		/// <summary>
		/// The eraser buttons act as one exclusive group and write the size straight to the capture
		/// group manager, so Cancel does not undo it either.
		/// </summary>
		private void radioButtonEraserSize1_Click(object sender, System.EventArgs e)
		{
			radioButtonEraserSize1.Checked = true;
			radioButtonEraserSize2.Checked = false;
			radioButtonEraserSize3.Checked = false;
			UpdateEraserSize( pixelSizes.SMALL, false );
		}

		private void radioButtonEraserSize2_Click(object sender, System.EventArgs e)
		{
			radioButtonEraserSize1.Checked = false;
			radioButtonEraserSize2.Checked = true;
			radioButtonEraserSize3.Checked = false;
			UpdateEraserSize( pixelSizes.MEDIUM, false );
		}

		private void radioButtonEraserSize3_Click(object sender, System.EventArgs e)
		{
			radioButtonEraserSize1.Checked = false;
			radioButtonEraserSize2.Checked = false;
			radioButtonEraserSize3.Checked = true;
			UpdateEraserSize( pixelSizes.LARGE, false );
		}

		private void UpdateEraserSize( pixelSizes erasersize, bool square )
		{
			if( api != null )
				api.captureGroup.EraserSize = erasersize;
		}

		private void checkBoxCustomCircle_CheckedChanged(object sender, System.EventArgs e)
		{
			customCircle = checkBoxCustomCircle.Checked;
		}

		/// <summary>
		/// Material type overrides the video-width limit: GEL gives 4300 and MICROTITER gives 3000,
		/// and any other type keeps MaxCustomCircleDiam.
		/// </summary>
		private float getMaxCustomCircleDiam()
		{
			float maxCCDiam = MaxCustomCircleDiam;
			materialType curtype;
			GetCapType( out curtype );
			if( curtype == materialType.GEL )
				maxCCDiam = 4300;
			else if( curtype == materialType.MICROTITER )
				maxCCDiam = 3000;

			return maxCCDiam;
		}

		/// <summary>
		/// Parses on every keystroke. A value above the limit is clamped, for example 3500 with a
		/// MICROTITER limit becomes 3000, and the user is told. Text that is not a number is logged
		/// and sets the diameter to 0.
		/// </summary>
		private void textBoxDiameter_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				customCircleDiam = Convert.ToSingle( textBoxDiameter.Text );

				float maxCCDiam = getMaxCustomCircleDiam();
				if( customCircleDiam > maxCCDiam )
				{
					customCircleDiam = maxCCDiam;
					// Rewriting Text fires this handler again, and this time the value is within
					// the limit, so the message is shown only once.
					textBoxDiameter.Text = customCircleDiam.ToString("#0");
					String s = api.GetMessage(msgID.CUSTCIRCLE_DIAM_TOO_LARGE);
					System.Windows.Forms.MessageBox.Show( string.Format(s, maxCCDiam.ToString("#0")) );
				}
			}
			catch( Exception er )
			{
				api.UpdateStatusBarLog( "SelectOptions: Numeric conversion error" );
				api.WriteToLog( "SelectOptions: " + er.Message );
				customCircleDiam = 0;
			}
		}

		private void textBoxDiameter_KeyDown(object sender, KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter )
			{
			}
		}
		#endregion Tools Options

		#region Properties Grid
		/// <summary>
		/// Passing -1 makes RefreshCaptureGroupAreas pick the group from whichever radio button is
		/// checked.
		/// </summary>
		public void RefreshPropertyGrid()
		{
			RefreshCaptureGroupAreas( -1 );
		}

		private void EnterCaptureGroupPage()
		{
			curCaptureGroup = api.captureGroup.GetActiveCaptureGroup();
			if( curCaptureGroup == 0 ) 
				radioButtonGroupA.Checked = true;
			else if( curCaptureGroup == 1 ) 
				radioButtonGroupB.Checked = true;
			else if( curCaptureGroup == 2 ) 
				radioButtonGroupC.Checked = true;
			else if( curCaptureGroup == 3 ) 
				radioButtonGroupD.Checked = true;
		}

		private void radioButtonGroupA_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonGroupA.Checked )
				fillGroupPropertyGrid( 0 );
		}

		private void radioButtonGroupB_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonGroupB.Checked )
				fillGroupPropertyGrid( 1 );
		}

		private void radioButtonGroupC_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonGroupC.Checked )
				fillGroupPropertyGrid( 2 );
		}

		private void radioButtonGroupD_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonGroupD.Checked )
				fillGroupPropertyGrid( 3 );
		}

		/// <summary>
		/// Loads the group from api only the first time it is shown, so that edits made earlier in
		/// the dialog survive switching between groups.
		/// </summary>
		private void fillGroupPropertyGrid( int igroup )
		{
			curCaptureGroup = igroup;
			if( CaptureGroups[igroup] == null )
			{
				CaptureGroups[igroup] = new CaptureGroup();
				// Turned off on the copy, so that its area totals are the ones set explicitly from
				// the live group in RefreshCaptureGroupAreas.
				CaptureGroups[igroup].RecalcAreaOnGet = false;
				api.captureGroup.GetCaptureGroupsInfo( igroup, CaptureGroups[igroup] );
			}
			RefreshCaptureGroupAreas( igroup );
		}

		/// <summary>
		/// A negative index means the group shown now; with no radio button checked it does
		/// nothing. The area totals are copied from the live group on every refresh, while the
		/// user's edits in the cached copy are kept.
		/// </summary>
		private void RefreshCaptureGroupAreas( int igroup )
		{
			if( igroup < 0 )
			{
				if( radioButtonGroupA.Checked )
					igroup = 0;
				else if( radioButtonGroupB.Checked )
					igroup = 1;
				else if( radioButtonGroupC.Checked )
					igroup = 2;
				else if( radioButtonGroupD.Checked )
					igroup = 3;
				else
					return;
			}

			CaptureGroupManager.CaptureGroup cg = api.captureGroup.GetCaptureGroup( igroup );
			if( cg != null && CaptureGroups[igroup] != null )
			{
				CaptureGroups[igroup].SetCutAreaTotal(cg.Area_Cut);
				CaptureGroups[igroup].SetCaptureAreaTotal(cg.Area_Capture);
				CaptureGroups[igroup].SetAreaTotal(cg.Area_Total);
			}

			propertyGridCaptureGroups.SelectedObject = CaptureGroups [igroup];
			propertyGridCaptureGroups.Refresh ();
		}

		private void propertyGridCaptureGroups_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Marks whichever group the grid shows; curCaptureGroup is updated by
			// fillGroupPropertyGrid whenever a group is selected.
			CaptureGroupChanged[curCaptureGroup] = true;
		}

		/// <summary>
		/// Writes back only groups that were both loaded and edited, keyed by their index.
		/// </summary>
		private void UpdateCaptureGroups()
		{
			if( CaptureGroupChanged[0] && CaptureGroups[0] != null )
				api.captureGroup.SetCaptureGroupsInfo( 0, CaptureGroups[0] );
			if( CaptureGroupChanged[1] && CaptureGroups[1] != null )
				api.captureGroup.SetCaptureGroupsInfo( 1, CaptureGroups[1] );
			if( CaptureGroupChanged[2] && CaptureGroups[2] != null )
				api.captureGroup.SetCaptureGroupsInfo( 2, CaptureGroups[2] );
			if( CaptureGroupChanged[3] && CaptureGroups[3] != null )
				api.captureGroup.SetCaptureGroupsInfo( 3, CaptureGroups[3] );
		}
		#endregion Properties Grid

		#region Drawing Items
		private void EnterDrawItemPage()
		{
			int igroup = api.captureGroup.GetActiveCaptureGroup();
			if( igroup == 0 ) 
				radioButtonDIGroupA.Checked = true;
			else if( igroup == 1 ) 
				radioButtonDIGroupB.Checked = true;
			else if( igroup == 2 ) 
				radioButtonDIGroupC.Checked = true;
			else if( igroup == 3 ) 
				radioButtonDIGroupD.Checked = true;
		}

		private void radioButtonDIGroupA_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonDIGroupA.Checked )
				fillGroupDIGrid( 0 );
		}

		private void radioButtonDIGroupB_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonDIGroupB.Checked )
				fillGroupDIGrid( 1 );
		}

		private void radioButtonDIGroupC_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonDIGroupC.Checked )
				fillGroupDIGrid( 2 );
		}

		private void radioButtonDIGroupD_CheckedChanged(object sender, System.EventArgs e)
		{
			if( radioButtonDIGroupD.Checked )
				fillGroupDIGrid( 3 );
		}

		/// <summary>
		/// A negative index falls back to the checked drawing-item radio button. The table is
		/// always cleared, so a group with no items shows an empty grid with no Total row.
		/// </summary>
		private void fillGroupDIGrid( int igroup )
		{
			if( igroup < 0 )
			{
				if( radioButtonDIGroupA.Checked )
					igroup = 0;
				else if( radioButtonDIGroupB.Checked )
					igroup = 1;
				else if( radioButtonDIGroupC.Checked )
					igroup = 2;
				else if( radioButtonDIGroupD.Checked )
					igroup = 3;
				else
					return;
			}

			ArrayList itemsInfo;
			int numberItems = parent.GetCaptureGroupItems( igroup, out itemsInfo );
			if( tItems != null ) 
				tItems.Clear();
			if( numberItems > 0 )
				PopulateTable(itemsInfo);
		}

		/// <summary>
		/// Adds one row per DrawItemInfo and then a final Total row with the sums of spots, cut
		/// area and capture area. Items with an empty Status are shown as New.
		/// </summary>
		private void PopulateTable(System.Collections.ArrayList itemsInfo)
		{
			DataRow drNewRow;
			DrawItemInfo diinfo;
			float totalCutArea = 0, totalCapArea = 0;
			int totalLaserSpots = 0;
			for (int i=0; i<itemsInfo.Count; i++)
			{
				diinfo = (DrawItemInfo)itemsInfo[i];
				drNewRow = tItems.NewRow();
				drNewRow["No."] = diinfo.ID;
				drNewRow["Status"] = (diinfo.Status == "") ? "New" : diinfo.Status;
				drNewRow["Spots"] = diinfo.TotalLaserSpots;
				drNewRow["CutArea"] = diinfo.CutArea;
				drNewRow["CaptArea"] = diinfo.CaptureArea;
				totalLaserSpots += diinfo.TotalLaserSpots;
				totalCutArea += diinfo.CutArea;
				totalCapArea += diinfo.CaptureArea;
				tItems.Rows.Add(drNewRow);
			}
			drNewRow = tItems.NewRow();
			drNewRow["No."] = "Total";
			drNewRow["Status"] = "";
			drNewRow["Spots"] = totalLaserSpots;
			drNewRow["CutArea"] = totalCutArea;
			drNewRow["CaptArea"] = totalCapArea;
			tItems.Rows.Add(drNewRow);
		}

		/// <summary>
		/// The table name DrawingItems must match both the binding in SelectOptions_Load and the
		/// MappingName in FormatColumns. The No. column has no type, so it is a string column and
		/// can hold the word Total.
		/// </summary>
		private void MakeDataSet()
		{

			// Create a DataSet.
			itemsDataSet = new DataSet("itemsDataSet");

			// Create new DataTable instances.
			tItems = new DataTable("DrawingItems");

			// Create new DataColumn instances and add them to the DataTable.
			DataColumn col1 = new DataColumn("No.");
			DataColumn col2 = new DataColumn("Status");
			DataColumn col3 = new DataColumn("Spots", typeof(System.Int32));
			DataColumn col4 = new DataColumn("CutArea", typeof(System.Int32));
			DataColumn col5 = new DataColumn("CaptArea", typeof(System.Int32));
			tItems.Columns.Add(col1);
			tItems.Columns.Add(col2);
			tItems.Columns.Add(col3);
			tItems.Columns.Add(col4);
			tItems.Columns.Add(col5);

			// Add the new DataTable instances to the DataSet.
			itemsDataSet.Tables.Add(tItems);
			FormatColumns();
		}

		private void FormatColumns()
		{
			DataGridTableStyle tStyle = new DataGridTableStyle();
			// The grid applies this style only while MappingName equals the bound table name.
			tStyle.MappingName = "DrawingItems";
			tStyle.AlternatingBackColor = Color.LightGray;
			
			// The property descriptors are used only when a format string is passed to
			// AddNewColStyle.
			PropertyDescriptorCollection pcol = 
				this.BindingContext[itemsDataSet, "DrawingItems"].GetItemProperties();
			AddNewColStyle(ref tStyle, pcol, null, "No.", "No.", 35, true, HorizontalAlignment.Center);
			AddNewColStyle(ref tStyle, pcol, null, "Status", "Status", 75, true, HorizontalAlignment.Center);
			AddNewColStyle(ref tStyle, pcol, null, "Spots", "Spots", 40, true, HorizontalAlignment.Center);
			AddNewColStyle(ref tStyle, pcol, null, "CutArea", "CutArea .", 65, true, HorizontalAlignment.Right);
			AddNewColStyle(ref tStyle, pcol, null, "CaptArea", "Captured .", 65, true, HorizontalAlignment.Right);

			dataGridDrawItems.TableStyles.Add(tStyle);
		}
       
		/// <summary>
		/// A column built from the descriptor is used only when sformat is given, and every call
		/// here passes null. Each column still gets the #,##0 display format, read-only state,
		/// width and alignment.
		/// </summary>
		private void AddNewColStyle(ref DataGridTableStyle ts, 
			PropertyDescriptorCollection pcol, string sformat, string mapname, 
			string headertext, int iwidth, bool bReadonly, HorizontalAlignment hza)
		{
			DataGridTextBoxColumn dgc;

			// no format
			if (sformat == null)
				dgc = new DataGridTextBoxColumn();
			// If format, use data column with format string -- adds some overhead
			else
				dgc = new DataGridTextBoxColumn
					(pcol[mapname], sformat, true);

			dgc.MappingName = mapname;
			dgc.HeaderText = headertext;
			dgc.ReadOnly = bReadonly;
			dgc.Alignment = hza;
			dgc.Format = "#,##0";
			dgc.Width = iwidth;
			ts.GridColumnStyles.Add(dgc); 
		}

		/// <summary>
		/// Exports the selected group's items, fetched again from the parent rather than taken from
		/// the grid's table. If none of A, B or C is checked, group D is used. A write failure is
		/// shown on the status bar.
		/// </summary>
		private void buttonDISaveItems_Click(object sender, System.EventArgs e)
		{
			// Output to csv file
			SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog1.Title = "Export Drawing Items";
			saveFileDialog1.InitialDirectory = api.files.StudyFolder;
			saveFileDialog1.Filter = "csv files (*.csv)|*.csv" ;
			saveFileDialog1.FilterIndex = 0 ;
			saveFileDialog1.RestoreDirectory = true ;
			if( saveFileDialog1.ShowDialog() != DialogResult.OK )
				return;

			string svfilename = saveFileDialog1.FileName;
			int icapgroup = 3;
			if( radioButtonDIGroupA.Checked ) 
				icapgroup = 0;
			else if( radioButtonDIGroupB.Checked ) 
				icapgroup = 1;
			else if( radioButtonDIGroupC.Checked ) 
				icapgroup = 2;

			ArrayList itemsInfo;
			parent.GetCaptureGroupItems( icapgroup, out itemsInfo );
			string sError = null;
			if( !api.files.WriteDrawingItems( svfilename, itemsInfo, ref sError ) )
			{
				api.UpdateStatusBar( sError );
				return;
			}
		}

		#endregion Drawing Items

		#region Spot size settings
		private void trackBarSpotSize_ValueChanged(object sender, System.EventArgs e)
		{
			ChangeTrackBarValue();
		}

		/// <summary>
		/// CheckedChanged fires on both the newly checked button and the one losing its check, so
		/// each handler updates its own background image. The power and duration boxes also call
		/// these handlers when they lose focus, to re-clamp the values and move the trackbar.
		/// </summary>
		private void radioButtonS_CheckedChanged(object sender, System.EventArgs e)
		{
			SetToSmall();
		}

		private void radioButtonM_CheckedChanged(object sender, System.EventArgs e)
		{
			SetToMedium();
		}

		private void radioButtonL_CheckedChanged(object sender, System.EventArgs e)
		{
			SetToLarge();
		}

		private void buttonIRShot_Click(object sender, System.EventArgs e)
		{
			IRShot( checkBoxAutoMove.Checked );
		}

		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			SetToDefaults();
		}

		/// <summary>
		/// Reads the IR aperture pixel position, which IRShot uses to mark the spot, and takes the
		/// active setting as both the current and the loaded size index before filling the boxes.
		/// </summary>
		public void InitSpotSizes( CaptureGroupManager.CutCaptureSettings ccs )
		{
			api.GetPixelPosition( HardwareManager.hardwareMember.IR_APERTURE, ref irLocatePixelX, ref irLocatePixelY );

			_curSizeIndex = _loadSizeIndex = (int) api.captureGroup.cutCaptureSettings.Setting;
			SetSpotSizes( ccs );

			// Checking the radio button runs SetToSmall, SetToMedium or SetToLarge, which
			// positions the trackbar; an index outside 0 to 2 leaves every size unchecked.
			switch( _curSizeIndex )
			{
				case 0:		radioButtonS.Checked = true; break;
				case 1:		radioButtonM.Checked = true; break;
				case 2:		radioButtonL.Checked = true; break;
				default: break;
			}
		}

		/// <summary>
		/// Builds a separate manager, loads its instrument settings from XML and refills the text
		/// boxes from them. Nothing is saved until OK, and the trackbar is moved to the selected
		/// size.
		/// </summary>
		public void SetToDefaults()
		{
			CaptureGroupManager.captureGroupManager captureGroupDefaults =
				new CaptureGroupManager.captureGroupManager( api.hardware.uvEnhancedLaser );
			captureGroupDefaults.ReadInstrumentSettingsFromXML();

			SetSpotSizes( captureGroupDefaults.cutCaptureSettings );
			SetSpotSizeTrackBar( _curSizeIndex );
		}

		/// <summary>
		/// Swaps between the two hidden picture boxes' images to show the selected state, and when
		/// this size is selected it re-clamps the size's values and moves the trackbar.
		/// </summary>
		public void SetToSmall()
		{
			radioButtonS.BackgroundImage = 
				(radioButtonS.Checked == true) ?
				pictureBoxSelected.Image :
				pictureBoxNormal.Image;

			if( radioButtonS.Checked == true )
			{
				_curSizeIndex = 0;
				SetSpotSizeTrackBar( _curSizeIndex );
			}
		}

		public void SetToMedium()
		{
			radioButtonM.BackgroundImage = 
				(radioButtonM.Checked == true) ?
				pictureBoxSelected.Image :
				pictureBoxNormal.Image;

			if( radioButtonM.Checked == true )
			{
				_curSizeIndex = 1;
				SetSpotSizeTrackBar( _curSizeIndex );
			}
		}

		public void SetToLarge()
		{
			radioButtonL.BackgroundImage = 
				(radioButtonL.Checked == true) ?
				pictureBoxSelected.Image :
				pictureBoxNormal.Image;

			if( radioButtonL.Checked == true ) 
			{
				_curSizeIndex = 2;
				SetSpotSizeTrackBar( _curSizeIndex );
			}
		}

		/// <summary>
		/// Only slider moves made by the user rewrite the selected size's power and duration; moves
		/// made by code are ignored while userMovedTrackBar is false.
		/// </summary>
		public void ChangeTrackBarValue()
		{
			// The user move the slider
			if( userMovedTrackBar )
			{
				int pow, dur;
				CalcValuesFromTrackBar( out pow, out dur );
				SetUIFromValues( _curSizeIndex, pow, dur	);
			}
		}

		/// <summary>
		/// Each size is saved in turn, which also sets Setting, and then the loaded size is saved
		/// again so that Setting ends at the value it had on opening.
		/// </summary>
		public void SaveSpotSizeSettings()
		{
			if( api == null )
				return;
			try
			{
				for( int i=0; i<3; i++ )
					SaveOneSpotSizeSetting(i);

				SaveOneSpotSizeSetting( _loadSizeIndex );
			}
			catch
			{}
		}

		/// <summary>
		/// Sets Setting to the index first, then stores half the diameter as both SpotRadius and
		/// IRSpotRadius (30 microns gives 15) along with duration and power, and sends them to the
		/// hardware with the existing IRBias. A parse failure skips this size.
		/// </summary>
		private void SaveOneSpotSizeSetting( int index )
		{
			if( api == null )
				return;

			try
			{
				float diameter;
				int irduration, irpower;
				int irbias = api.captureGroup.cutCaptureSettings.IRBias;
				GetValuesFromUI( index, out diameter, out irduration, out irpower );

				api.captureGroup.cutCaptureSettings.Setting = (IRLaserSettings) index;
				api.captureGroup.cutCaptureSettings.SpotRadius = diameter/2.0f;
				api.captureGroup.cutCaptureSettings.IRSpotRadius = diameter/2.0f;
				api.captureGroup.cutCaptureSettings.IRDuration = irduration;
				api.captureGroup.cutCaptureSettings.IRPower = irpower;
				api.hardware.SetIRSpotParameters( (IRLaserSettings) index, index, irpower, irduration, irbias );

			}
			catch
			{}
		}

		/// <summary>
		/// Moves the diffuser OUT, optionally steps the stage, fires the laser with the selected
		/// size's values and then draws the spot on the overlay. A parse failure rethrown by
		/// GetValuesFromUI stops the shot before anything moves.
		/// </summary>
		public void IRShot( bool autoMove )
		{
			if( api == null )
				return;

			try
			{
				int irpower = 0, irduration = 0;
				float diameter;
				GetValuesFromUI( _curSizeIndex, out diameter, out irduration, out irpower );
				// The radius is truncated, so a diameter of 25 gives a radius of 12 and a stage
				// step of 24.
				int spotRadius = (int) (diameter/2.0f);

				api.MoveLampDiffuser( (int) diffPosition.OUT, true );
				if( autoMove )
				{
					string status = null;
					int step = spotRadius * 2;
					// The stage moves in a serpentine. Starting from zero, the first six shots
					// step along x; the seventh resets xCount, reverses xDirection and steps once
					// along y, and from then on the count restarting at 1 gives five x steps per
					// row.
					if( xCount > 5 )
					{
						xCount = 0;
						xDirection *= -1;
						api.hardware.MoveStageRel( stageMoveType.RELATIVEMOVE, 0, step, null, ref status );
					}
					else
						api.hardware.MoveStageRel( stageMoveType.RELATIVEMOVE, step*xDirection, 0, null, ref status );
					xCount ++;
				}
				if( !api.hardware.PulseIRLaser( irpower, irduration ) )
					System.Windows.Forms.MessageBox.Show( api.GetMessage(msgID.ERROR_TURNING_ON_LASER) );

				// The circle is drawn only when both aperture pixel coordinates are nonzero.
				if( irLocatePixelX != 0 && irLocatePixelY != 0 )
				{
					api.ClearOverlay ();
					api.DrawCircleOnOverlay( irLocatePixelX, irLocatePixelY, Color.Red, spotRadius );
				}
			}
			catch
			{}
		}

		/// <summary>
		/// IR aperture position in overlay pixels, read in InitSpotSizes.
		/// </summary>
		private int irLocatePixelX = 0;
		private int irLocatePixelY = 0;

		/// <summary>
		/// Number of shots since the last y step, and the current x direction (+1 or -1) for
		/// automatic stage moves.
		/// </summary>
		private int xCount = 0;
		private int xDirection = 1;

		/// <summary>
		/// Fills the spot size text boxes from the given settings
		/// </summary>
		/// <param name="ccs">the instrument"s CutCaptureSetting information</param>
		private void SetSpotSizes( CaptureGroupManager.CutCaptureSettings ccs )
		{
			// Each size is read by switching Setting to it before reading the properties, and
			// Setting is then put back to the selected size. The diameter shown is twice
			// SpotRadius.
			ccs.Setting = IRLaserSettings.FIXED_SMALL;
			textBoxDiamS.Text				= (ccs.SpotRadius*2.0).ToString();
			textBoxDurationS.Text			= ccs.IRDuration.ToString();
			textBoxPowerS.Text				= ccs.IRPower.ToString();
			
			ccs.Setting = IRLaserSettings.FIXED_MEDIUM;
			textBoxDiamM.Text				= (ccs.SpotRadius*2.0).ToString();
			textBoxDurationM.Text			= ccs.IRDuration.ToString();
			textBoxPowerM.Text				= ccs.IRPower.ToString();
			
			ccs.Setting = IRLaserSettings.FIXED_LARGE;
			textBoxDiamL.Text				= (ccs.SpotRadius*2.0).ToString();
			textBoxDurationL.Text			= ccs.IRDuration.ToString();
			textBoxPowerL.Text				= ccs.IRPower.ToString();
			
			ccs.Setting = (IRLaserSettings) _curSizeIndex;
		}

		private void SetSpotSizeTrackBar( int sizeIndex )
		{
			switch( sizeIndex )
			{
				case 0 : SetSpotSizeTrackBar( textBoxPowerS, textBoxDurationS ); break;
				case 1 : SetSpotSizeTrackBar( textBoxPowerM, textBoxDurationM ); break;
				// Any index other than 0 or 1 is treated as large.
				default : SetSpotSizeTrackBar( textBoxPowerL, textBoxDurationL ); break;
			}
		}

		private void SetSpotSizeTrackBar( TextBox textBoxPow, TextBox textBoxDur )
		{
			try
			{
				// Values are truncated to whole numbers, passed through the IRLaser limit
				// functions and written back, so the boxes show what the trackbar reflects.
				int pow = (int) Convert.ToSingle( textBoxPow.Text );
				int dur = (int) Convert.ToSingle( textBoxDur.Text );
				Hardware.IRLaser.LimitPower( ref pow );
				Hardware.IRLaser.LimitDuration( ref dur );
				
				textBoxPow.Text = pow.ToString();
				textBoxDur.Text = dur.ToString();
				// The flag stays false only for the one assignment, because setting Value raises
				// ValueChanged at once when the value differs.
				userMovedTrackBar = false;
				trackBarSpotSize.Value = CalcTrackBarFromValues( pow, dur );
				userMovedTrackBar = true;
			}
			catch( Exception e )
			{
				api.UpdateStatusBarLog( "SelectOptions: Numeric conversion error" );
				api.WriteToLog( "SelectOptions: " + e.Message );
			}
		}

		/// <summary>
		/// Maps the slider value v to power = 45 + sqrt(3v) and duration = 5 + sqrt(2v), truncated.
		/// For example, v = 300 gives power 75 and duration 29, and v = 1000 gives 99 and 49 before
		/// the limits are applied.
		/// </summary>
		private void CalcValuesFromTrackBar( out int power, out int duration )
		{
			power = (int) (45f + Math.Sqrt( trackBarSpotSize.Value * 3 ));
			duration = (int) (5f + Math.Sqrt( trackBarSpotSize.Value * 2 ));
			Hardware.IRLaser.LimitPower( ref power );
			Hardware.IRLaser.LimitDuration( ref duration );
		}

		/// <summary>
		/// Inverts each mapping separately and averages the two results, clamped to the slider's
		/// range, so it matches the forward mapping only roughly. Power 75 gives 300 and duration
		/// 29 gives 288, so the slider lands on 294. Values below 45 or 5 count as 0.
		/// </summary>
		private int CalcTrackBarFromValues( int power, int duration )
		{
			int pow = power < 45 ? 0 : (int) (Math.Pow( (power-45), 2 ) / 3f);
			int dur = duration < 5 ? 0 : (int) (Math.Pow( (duration-5), 2 ) / 2f);
			int val = (pow+dur)/2;
			val = val > trackBarSpotSize.Maximum ? trackBarSpotSize.Maximum : val;
			val = val < trackBarSpotSize.Minimum ? trackBarSpotSize.Minimum : val;
			return val;
		}

		private void SetUIFromValues( int index, int power, int duration	)
		{
			switch( index )
			{
				case 0 :
					textBoxPowerS.Text = power.ToString();
					textBoxDurationS.Text = duration.ToString();
					break;
				case 1 :
					textBoxPowerM.Text = power.ToString();
					textBoxDurationM.Text = duration.ToString();
					break;
				default :
					textBoxPowerL.Text = power.ToString();
					textBoxDurationL.Text = duration.ToString();
					break;
			}
		}

		private void GetValuesFromUI( int index, out float diameter, out int irduration, out int irpower )
		{
			diameter = 0; irpower = irduration = 0;
			try
			{
				switch( index )
				{
					case 0 :
						diameter = Convert.ToSingle( textBoxDiamS.Text );
						irduration = (int) Convert.ToSingle( textBoxDurationS.Text );
						irpower = (int) Convert.ToSingle( textBoxPowerS.Text );
						break;
					case 1 :
						diameter = Convert.ToSingle( textBoxDiamM.Text );
						irduration = (int) Convert.ToSingle( textBoxDurationM.Text );
						irpower = (int) Convert.ToSingle( textBoxPowerM.Text );
						break;
					default :
						diameter = Convert.ToSingle( textBoxDiamL.Text );
						irduration = (int) Convert.ToSingle( textBoxDurationL.Text );
						irpower = (int) Convert.ToSingle( textBoxPowerL.Text );
						break;
				}
				// The parsed values are written back, so the boxes show whole numbers. If parsing
				// fails, the error is passed on, so that no zeros are saved or shot.
				SetUIFromValues( index, irpower, irduration );
			}
			catch( Exception e )
			{
				api.UpdateStatusBarLog( "SelectOptions: Numeric conversion error" );
				api.WriteToLog( "SelectOptions: " + e.Message );
				throw;
			}
		}
		#endregion Spot size settings 
	}
}
