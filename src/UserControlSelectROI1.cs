/*
 * A Windows Forms tool palette for marking regions of interest. Radio buttons pick a drawing tool,
 * two list boxes show the capture groups and the drawing items of the active group, three buttons
 * pick an IR spot size, and a small panel stores stage positions and returns to them. On Load the
 * control asks its hosting form for an API object through reflection and keeps it in api. Almost
 * every handler then passes the user's action through api, mostly with NotifyParentForm. The host
 * calls UpdateControl to copy the current tool, spot setting and item list back into the controls,
 * while stored positions exist only in storedPositions, indexed by currentPosition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonTypesParms;


namespace SelectROITools
{
	/// <summary>
	/// Summary description for UserControlSelectROI.
	/// </summary>
	public class UserControlSelectROI1 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.RadioButton rbtDrag;
		internal System.Windows.Forms.RadioButton DrawRectangle1;
		internal System.Windows.Forms.RadioButton rbtDraw;
		internal System.Windows.Forms.RadioButton rbtDrawCircle;
		private System.Windows.Forms.ToolTip toolTip1;
		private SelectOptions so = null;
		internal System.Windows.Forms.RadioButton radioButtonEraser;

		private System.Windows.Forms.ListBox listBoxCaptureGroup;
		private System.Windows.Forms.ListBox listBoxDrawingItems;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemIListDelSelObj;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.RadioButton radioButtonRuler;
		internal System.Windows.Forms.RadioButton radioButtonSausageLine;
		internal System.Windows.Forms.RadioButton radioButtonSpots;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton rbtSmallSpot;
		private System.Windows.Forms.RadioButton rbtLargeSpot;
		private System.Windows.Forms.RadioButton rbtMediumSpot;
		private System.Windows.Forms.Button buttonMeta;
		private System.Windows.Forms.PictureBox pictureBoxNormal;
		private System.Windows.Forms.PictureBox pictureBoxSelected;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelStoredPosition;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonLast;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonPrev;
		private System.Windows.Forms.Button buttonFirst;
		private System.Windows.Forms.GroupBox groupBoxStoredPositions;
		private System.Windows.Forms.Button buttonDelAll;
		private System.Windows.Forms.Button buttonDelAllItems;

		private System.ComponentModel.IContainer components;
		private int currentPosition;
		private System.Collections.ArrayList storedPositions;
		private System.Windows.Forms.CheckBox checkBoxLcmOnly;
		/// <summary>
		/// Static, so one lock is shared by every instance of this control; it serializes
		/// CheckDrawingItems calls raised from the item list's SelectedIndexChanged.
		/// </summary>
		private static System.Object seLock=new object(); //lock for function CheckDrawingItems;

		/// <summary>
		/// Every MouseMove handler in this control resets Cursor to this value.
		/// </summary>
		private System.Windows.Forms.Cursor thisControlsCursor = Cursors.Default;


		/// <summary>
		/// A snapshot of stage X/Y, focus Z, slide and objective taken by buttonAdd_Click. Index is
		/// the number shown to the user minus one. A new entry takes the last entry's Index + 1, so
		/// deleting an entry does not renumber the others: with entries 0,1,2, deleting 1 and then
		/// adding gives 0,2,3, and the label shows 4 for the new one.
		/// </summary>
		struct Position
		{
			public int Index;
			public float X, Y, Z;
			public int Slide;
			public CommonTypesParms.objectiveID ObjID;

			public Position(int index, float x, float y, float z, int slide, CommonTypesParms.objectiveID objID)
			{
				X = x;
				Y = y;
				Z = z;
				Slide = slide;
				ObjID = objID;
				Index = index;
			}
		}


		/// <summary>
		/// Stays null until GetParentsApiInterface runs during Load; several members return early
		/// while it is null.
		/// </summary>
		protected P3API.P3api api = null;

		/// <summary>
		/// Reset to -1 when the capture group changes, and set to the clicked row in
		/// CheckDrawingItems when that row exists.
		/// </summary>
		private int selectedItemsIndex = -1;
		private bool _OptionsOpened = false;
		public bool bCustomCircle = false;
		public float sCustomCircleDiam = 0f;
		private System.Windows.Forms.Button buttonAutoScan;
		private MenuItem menuItemIListDelObj;

		/// <summary>
		/// Set by listBoxDrawingItems_MouseDown, which fires before SelectedIndexChanged.
		/// CheckDrawingItems acts only while ItemsListClicked is true and clears it at the end, so
		/// selections made in code (as in UpdateDrawingItems) do not move the stage.
		/// </summary>
		bool ItemsListClicked = false;
		int ListBoxFocusIndex = -1;

		private bool _RTL = false;
		/// <summary>
		/// Makes RTLMirror record the original X positions only on its first call.
		/// </summary>
		private bool firstTime = true;
		/// <summary>
		/// Measured by listBoxCaptureGroup_MeasureItem to size the owner-drawn rows.
		/// </summary>
		const string str = "A"; //for calculating item height in the ListBox
		/// <summary>
		/// Holds the original left X of each groupBox1 child, in Controls order; groupBox1 has 18
		/// children.
		/// </summary>
		int[] icol = new int[25]; //get columns, assume # of columns less than 25

		public UserControlSelectROI1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// The list must exist before SetCurrentPosition, which reads its Count.
			this.storedPositions = new System.Collections.ArrayList();
			// -1 marks "no current position" and blanks the position label; from here on
			// currentPosition is -1 exactly when the list is empty, and a valid index otherwise.
			this.SetCurrentPosition(-1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlSelectROI1));
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonAutoScan = new System.Windows.Forms.Button();
			this.checkBoxLcmOnly = new System.Windows.Forms.CheckBox();
			this.buttonDelAllItems = new System.Windows.Forms.Button();
			this.buttonMeta = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rbtLargeSpot = new System.Windows.Forms.RadioButton();
			this.rbtMediumSpot = new System.Windows.Forms.RadioButton();
			this.rbtSmallSpot = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.radioButtonSpots = new System.Windows.Forms.RadioButton();
			this.radioButtonSausageLine = new System.Windows.Forms.RadioButton();
			this.radioButtonRuler = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.listBoxDrawingItems = new System.Windows.Forms.ListBox();
			this.listBoxCaptureGroup = new System.Windows.Forms.ListBox();
			this.radioButtonEraser = new System.Windows.Forms.RadioButton();
			this.rbtDrag = new System.Windows.Forms.RadioButton();
			this.rbtDraw = new System.Windows.Forms.RadioButton();
			this.rbtDrawCircle = new System.Windows.Forms.RadioButton();
			this.DrawRectangle1 = new System.Windows.Forms.RadioButton();
			this.groupBoxStoredPositions = new System.Windows.Forms.GroupBox();
			this.labelStoredPosition = new System.Windows.Forms.Label();
			this.buttonDelAll = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonLast = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonPrev = new System.Windows.Forms.Button();
			this.buttonFirst = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemIListDelObj = new System.Windows.Forms.MenuItem();
			this.menuItemIListDelSelObj = new System.Windows.Forms.MenuItem();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.pictureBoxNormal = new System.Windows.Forms.PictureBox();
			this.pictureBoxSelected = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBoxStoredPositions.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBoxStoredPositions);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 303);
			this.panel1.TabIndex = 0;
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.buttonAutoScan);
			this.groupBox1.Controls.Add(this.checkBoxLcmOnly);
			this.groupBox1.Controls.Add(this.buttonDelAllItems);
			this.groupBox1.Controls.Add(this.buttonMeta);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.radioButtonSpots);
			this.groupBox1.Controls.Add(this.radioButtonSausageLine);
			this.groupBox1.Controls.Add(this.radioButtonRuler);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.listBoxDrawingItems);
			this.groupBox1.Controls.Add(this.listBoxCaptureGroup);
			this.groupBox1.Controls.Add(this.radioButtonEraser);
			this.groupBox1.Controls.Add(this.rbtDrag);
			this.groupBox1.Controls.Add(this.rbtDraw);
			this.groupBox1.Controls.Add(this.rbtDrawCircle);
			this.groupBox1.Controls.Add(this.DrawRectangle1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(8, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 230);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select";
			//
			// buttonAutoScan
			//
			this.buttonAutoScan.Enabled = false;
			this.buttonAutoScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAutoScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAutoScan.Location = new System.Drawing.Point(145, 203);
			this.buttonAutoScan.Name = "buttonAutoScan";
			this.buttonAutoScan.Size = new System.Drawing.Size(66, 19);
			this.buttonAutoScan.TabIndex = 101;
			this.buttonAutoScan.Text = "AutoScanXT";
			this.toolTip1.SetToolTip(this.buttonAutoScan, "Start AutoScanXT.");
			this.buttonAutoScan.Click += new System.EventHandler(this.buttonAutoScan_Click);
			//
			// checkBoxLcmOnly
			//
			this.checkBoxLcmOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxLcmOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxLcmOnly.Location = new System.Drawing.Point(10, 15);
			this.checkBoxLcmOnly.Name = "checkBoxLcmOnly";
			this.checkBoxLcmOnly.Size = new System.Drawing.Size(74, 18);
			this.checkBoxLcmOnly.TabIndex = 100;
			this.checkBoxLcmOnly.Text = "LCM Only";
			this.checkBoxLcmOnly.CheckedChanged += new System.EventHandler(this.checkBoxLcmOnly_CheckedChanged);
			//
			// buttonDelAllItems
			//
			this.buttonDelAllItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDelAllItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDelAllItems.Location = new System.Drawing.Point(150, 180);
			this.buttonDelAllItems.Name = "buttonDelAllItems";
			this.buttonDelAllItems.Size = new System.Drawing.Size(56, 19);
			this.buttonDelAllItems.TabIndex = 99;
			this.buttonDelAllItems.Text = "Delete All";
			this.toolTip1.SetToolTip(this.buttonDelAllItems, "Delete all the items above.");
			this.buttonDelAllItems.Click += new System.EventHandler(this.buttonDelAllItems_Click);
			//
			// buttonMeta
			//
			this.buttonMeta.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonMeta.BackgroundImage")));
			this.buttonMeta.Enabled = false;
			this.buttonMeta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonMeta.Image = ((System.Drawing.Image)(resources.GetObject("buttonMeta.Image")));
			this.buttonMeta.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonMeta.Location = new System.Drawing.Point(152, 183);
			this.buttonMeta.Name = "buttonMeta";
			this.buttonMeta.Size = new System.Drawing.Size(36, 36);
			this.buttonMeta.TabIndex = 98;
			this.toolTip1.SetToolTip(this.buttonMeta, "MetaMorph AutoScan");
			this.buttonMeta.Visible = false;
			this.buttonMeta.Click += new System.EventHandler(this.buttonMeta_Click);
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.rbtLargeSpot);
			this.groupBox2.Controls.Add(this.rbtMediumSpot);
			this.groupBox2.Controls.Add(this.rbtSmallSpot);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(8, 169);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(120, 50);
			this.groupBox2.TabIndex = 97;
			this.groupBox2.TabStop = false;
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.label3.Location = new System.Drawing.Point(8, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 16);
			this.label3.TabIndex = 85;
			this.label3.Text = "IR Spot Sizes";
			//
			// rbtLargeSpot
			//
			this.rbtLargeSpot.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtLargeSpot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtLargeSpot.BackgroundImage")));
			this.rbtLargeSpot.Image = ((System.Drawing.Image)(resources.GetObject("rbtLargeSpot.Image")));
			this.rbtLargeSpot.Location = new System.Drawing.Point(72, 18);
			this.rbtLargeSpot.Name = "rbtLargeSpot";
			this.rbtLargeSpot.Size = new System.Drawing.Size(24, 24);
			this.rbtLargeSpot.TabIndex = 2;
			this.toolTip1.SetToolTip(this.rbtLargeSpot, "Select large IR Capture spot");
			this.rbtLargeSpot.Click += new System.EventHandler(this.rbtLargeSpot_Click);
			this.rbtLargeSpot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtLargeSpot_MouseMove);
			this.rbtLargeSpot.CheckedChanged += new System.EventHandler(this.rbtLargeSpot_CheckedChanged);
			//
			// rbtMediumSpot
			//
			this.rbtMediumSpot.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtMediumSpot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtMediumSpot.BackgroundImage")));
			this.rbtMediumSpot.Image = ((System.Drawing.Image)(resources.GetObject("rbtMediumSpot.Image")));
			this.rbtMediumSpot.Location = new System.Drawing.Point(48, 18);
			this.rbtMediumSpot.Name = "rbtMediumSpot";
			this.rbtMediumSpot.Size = new System.Drawing.Size(24, 24);
			this.rbtMediumSpot.TabIndex = 1;
			this.toolTip1.SetToolTip(this.rbtMediumSpot, "Select medium IR Capture spot");
			this.rbtMediumSpot.Click += new System.EventHandler(this.rbtMediumSpot_Click);
			this.rbtMediumSpot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtMediumSpot_MouseMove);
			this.rbtMediumSpot.CheckedChanged += new System.EventHandler(this.rbtMediumSpot_CheckedChanged);
			//
			// rbtSmallSpot
			//
			this.rbtSmallSpot.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtSmallSpot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtSmallSpot.BackgroundImage")));
			this.rbtSmallSpot.Image = ((System.Drawing.Image)(resources.GetObject("rbtSmallSpot.Image")));
			this.rbtSmallSpot.Location = new System.Drawing.Point(24, 18);
			this.rbtSmallSpot.Name = "rbtSmallSpot";
			this.rbtSmallSpot.Size = new System.Drawing.Size(24, 24);
			this.rbtSmallSpot.TabIndex = 0;
			this.toolTip1.SetToolTip(this.rbtSmallSpot, "Select small IR Capture spot");
			this.rbtSmallSpot.Click += new System.EventHandler(this.rbtSmallSpot_Click);
			this.rbtSmallSpot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtSmallSpot_MouseMove);
			this.rbtSmallSpot.CheckedChanged += new System.EventHandler(this.rbtSmallSpot_CheckedChanged);
			//
			// label2
			//
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(144, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 96;
			this.label2.Text = "Drawing Items";
			this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
			//
			// button1
			//
			this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(200, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(19, 19);
			this.button1.TabIndex = 95;
			this.toolTip1.SetToolTip(this.button1, "Open Select Options dialog");
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
			//
			// radioButtonSpots
			//
			this.radioButtonSpots.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonSpots.BackColor = System.Drawing.Color.LightGray;
			this.radioButtonSpots.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSpots.BackgroundImage")));
			this.radioButtonSpots.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpots.Image")));
			this.radioButtonSpots.Location = new System.Drawing.Point(8, 99);
			this.radioButtonSpots.Name = "radioButtonSpots";
			this.radioButtonSpots.Size = new System.Drawing.Size(32, 32);
			this.radioButtonSpots.TabIndex = 94;
			this.radioButtonSpots.Tag = "2";
			this.toolTip1.SetToolTip(this.radioButtonSpots, "IR Capture Spots");
			this.radioButtonSpots.Click += new System.EventHandler(this.radioButtonSpots_Click);
			this.radioButtonSpots.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonSpots_MouseMove);
			this.radioButtonSpots.CheckedChanged += new System.EventHandler(this.radioButtonSpots_CheckedChanged);
			//
			// radioButtonSausageLine
			//
			this.radioButtonSausageLine.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonSausageLine.BackColor = System.Drawing.Color.LightGray;
			this.radioButtonSausageLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSausageLine.BackgroundImage")));
			this.radioButtonSausageLine.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSausageLine.Image")));
			this.radioButtonSausageLine.Location = new System.Drawing.Point(8, 131);
			this.radioButtonSausageLine.Name = "radioButtonSausageLine";
			this.radioButtonSausageLine.Size = new System.Drawing.Size(32, 32);
			this.radioButtonSausageLine.TabIndex = 93;
			this.radioButtonSausageLine.Tag = "2";
			this.toolTip1.SetToolTip(this.radioButtonSausageLine, "Draw line of IR Capture spots");
			this.radioButtonSausageLine.Click += new System.EventHandler(this.radioButtonSausageLine_Click);
			this.radioButtonSausageLine.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonSausageLine_MouseMove);
			this.radioButtonSausageLine.CheckedChanged += new System.EventHandler(this.radioButtonSausageLine_CheckedChanged);
			//
			// radioButtonRuler
			//
			this.radioButtonRuler.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonRuler.BackColor = System.Drawing.Color.LightGray;
			this.radioButtonRuler.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRuler.BackgroundImage")));
			this.radioButtonRuler.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRuler.Image")));
			this.radioButtonRuler.Location = new System.Drawing.Point(40, 131);
			this.radioButtonRuler.Name = "radioButtonRuler";
			this.radioButtonRuler.Size = new System.Drawing.Size(32, 32);
			this.radioButtonRuler.TabIndex = 91;
			this.toolTip1.SetToolTip(this.radioButtonRuler, "Ruler");
			this.radioButtonRuler.Click += new System.EventHandler(this.radioButtonRuler_Click);
			this.radioButtonRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonRuler_MouseMove);
			this.radioButtonRuler.CheckedChanged += new System.EventHandler(this.radioButtonRuler_CheckedChanged);
			//
			// label1
			//
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(88, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 32);
			this.label1.TabIndex = 84;
			this.label1.Text = "Capture Groups";
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
			//
			// listBoxDrawingItems
			//
			this.listBoxDrawingItems.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(183)), ((System.Byte)(190)), ((System.Byte)(191)));
			this.listBoxDrawingItems.ItemHeight = 16;
			this.listBoxDrawingItems.Location = new System.Drawing.Point(150, 48);
			this.listBoxDrawingItems.Name = "listBoxDrawingItems";
			this.listBoxDrawingItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxDrawingItems.Size = new System.Drawing.Size(56, 132);
			this.listBoxDrawingItems.TabIndex = 82;
			this.toolTip1.SetToolTip(this.listBoxDrawingItems, "Select Drawing Items");
			this.listBoxDrawingItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxDrawingItems_MouseDown);
			this.listBoxDrawingItems.DoubleClick += new System.EventHandler(this.listBoxDrawingItems_DoubleClick);
			this.listBoxDrawingItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxDrawingItems_MouseMove);
			this.listBoxDrawingItems.SelectedIndexChanged += new System.EventHandler(this.listBoxDrawingItems_SelectedIndexChanged);
			//
			// listBoxCaptureGroup
			//
			this.listBoxCaptureGroup.BackColor = System.Drawing.Color.Silver;
			this.listBoxCaptureGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxCaptureGroup.ItemHeight = 16;
			this.listBoxCaptureGroup.Items.AddRange(new object[] {
																	 "A",
																	 "B",
																	 "C",
																	 "D"});
			this.listBoxCaptureGroup.Location = new System.Drawing.Point(88, 64);
			this.listBoxCaptureGroup.Name = "listBoxCaptureGroup";
			this.listBoxCaptureGroup.Size = new System.Drawing.Size(40, 68);
			this.listBoxCaptureGroup.TabIndex = 81;
			this.toolTip1.SetToolTip(this.listBoxCaptureGroup, "Select Capture Group");
			this.listBoxCaptureGroup.DoubleClick += new System.EventHandler(this.listBoxCaptureGroup_DoubleClick);
			this.listBoxCaptureGroup.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxCaptureGroup_MeasureItem);
			this.listBoxCaptureGroup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxCaptureGroup_MouseMove);
			this.listBoxCaptureGroup.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxCaptureGroup_DrawItem);
			this.listBoxCaptureGroup.SelectedIndexChanged += new System.EventHandler(this.listBoxCaptureGroup_SelectedIndexChanged);
			//
			// radioButtonEraser
			//
			this.radioButtonEraser.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEraser.BackColor = System.Drawing.Color.LightGray;
			this.radioButtonEraser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonEraser.BackgroundImage")));
			this.radioButtonEraser.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonEraser.Image")));
			this.radioButtonEraser.Location = new System.Drawing.Point(40, 99);
			this.radioButtonEraser.Name = "radioButtonEraser";
			this.radioButtonEraser.Size = new System.Drawing.Size(32, 32);
			this.radioButtonEraser.TabIndex = 75;
			this.radioButtonEraser.Tag = "4";
			this.toolTip1.SetToolTip(this.radioButtonEraser, "Eraser");
			this.radioButtonEraser.Click += new System.EventHandler(this.radioButtonEraser_Click);
			this.radioButtonEraser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.radioButtonEraser_MouseMove);
			this.radioButtonEraser.CheckedChanged += new System.EventHandler(this.radioButtonEraser_CheckedChanged);
			//
			// rbtDrag
			//
			this.rbtDrag.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtDrag.BackColor = System.Drawing.Color.LightGray;
			this.rbtDrag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtDrag.BackgroundImage")));
			this.rbtDrag.Image = ((System.Drawing.Image)(resources.GetObject("rbtDrag.Image")));
			this.rbtDrag.Location = new System.Drawing.Point(40, 35);
			this.rbtDrag.Name = "rbtDrag";
			this.rbtDrag.Size = new System.Drawing.Size(32, 32);
			this.rbtDrag.TabIndex = 10;
			this.rbtDrag.Tag = "1";
			this.toolTip1.SetToolTip(this.rbtDrag, "Move stage");
			this.rbtDrag.Click += new System.EventHandler(this.rbtDrag_Click);
			this.rbtDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtDrag_MouseMove);
			this.rbtDrag.CheckedChanged += new System.EventHandler(this.rbtDrag_CheckedChanged);
			//
			// rbtDraw
			//
			this.rbtDraw.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtDraw.BackColor = System.Drawing.Color.LightGray;
			this.rbtDraw.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtDraw.BackgroundImage")));
			this.rbtDraw.Image = ((System.Drawing.Image)(resources.GetObject("rbtDraw.Image")));
			this.rbtDraw.Location = new System.Drawing.Point(8, 35);
			this.rbtDraw.Name = "rbtDraw";
			this.rbtDraw.Size = new System.Drawing.Size(32, 32);
			this.rbtDraw.TabIndex = 73;
			this.rbtDraw.Tag = "2";
			this.toolTip1.SetToolTip(this.rbtDraw, "Draw freehand");
			this.rbtDraw.Click += new System.EventHandler(this.rbtDraw_Click);
			this.rbtDraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtDraw_MouseMove);
			this.rbtDraw.CheckedChanged += new System.EventHandler(this.rbtDraw_CheckedChanged);
			//
			// rbtDrawCircle
			//
			this.rbtDrawCircle.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbtDrawCircle.BackColor = System.Drawing.Color.LightGray;
			this.rbtDrawCircle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtDrawCircle.BackgroundImage")));
			this.rbtDrawCircle.Image = ((System.Drawing.Image)(resources.GetObject("rbtDrawCircle.Image")));
			this.rbtDrawCircle.Location = new System.Drawing.Point(8, 67);
			this.rbtDrawCircle.Name = "rbtDrawCircle";
			this.rbtDrawCircle.Size = new System.Drawing.Size(32, 32);
			this.rbtDrawCircle.TabIndex = 74;
			this.rbtDrawCircle.Tag = "4";
			this.toolTip1.SetToolTip(this.rbtDrawCircle, "Draw circle");
			this.rbtDrawCircle.Click += new System.EventHandler(this.rbtDrawCircle_Click);
			this.rbtDrawCircle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rbtDrawCircle_MouseMove);
			this.rbtDrawCircle.CheckedChanged += new System.EventHandler(this.rbtDrawCircle_CheckedChanged);
			//
			// DrawRectangle1
			//
			this.DrawRectangle1.Appearance = System.Windows.Forms.Appearance.Button;
			this.DrawRectangle1.BackColor = System.Drawing.Color.LightGray;
			this.DrawRectangle1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DrawRectangle1.BackgroundImage")));
			this.DrawRectangle1.Image = ((System.Drawing.Image)(resources.GetObject("DrawRectangle1.Image")));
			this.DrawRectangle1.Location = new System.Drawing.Point(40, 67);
			this.DrawRectangle1.Name = "DrawRectangle1";
			this.DrawRectangle1.Size = new System.Drawing.Size(32, 32);
			this.DrawRectangle1.TabIndex = 72;
			this.DrawRectangle1.Tag = "4";
			this.toolTip1.SetToolTip(this.DrawRectangle1, "Select");
			this.DrawRectangle1.Click += new System.EventHandler(this.DrawRectangle1_Click);
			this.DrawRectangle1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawRectangle1_MouseMove);
			this.DrawRectangle1.CheckedChanged += new System.EventHandler(this.DrawRectangle1_CheckedChanged);
			//
			// groupBoxStoredPositions
			//
			this.groupBoxStoredPositions.Controls.Add(this.labelStoredPosition);
			this.groupBoxStoredPositions.Controls.Add(this.buttonDelAll);
			this.groupBoxStoredPositions.Controls.Add(this.buttonAdd);
			this.groupBoxStoredPositions.Controls.Add(this.buttonDel);
			this.groupBoxStoredPositions.Controls.Add(this.buttonLast);
			this.groupBoxStoredPositions.Controls.Add(this.label4);
			this.groupBoxStoredPositions.Controls.Add(this.buttonNext);
			this.groupBoxStoredPositions.Controls.Add(this.buttonPrev);
			this.groupBoxStoredPositions.Controls.Add(this.buttonFirst);
			this.groupBoxStoredPositions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBoxStoredPositions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxStoredPositions.Location = new System.Drawing.Point(8, 245);
			this.groupBoxStoredPositions.Name = "groupBoxStoredPositions";
			this.groupBoxStoredPositions.Size = new System.Drawing.Size(224, 48);
			this.groupBoxStoredPositions.TabIndex = 101;
			this.groupBoxStoredPositions.TabStop = false;
			//
			// labelStoredPosition
			//
			this.labelStoredPosition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelStoredPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.labelStoredPosition.Location = new System.Drawing.Point(56, 24);
			this.labelStoredPosition.Name = "labelStoredPosition";
			this.labelStoredPosition.Size = new System.Drawing.Size(22, 16);
			this.labelStoredPosition.TabIndex = 91;
			this.labelStoredPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelStoredPosition.Click += new System.EventHandler(this.labelStoredPosition_Click);
			//
			// buttonDelAll
			//
			this.buttonDelAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelAll.BackgroundImage")));
			this.buttonDelAll.Location = new System.Drawing.Point(184, 18);
			this.buttonDelAll.Name = "buttonDelAll";
			this.buttonDelAll.Size = new System.Drawing.Size(34, 22);
			this.buttonDelAll.TabIndex = 90;
			this.buttonDelAll.Text = "X all";
			this.toolTip1.SetToolTip(this.buttonDelAll, "Remove all stored positions");
			this.buttonDelAll.Click += new System.EventHandler(this.buttonDelAll_Click);
			//
			// buttonAdd
			//
			this.buttonAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.BackgroundImage")));
			this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAdd.Location = new System.Drawing.Point(134, 18);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(22, 22);
			this.buttonAdd.TabIndex = 88;
			this.buttonAdd.Text = "+";
			this.toolTip1.SetToolTip(this.buttonAdd, "Add a new stored position");
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			//
			// buttonDel
			//
			this.buttonDel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDel.BackgroundImage")));
			this.buttonDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDel.Location = new System.Drawing.Point(156, 18);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(22, 22);
			this.buttonDel.TabIndex = 87;
			this.buttonDel.Text = "-";
			this.toolTip1.SetToolTip(this.buttonDel, "Remove the current stored position");
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			//
			// buttonLast
			//
			this.buttonLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLast.BackgroundImage")));
			this.buttonLast.Location = new System.Drawing.Point(106, 18);
			this.buttonLast.Name = "buttonLast";
			this.buttonLast.Size = new System.Drawing.Size(22, 22);
			this.buttonLast.TabIndex = 86;
			this.buttonLast.Text = ">|";
			this.toolTip1.SetToolTip(this.buttonLast, "Go to the last stored position");
			this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.label4.Location = new System.Drawing.Point(8, 2);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 16);
			this.label4.TabIndex = 85;
			this.label4.Text = "Stored Positions";
			//
			// buttonNext
			//
			this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
			this.buttonNext.Location = new System.Drawing.Point(84, 18);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(22, 22);
			this.buttonNext.TabIndex = 2;
			this.buttonNext.Text = ">";
			this.toolTip1.SetToolTip(this.buttonNext, "Go to the next stored position");
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			//
			// buttonPrev
			//
			this.buttonPrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPrev.BackgroundImage")));
			this.buttonPrev.Location = new System.Drawing.Point(29, 18);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(22, 22);
			this.buttonPrev.TabIndex = 1;
			this.buttonPrev.Text = "<";
			this.toolTip1.SetToolTip(this.buttonPrev, "Go to the previous stored position");
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			//
			// buttonFirst
			//
			this.buttonFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFirst.BackgroundImage")));
			this.buttonFirst.Location = new System.Drawing.Point(7, 18);
			this.buttonFirst.Name = "buttonFirst";
			this.buttonFirst.Size = new System.Drawing.Size(22, 22);
			this.buttonFirst.TabIndex = 0;
			this.buttonFirst.Text = "|<";
			this.toolTip1.SetToolTip(this.buttonFirst, "Go to the first stored position");
			this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
			//
			// contextMenu1
			//
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemIListDelObj,
																						 this.menuItemIListDelSelObj});
			//
			// menuItemIListDelObj
			//
			this.menuItemIListDelObj.Index = 0;
			this.menuItemIListDelObj.Text = "Delete Object";
			this.menuItemIListDelObj.Click += new System.EventHandler(this.menuItemIListDelObj_Click);
			//
			// menuItemIListDelSelObj
			//
			this.menuItemIListDelSelObj.Index = 1;
			this.menuItemIListDelSelObj.Text = "Delete Selected Object(s)";
			this.menuItemIListDelSelObj.Click += new System.EventHandler(this.menuItemIListDelSelObj_Click);
			//
			// contextMenu2
			//
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem2});
			//
			// menuItem2
			//
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Options";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			//
			// pictureBoxNormal
			//
			this.pictureBoxNormal.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNormal.Image")));
			this.pictureBoxNormal.Location = new System.Drawing.Point(64, 328);
			this.pictureBoxNormal.Name = "pictureBoxNormal";
			this.pictureBoxNormal.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxNormal.TabIndex = 1;
			this.pictureBoxNormal.TabStop = false;
			this.pictureBoxNormal.Visible = false;
			//
			// pictureBoxSelected
			//
			this.pictureBoxSelected.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSelected.Image")));
			this.pictureBoxSelected.Location = new System.Drawing.Point(104, 328);
			this.pictureBoxSelected.Name = "pictureBoxSelected";
			this.pictureBoxSelected.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxSelected.TabIndex = 2;
			this.pictureBoxSelected.TabStop = false;
			this.pictureBoxSelected.Visible = false;
			//
			// UserControlSelectROI1
			//
			this.Controls.Add(this.pictureBoxSelected);
			this.Controls.Add(this.pictureBoxNormal);
			this.Controls.Add(this.panel1);
			this.Name = "UserControlSelectROI1";
			this.Size = new System.Drawing.Size(280, 376);
			this.Click += new System.EventHandler(this.UserControlSelectROI1_Click);
			this.Load += new System.EventHandler(this.UserControlSelectROI1_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBoxStoredPositions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Finds a public method named GetApiInterface on the parent form's runtime type and
		/// invokes it with the single argument 1. It casts the result to P3API.P3api and registers
		/// this control on that object. It needs ParentForm, so it can only run once the control is
		/// hosted. If the form has no such method, api stays null. The binding flags affect only
		/// the Invoke call; the lookup uses GetMethod's default public search.
		/// </summary>
		protected void GetParentsApiInterface()
		{

			System.Type clsType = this.ParentForm.GetType();
			System.Reflection.BindingFlags thisFlags = System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic; 

			System.Reflection.MethodInfo mi = clsType.GetMethod("GetApiInterface"); 

			if (mi != null) 
			{ 
				object[] invokeArgs = new object[1];

				invokeArgs[0] = 1;

				object retApi = mi.Invoke(this.ParentForm, thisFlags, null, invokeArgs, null);
				api = (P3API.P3api) retApi;
				api.userControlSelectROI1 = this;

			} 


		}
		/// <summary>
		/// Clearing the flag also drops the reference to the dialog, which lets DisplayOptions
		/// create a new one.
		/// </summary>
		public bool OptionsOpened
		{
			get
			{
				return _OptionsOpened;
			}
			set
			{
				_OptionsOpened = value;
				if(!value)
					so = null;
			}
		}
		/// <summary>
		/// Shows at most one modeless, topmost SelectOptions dialog. Further requests from button1,
		/// the panel right-click or the menu do nothing while it is open. Nothing happens while api
		/// is null.
		/// </summary>
		public void DisplayOptions()
		{
			if(OptionsOpened == true)
				return;

			if(api != null)
			{
				OptionsOpened = true;
				so = new SelectOptions(api, this);
				so.TopMost = true;
				so.Show();
			}
		}
   

		/// <summary>
		/// Copies the API's state into the controls. Setting Checked raises CheckedChanged, which
		/// swaps the background images. For the spot buttons it also calls UpdateIRSpotSettings,
		/// which writes the same setting back and notifies the host. Rectangle and square both map
		/// to DrawRectangle1. A tool value not listed leaves the current button checked.
		/// </summary>
		public void UpdateControl()
		{
			if(api == null)
				return;

			CommonTypesParms.drawingTool tool;
			api.GetDrawingTool(out tool);

			switch(tool)
			{
				case CommonTypesParms.drawingTool.freeHand:

					rbtDraw.Checked = true;
					break;
				
				case CommonTypesParms.drawingTool.circle:
					rbtDrawCircle.Checked = true;
					break;
				case CommonTypesParms.drawingTool.rectangle:
					DrawRectangle1.Checked = true;
					break;
				case CommonTypesParms.drawingTool.square:
					DrawRectangle1.Checked = true;
					break;
				case CommonTypesParms.drawingTool.move:
					rbtDrag.Checked = true;
					break;
				case CommonTypesParms.drawingTool.eraser:
					radioButtonEraser.Checked = true;
					break;
				case CommonTypesParms.drawingTool.captureSausageLine:
					this.radioButtonSausageLine.Checked = true;
					break;
				case CommonTypesParms.drawingTool.captureSpot:
					this.radioButtonSpots.Checked = true;
					break;
				case CommonTypesParms.drawingTool.ruler:
					this.radioButtonRuler.Checked = true;
					break;
			}

            // If Setting is none of the three sizes, no spot button changes.
            if (api.captureGroup.cutCaptureSettings.Setting == IRLaserSettings.Small)
            {
                this.rbtSmallSpot.Checked = true;
            }
            else if (api.captureGroup.cutCaptureSettings.Setting == IRLaserSettings.Medium)
            {
                this.rbtMediumSpot.Checked = true;
            }
            else if (api.captureGroup.cutCaptureSettings.Setting == IRLaserSettings.Large)
            {
                this.rbtLargeSpot.Checked = true;
            }

			// Rebuilds the item list for the active group and reselects the items marked selected.
			UpdateDrawingItems(true);


			// Any exception from refreshing the dialog is swallowed, so UpdateControl still
			// completes.
			if(this.OptionsOpened == true && so != null)
			{
				try
				{
					so.RefreshPropertyGrid();
				}
				catch{}
			}
			
		}

		/// <summary>
		/// Selects the API's active group in listBoxCaptureGroup and rebuilds listBoxDrawingItems
		/// from that group. It returns the group object, or null when the group list is empty.
		/// Setting SelectedIndex raises SelectedIndexChanged only when the index actually changes,
		/// which leads back here through CheckCaptureGroups.
		/// </summary>
		public object UpdateDrawingItems(bool checkSelectedItemChange)
		{


			if(listBoxCaptureGroup.Items.Count <= 0)
				return null;

			int captureGroupIndex = api.captureGroup.GetActiveCaptureGroup();
			listBoxCaptureGroup.SelectedIndex = captureGroupIndex;
			listBoxCaptureGroup.Refresh();

			object obj = null;

			if(api != null)
			{
			// Holds the api lock while the count and the items are read, so the list is built from
			// one consistent state of the group.
			lock(api)
			{
				int numberItems = api.captureGroup.NumberItems(captureGroupIndex);

				listBoxDrawingItems.Items.Clear();

				obj = api.captureGroup.GetCaptureGroup(captureGroupIndex);


				api.captureGroup.SetActiveCaptureGroup(captureGroupIndex);

				if( numberItems <= 0)
				{
				}
				else
				{
					DrawingItems.DrawingItem drawingItem = null;

					// Each item is inserted at its own index, so row i always matches item i of
					// the group. A null item still gets an empty row to keep the rows aligned.
					for( int i=0; i<numberItems; ++i)
					{
						drawingItem = api.captureGroup.GetDrawingItem(i);
						if(drawingItem == null)
						{
							listBoxDrawingItems.Items.Insert(i, "");
							continue;
						}

						// Items that are captured or cut, by hand or not, get a trailing "*": ID 7
						// captured shows as "7*".
						if(drawingItem.CaptureStatus == drawingItemStatus.captured || drawingItem.CaptureStatus == drawingItemStatus.capturedManually
							|| drawingItem.CutStatus == drawingItemStatus.cut || drawingItem.CutStatus == drawingItemStatus.cutManually)
						{
							listBoxDrawingItems.Items.Insert(i, drawingItem.ID.ToString()+"*");
						}
						else
						{
							listBoxDrawingItems.Items.Insert(i, drawingItem.ID.ToString());
						}
						// Reselecting raises SelectedIndexChanged, but CheckDrawingItems ignores
						// it unless the user clicked.
						if(drawingItem.Status == drawingItemStatus.selected)
						{
							listBoxDrawingItems.SetSelected( i, true);
						}

					}
								
					listBoxDrawingItems.Refresh();

				}

			}//lock api
			}
			return obj;
		}

		/// <summary>
		/// Returns 0 with itemsInfo null when the group list is empty; otherwise the API call fills
		/// itemsInfo and gives the count.
		/// </summary>
		public int GetCaptureGroupItems( int groupIndex, out System.Collections.ArrayList itemsInfo)
		{
			itemsInfo = null;
			
			if(listBoxCaptureGroup.Items.Count <= 0)
				return 0;
			return api.captureGroup.GetCaptureGroupItems(groupIndex, ref itemsInfo);
		}

		/// <summary>
		/// Runs after a user click on the item list. It copies every selected row into the active
		/// group's selection, or unselects all items when none are selected. It then moves the
		/// stage absolutely to the centre of the clicked item's boundaries: start (100,40) and end
		/// (300,80) give (200,60). It refreshes the overview and sends the item to the host.
		/// </summary>
		public void CheckDrawingItems()
		{
			if(ItemsListClicked == false || api == null)
				return;
			int i = ListBoxFocusIndex;

			// A click below the last row gives an index past the end; selectedItemsIndex then
			// keeps its previous value.
			if(i < listBoxDrawingItems.Items.Count)
				selectedItemsIndex = i;

			int[] selectedItemsIndices;
			if(listBoxDrawingItems.SelectedIndices.Count > 0)
			{
				selectedItemsIndices = new int[listBoxDrawingItems.SelectedIndices.Count];
				for(int j=0; j<listBoxDrawingItems.SelectedIndices.Count; ++j)
				{
					selectedItemsIndices[j] = listBoxDrawingItems.SelectedIndices[j];
				}
				api.captureGroup.SelectItemsInGroup( api.captureGroup.ActiveCaptureGroupIndex, selectedItemsIndices, true);     
			}
            else
            {
                api.captureGroup.UnselectAllItemsInGroup(api.captureGroup.ActiveCaptureGroupIndex);
            }

			DrawingItems.DrawingItem drawingItem = null;

			drawingItem = api.captureGroup.GetDrawingItem(i);
			if(drawingItem == null)
			{
			}
			else
			{
				api.MoveStage( CommonTypesParms.stageMoveType.absolute, (drawingItem.Primitive.StartBoundary.X+drawingItem.Primitive.EndBoundary.X)/2.0f, (drawingItem.Primitive.StartBoundary.Y+drawingItem.Primitive.EndBoundary.Y)/2.0f, true, true);
				api.UpdateOverview();

				api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.none, drawingItem, "Drawing Item Settings");
			}



			// With the trackball off, the host is also sent controlMouseLButton with -1.
			if(api.hardware.GetTrackball() == false) api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseLButton, CommonTypesParms.userControlTypes.selectROITool, -1);


			ItemsListClicked = false;
		}
		
		/// <summary>
		/// Makes the list's selected group the active one when they differ and refreshes the
		/// AutoScan overlay. It then rebuilds the item list and sends the group object to the host
		/// under "Capture Group Settings".
		/// </summary>
		public void CheckCaptureGroups()
		{
			if(api == null)
				return;

			int groupIndex = listBoxCaptureGroup.SelectedIndex;
			if(groupIndex != api.captureGroup.ActiveCaptureGroupIndex)
			{
				api.captureGroup.SetActiveCaptureGroup(groupIndex); 
                api.UpdateOverlayOnAutoScan();
			}

			//update drawing items and send draw item settings to the form.

			//check selection drawing item changes first.
			object obj = UpdateDrawingItems(false);
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged , CommonTypesParms.userControlTypes.selectROITool, obj, "Capture Group Settings");
		}
		/// <summary>
		/// Packs the public bCustomCircle and sCustomCircleDiam fields into a CustomCircleData for
		/// the host; callers set those fields before calling.
		/// </summary>
		public void SetCustomCircleData()
		{
			if(api != null)
			{
				CommonTypesParms.CustomCircleData data = new CommonTypesParms.CustomCircleData();
				data.useCustomCircle = bCustomCircle;
				data.diam = sCustomCircleDiam;
				api.NotifyParentForm(CommonTypesParms.userControlClicks.ccCustomCircleOptionChanged, CommonTypesParms.userControlTypes.selectROITool, data);

			}

		}
		private void UserControlSelectROI1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Selecting row 0 raises SelectedIndexChanged before api is set, so CheckCaptureGroups
		/// returns at once. The API is fetched only afterwards.
		/// </summary>
		private void UserControlSelectROI1_Load(object sender, System.EventArgs e)
		{
			listBoxCaptureGroup.SetSelected(0, true);
			GetParentsApiInterface();
            // The AutoScan button is enabled only when the API's license check for AutoScan
            // succeeds.
            this.buttonAutoScan.Enabled = api.CheckLicense(FileManager.FeatureID.AutoScan,false);

  			if(api != null) 
			{
				// With no cap locations, the LCM-only option and both spot tools are turned off
				// and disabled.
				bool haveRoi = (api.container.GetTotalCapLocations() > 0);
				if(!haveRoi)
				{
					this.checkBoxLcmOnly.Checked = false; // Turn off LCM only.
					this.checkBoxLcmOnly.Enabled = false; // Disable control.
					this.radioButtonSausageLine.Enabled = false; // No sausage lines possible.
					this.radioButtonSpots.Enabled = false; // No spots possible.
				}
			}
        }

		private void listBoxCaptureGroup_DoubleClick(object sender, System.EventArgs e)
		{
		}

		private void listBoxDrawingItems_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Sends the whole captureGroup object to the host under "Capture Group Settings".
		/// </summary>
		private void buttonSettings_Click(object sender, System.EventArgs e)
		{
			object obj = null;
			if(api != null)
			{
				obj = api.captureGroup;
			}
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.selectROITool, obj, "Capture Group Settings");
		}

		private void listBoxCaptureGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			{
				// The old item index belongs to the previous group, so it is cleared before the
				// new group loads.
				selectedItemsIndex = -1;

				CheckCaptureGroups(); 
			}
		}

		private void listBoxDrawingItems_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Integer division turns the click's Y into a row: TopIndex 3, ItemHeight 16 and Y 40
			// give 3 + 2 = 5.
			ListBoxFocusIndex = listBoxDrawingItems.TopIndex + e.Y/listBoxDrawingItems.ItemHeight;

			// A right-click only opens the context menu and leaves ItemsListClicked unset, so the
			// selection change it causes is not acted on.
			if (e.Button == MouseButtons.Right)
			{
				System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
				contextMenu1.Show(listBoxDrawingItems, pt);
			}
			else
			{
				ItemsListClicked = true;
			}


		}

		/// <summary>
		/// Deletes the row under the last right-click from the active group, redraws the overlays
		/// and overview, then removes just that row instead of rebuilding the list.
		/// </summary>
		private void menuItemIListDelObj_Click(object sender, System.EventArgs e)
		{


			int groupIndex = api.captureGroup.GetActiveCaptureGroup();
			int index = ListBoxFocusIndex;
			if(index < listBoxDrawingItems.Items.Count)		
			{
                api.captureGroup.DeleteItemsInGroup(groupIndex, index);
                api.UpdateOverlay(); //call this to delete the item
                api.UpdateOverlayOnStaticImages();
                api.UpdateOverview();

				this.listBoxDrawingItems.Items.RemoveAt(index);
			}

		}

		private void menuItemIListDelSelObj_Click(object sender, System.EventArgs e)
		{

			int groupIndex = api.captureGroup.GetActiveCaptureGroup();

			int numItemsSelected = listBoxDrawingItems.SelectedIndices.Count;
			if( numItemsSelected > 0)
			{
				//must do deletions from last to firs otherwise index shifts
					for(int i=0; i<numItemsSelected; ++i)
					{
                        // SelectedIndices is in ascending order, so counting i upward walks it
                        // backward: with rows 1, 4 and 6 selected, the deletes go 6, 4, 1.
                        api.captureGroup.DeleteItemsInGroup(groupIndex, listBoxDrawingItems.SelectedIndices[(numItemsSelected - 1) - i]); //deletes one at a time seems to be safer
					}
				
				listBoxDrawingItems.ClearSelected();
                api.UpdateOverlay(); //call this to delete the item
                api.UpdateOverlayOnStaticImages();
                api.UpdateOverview();
				
				// Rebuilds the tool state and the item list from the API after the deletions.
				UpdateControl();
			}
		}

		private void listBoxDrawingItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lock(seLock)
			{
				// Serialized on the shared static lock.
				CheckDrawingItems();
            }
		}

		private void buttonDelAllItems_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			// Asks for confirmation only when the list has items; No is the default button.
			if(this.listBoxDrawingItems.Items.Count > 0)
			{
				result = MessageBox.Show("Do you really want to delete all the items in the current capture group?", "Delete All Items",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
				if(result == DialogResult.No)
					return;
			}
			int groupIndex = api.captureGroup.GetActiveCaptureGroup();
			// -1 selects every item in the group; the delete is then made through
			// api.DeleteItemsInGroup with -1.
			api.captureGroup.SelectItemsInGroup( groupIndex, -1); //all items
			api.DeleteItemsInGroup( groupIndex, -1); //all items
			api.UpdateOverview();
		


		}

		#region RadioButtons event handler
		/// <summary>
		/// Each tool button's Click tells the host which tool was chosen; the CheckedChanged
		/// handlers below only swap images.
		/// </summary>
		private void rbtDrag_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlStageAction, CommonTypesParms.userControlTypes.selectROITool, 0);
		}

		private void rbtDraw_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDraw, CommonTypesParms.userControlTypes.selectROITool, 0);
		}

		private void rbtDrawCircle_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawCircle, CommonTypesParms.userControlTypes.selectROITool, 0);	
		}

		private void radioButtonEraser_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseErase, CommonTypesParms.userControlTypes.selectROITool, 0);
		}

		private void DrawRectangle1_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawRectangle, CommonTypesParms.userControlTypes.selectROITool, 0);	
		}

		private void radioButtonRuler_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawRuler, CommonTypesParms.userControlTypes.selectROITool, 0);	
		}

		private void radioButtonSausageLine_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseSausageLine, CommonTypesParms.userControlTypes.selectROITool, 0);	
		}

		private void radioButtonSpots_Click(object sender, System.EventArgs e)
		{
			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseIRCaptureSpot, CommonTypesParms.userControlTypes.selectROITool, 0);	
		}

		private void rbtDrag_CheckedChanged(object sender, System.EventArgs e)
		{
			// The hidden picture boxes only hold the normal and selected images; a checked button
			// shows the selected one.
			this.rbtDrag.BackgroundImage = (this.rbtDrag.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void rbtDraw_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbtDraw.BackgroundImage = (this.rbtDraw.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void rbtDrawCircle_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbtDrawCircle.BackgroundImage = (this.rbtDrawCircle.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void radioButtonEraser_CheckedChanged(object sender, System.EventArgs e)
		{
			this.radioButtonEraser.BackgroundImage = (this.radioButtonEraser.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void DrawRectangle1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.DrawRectangle1.BackgroundImage = (this.DrawRectangle1.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void radioButtonRuler_CheckedChanged(object sender, System.EventArgs e)
		{
			// Leaving the ruler tool sends the host controlMouseLButton with -1.
			if(!this.radioButtonRuler.Checked)
				api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseLButton, CommonTypesParms.userControlTypes.selectROITool, -1);

			this.radioButtonRuler.BackgroundImage = (this.radioButtonRuler.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void radioButtonSausageLine_CheckedChanged(object sender, System.EventArgs e)
		{
			this.radioButtonSausageLine.BackgroundImage = (this.radioButtonSausageLine.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void radioButtonSpots_CheckedChanged(object sender, System.EventArgs e)
		{
			this.radioButtonSpots.BackgroundImage = (this.radioButtonSpots.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
		}

		private void rbtSmallSpot_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtSmallSpot_Click(object sender, System.EventArgs e)
		{
			if(this.api != null)
			{
                // IRSpotRadius is copied from SpotRadius after the new Setting is stored, then the
                // settings object goes to the host.
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Small;
				api.captureGroup.cutCaptureSettings.IRSpotRadius = api.captureGroup.cutCaptureSettings.SpotRadius;
				api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.cutAndCaptureTool, api.captureGroup.cutCaptureSettings, "Cut and Capture Settings");
			}
		}

		private void rbtMediumSpot_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtMediumSpot_Click(object sender, System.EventArgs e)
		{
			if(this.api != null)
			{
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Medium;
				api.captureGroup.cutCaptureSettings.IRSpotRadius = api.captureGroup.cutCaptureSettings.SpotRadius;
				api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.cutAndCaptureTool, api.captureGroup.cutCaptureSettings, "Cut and Capture Settings");
			}
		}

		private void rbtLargeSpot_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtLargeSpot_Click(object sender, System.EventArgs e)
		{
			if(this.api != null)
			{
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Large;
				api.captureGroup.cutCaptureSettings.IRSpotRadius = api.captureGroup.cutCaptureSettings.SpotRadius;
				api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.cutAndCaptureTool, api.captureGroup.cutCaptureSettings, "Cut and Capture Settings");
			}
		}

		private void rbtLargeSpot_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbtLargeSpot.BackgroundImage = (this.rbtLargeSpot.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
			UpdateIRSpotSettings();
		}

		private void rbtMediumSpot_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbtMediumSpot.BackgroundImage = (this.rbtMediumSpot.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
			UpdateIRSpotSettings();
		}

		private void rbtSmallSpot_CheckedChanged(object sender, System.EventArgs e)
		{
			this.rbtSmallSpot.BackgroundImage = (this.rbtSmallSpot.Checked ? this.pictureBoxSelected.Image : this.pictureBoxNormal.Image);
			UpdateIRSpotSettings();
		}

		/// <summary>
		/// Sets the spot size from whichever button is checked; if none is checked it falls back to
		/// Small. It runs on every CheckedChanged of the three buttons, both when one is checked
		/// and when one is cleared, so a single switch can notify the host more than once.
		/// </summary>
		public void UpdateIRSpotSettings()
		{
			if (this.rbtLargeSpot.Checked)
			{
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Large;
			}
			else if (this.rbtMediumSpot.Checked)
			{
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Medium;
			}
			else
			{
                api.captureGroup.cutCaptureSettings.Setting = IRLaserSettings.Small;
			}

			api.NotifyParentForm(CommonTypesParms.userControlClicks.controlMouseDrawItemSelectionChanged, CommonTypesParms.userControlTypes.cutAndCaptureTool, api.captureGroup.cutCaptureSettings, "Cut and Capture Settings");
		}
		#endregion

		#region stored positions event handler

		private void buttonFirst_Click(object sender, System.EventArgs e)
		{
			// GotoStoredPosition ignores indexes out of range, so Prev at the first entry or First
			// on an empty list does nothing.
			this.GotoStoredPosition(0);
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			this.GotoStoredPosition(this.currentPosition - 1);
		}

		private void labelStoredPosition_Click(object sender, System.EventArgs e)
		{
			// Clicking the number returns the stage to the current stored position.
			this.GotoStoredPosition(this.currentPosition);
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			this.GotoStoredPosition(this.currentPosition + 1);
		}

		private void buttonLast_Click(object sender, System.EventArgs e)
		{
			this.GotoStoredPosition(this.storedPositions.Count - 1);
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			int index;
			if(this.storedPositions.Count < 1)
			{
				index = 0;
			}
			else
			{
				// The new number follows the last entry's Index, not the list's Count, so numbers
				// are not reused after deletes.
				index = ((Position)this.storedPositions[this.storedPositions.Count - 1]).Index + 1;
			}
			//save current location
			float x, y, z;
			api.hardware.GetCurrentStagePosition(out x, out y, true);
			int slide, z_um;
			// Only the slide number from this call is kept; Z comes from the focus position read
			// next.
			api.GetCapSlideInfoMicron( out slide, out z_um);
			api.hardware.GetCurrentFocusPositionEx(out z, true);
			CommonTypesParms.objectiveID objID = api.hardware.CurrentObjective;

			Position aPosition = new Position(index, x, y, z, slide, objID);
			this.storedPositions.Add(aPosition);
			// The new entry becomes the current one.
			this.SetCurrentPosition(this.storedPositions.Count - 1);

			string msg = System.String.Format("Added position {0}.", index + 1);
			api.UpdateStatusBar(msg, null, null, null);
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			// With one entry the list simply empties; no status message is shown in that case.
			if(this.storedPositions.Count == 1)
			{
				this.storedPositions.Clear();
				this.SetCurrentPosition(-1);
			}
			else if(this.storedPositions.Count > 1)
			{
				int index = ((Position)this.storedPositions[this.currentPosition]).Index;
				this.storedPositions.RemoveAt(this.currentPosition);
				// Passing the same index makes the next entry current; if the last entry was
				// removed, SetCurrentPosition clamps the index. With 3 entries and current 2,
				// removing leaves Count 2 and current 1.
				this.SetCurrentPosition(this.currentPosition);

				string msg = System.String.Format("Removed position {0}.", index + 1);
				api.UpdateStatusBar(msg, null, null, null);
			}	
		}

		private void buttonDelAll_Click(object sender, System.EventArgs e)
		{
			this.storedPositions.Clear();
			this.SetCurrentPosition(-1);

			string msg = System.String.Format("Removed all positions.");
			api.UpdateStatusBar(msg, null, null, null);
		}

		/// <summary>
		/// Checks the stored X/Y against a container location first. If the check fails it reports
		/// the entry and returns false without moving. Otherwise it sets the destination depth,
		/// moves X/Y, predicts focus, sets the stored Z and makes the entry current. An index out
		/// of range does nothing and still returns true.
		/// </summary>
		private bool GotoStoredPosition(int index)
		{
			if(index >= 0 && index < this.storedPositions.Count)
			{
				Position p = (Position) this.storedPositions[index];

				CommonTypesParms.containerLocation cl = new CommonTypesParms.containerLocation();
				bool isValidFlag = api.container.GetLocationAtPoint((int)p.X, (int)p.Y, ref cl);
				if(!isValidFlag)
				{
					string s = System.String.Format("Stored position {0} is not valid.", p.Index + 1);
					api.UpdateStatusBar(s, null, null, null);
					return false;
				}

				api.CheckDestination(cl.depth, true); // New for slide < 0 !!
				api.MoveStage(CommonTypesParms.stageMoveType.relative, p.X, p.Y, true, true); // Move in X & Y
				api.SetSavedFocus(p.X, p.Y); // Predict focus
				api.hardware.SetFocusEx(p.Z, true, false); // Set focus rel. to slide

				this.SetCurrentPosition(index);

				string msg = System.String.Format("Moved to position {0}.", p.Index + 1);
				api.UpdateStatusBar(msg, null, null, null);
			} // End if index
			return true;
		}

		private void SetCurrentPosition(int index)
		{
			// Indexes past the end clamp to the last entry. Negative indexes are kept, so -1 with
			// an empty list blanks the label.
			if(index < this.storedPositions.Count)
				this.currentPosition = index;
			else
				this.currentPosition = this.storedPositions.Count - 1;

			if(this.currentPosition >= 0)
			{
				// The label shows the entry's Index + 1, which can differ from its place in the
				// list after deletes.
				this.labelStoredPosition.Text = (((Position)this.storedPositions[this.currentPosition]).Index + 1).ToString();
			}
			else
				this.labelStoredPosition.Text = "";
		}
		#endregion


		#region MouseMove Event handler
		/// <summary>
		/// Each MouseMove handler in this region resets the control's cursor to thisControlsCursor.
		/// </summary>
		private void button1_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void panel1_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtDrag_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtDraw_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void rbtDrawCircle_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void DrawRectangle1_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void radioButtonSausageLine_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void radioButtonSpots_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void radioButtonRuler_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void radioButtonEraser_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void label1_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void listBoxCaptureGroup_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void label2_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		private void listBoxDrawingItems_MouseMove(object sender, MouseEventArgs e)
		{
			this.Cursor = this.thisControlsCursor;
		}

		#endregion


		private void listBoxCaptureGroup_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// OwnerDrawFixed measures one row for all items: the height of "A" in the control's
			// font plus 6 px, truncated to an int. A 14.2 px measure gives 20 px rows.
			SizeF size = e.Graphics.MeasureString(str, this.Font);
			size.Height += 6; //spaces 
			e.ItemHeight = (int)(size.Height); 
		}

		private void listBoxCaptureGroup_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();

			// Only the four rows A to D are painted; other indexes get just the background.
			if (e.Index < 0 || e.Index > 3)
				return;

			Color lineColor = Color.Red , lineSelectedColor = Color.Red;
			// Each group's letter is drawn in the line colour the API reports for that group; Red
			// is kept if the call leaves it unchanged.
			api.captureGroup.GetLineColors(e.Index, ref lineColor, ref lineSelectedColor);
		
			SolidBrush sbrush = new SolidBrush(lineColor );

			string str = "";
			switch (e.Index)
			{
				case 0:
					str = "A";
					break;
				case 1:
					str = "B";
					break;
				case 2:
					str = "C";
					break;
				case 3:
					str = "D";
					break;
			}

			e.Graphics.DrawRectangle(System.Drawing.SystemPens.WindowText, e.Bounds);

			// The active group is filled DarkGray and the others Silver, whatever the list's own
			// selection is.
			if (e.Index == api.captureGroup.GetActiveCaptureGroup())
				e.Graphics.FillRectangle(System.Drawing.Brushes.DarkGray, e.Bounds);
			else
				e.Graphics.FillRectangle(System.Drawing.Brushes.Silver, e.Bounds);
			
			System.Drawing.Font font = new Font("Arial", 12, FontStyle.Bold);
			e.Graphics.DrawString(str, font, sbrush, e.Bounds);
			// The font and brush are created for each row painted and disposed here.
			font.Dispose();
			sbrush.Dispose();
			e.DrawFocusRectangle();
		}

		public bool Mirrored
		{
			get { return _RTL; }
			// Setting the property lays out groupBox1's children again right to left or left to
			// right.
			set { _RTL = value; RTLMirror(); }
		}

		/// <summary>
		/// Mirrors each child's X inside groupBox1. Mirrored: new X = groupBox1.Width - (original X
		/// + control width); with width 224, a 32 px control at 8 moves to 224 - 40 = 184.
		/// Unmirrored: each control returns to its original X. Because the originals are captured
		/// only once, switching back and forth never drifts.
		/// </summary>
		private void RTLMirror()
		{
			int i=0;
			if(firstTime) //first time, save the original x location
			{
				foreach (Control c1 in groupBox1.Controls)
				{
					icol[i++] = c1.Location.X;
					
				}
				firstTime = false;
			}
		
			int right = _RTL ? groupBox1.Width : 0; //control right
			int dir = _RTL ? -1 :1; //left or righit
			i=0;
			int newx;
			foreach (Control c1 in groupBox1.Controls)
			{
				newx = right + dir * (icol[i] + ((dir>0) ? 0 : c1.Width)); //original left + width
				c1.Location = new Point(newx, c1.Location.Y);
				i++;
			}
		}

		private void checkBoxLcmOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			// The checkbox state is passed straight to the API's LcmOnly.
			api.LcmOnly = checkBoxLcmOnly.Checked;
		}
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			DisplayOptions();
		}

        private void panel1_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click on the panel opens the options dialog.
			if (e.Button == MouseButtons.Right)
			{
				DisplayOptions();
			}		

		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			DisplayOptions();

		}

		private void buttonMeta_Click(object sender, System.EventArgs e)
		{
			// The button starts hidden and disabled; clicking it only shows a status message.
			api.UpdateStatusBar("Meta-integration coming soon...", null, null, null);
		}
		/// <summary>
		/// Returns when the API reports AutoScan is already open. Otherwise a dialog picks the
		/// source: a live snapshot, a tiled image, or a saved image. Cancelling does nothing.
		/// </summary>
		private void buttonAutoScan_Click(object sender, EventArgs e)
		{
			if (api != null)
			{
				if (api.CheckAutoScanOpened(true))
					return;
			}
			XTAutoScanOpen dlgASO = new XTAutoScanOpen();
			DialogResult result = dlgASO.ShowDialog();
			if (result == DialogResult.OK)
			{
				if (dlgASO.ASOType == AutoScanOpenType.Live)
				{
					// The snapshot is taken with the extension forced to tif, and the previous
					// extension is put back afterwards.
					CommonTypesParms.imageFileExtensions wasExt = api.image.ImageFileExtension;
					api.image.ImageFileExtension = CommonTypesParms.imageFileExtensions.tif;
					api.AutoScanSnapshotImage();
					api.image.ImageFileExtension = wasExt;
				}
				else if (dlgASO.ASOType == AutoScanOpenType.TiledImage)
				{
					api.AutoScanTiledImage();
				}
				else
				{
					api.AutoScanOpenSavedImage();
				}
			}
		}

    }
}
