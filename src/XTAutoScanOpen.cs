/*
 * A modal dialog that asks which source AutoScan opens on. It offers three radio buttons in one
 * group box, with Live checked at start, and OK and Cancel buttons that close it through their
 * DialogResult. After the dialog closes with OK, the caller reads ASOType, which maps the checked
 * button to an AutoScanOpenType.
 */
namespace SelectROITools
{
	/// <summary>
	/// What AutoScan is opened on.
	/// </summary>
	public enum AutoScanOpenType
	{
		Live,
		TiledImage,
		SavedImage
	}

	/// <summary>
	/// Asks what AutoScan is opened on: a snapshot of the live image, a tiled image or a saved image.
	/// </summary>
	public class XTAutoScanOpen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButtonLive;
		private System.Windows.Forms.RadioButton radioButtonTiledImage;
		private System.Windows.Forms.RadioButton radioButtonSavedImage;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public XTAutoScanOpen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The choice, read once the dialog was closed with OK.
		/// </summary>
		public AutoScanOpenType ASOType
		{
			get
			{
				// Tiled is tested before Saved, and Live is the fallback, so the starting state
				// and any state with no button checked both give Live.
				if( radioButtonTiledImage.Checked )
					return AutoScanOpenType.TiledImage;
				if( radioButtonSavedImage.Checked )
					return AutoScanOpenType.SavedImage;
				return AutoScanOpenType.Live;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonLive = new System.Windows.Forms.RadioButton();
			this.radioButtonTiledImage = new System.Windows.Forms.RadioButton();
			this.radioButtonSavedImage = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonLive);
			this.groupBox1.Controls.Add(this.radioButtonTiledImage);
			this.groupBox1.Controls.Add(this.radioButtonSavedImage);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 96);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Open AutoScan on";
			// 
			// radioButtonLive
			// 
			this.radioButtonLive.Checked = true;
			this.radioButtonLive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonLive.Location = new System.Drawing.Point(16, 20);
			this.radioButtonLive.Name = "radioButtonLive";
			this.radioButtonLive.Size = new System.Drawing.Size(184, 20);
			this.radioButtonLive.TabIndex = 1;
			this.radioButtonLive.TabStop = true;
			this.radioButtonLive.Text = "Live image";
			// 
			// radioButtonTiledImage
			// 
			this.radioButtonTiledImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTiledImage.Location = new System.Drawing.Point(16, 44);
			this.radioButtonTiledImage.Name = "radioButtonTiledImage";
			this.radioButtonTiledImage.Size = new System.Drawing.Size(184, 20);
			this.radioButtonTiledImage.TabIndex = 2;
			this.radioButtonTiledImage.Text = "Tiled image";
			// 
			// radioButtonSavedImage
			// 
			this.radioButtonSavedImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonSavedImage.Location = new System.Drawing.Point(16, 68);
			this.radioButtonSavedImage.Name = "radioButtonSavedImage";
			this.radioButtonSavedImage.Size = new System.Drawing.Size(184, 20);
			this.radioButtonSavedImage.TabIndex = 3;
			this.radioButtonSavedImage.Text = "Saved image";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(70, 112);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(74, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(150, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(74, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// XTAutoScanOpen
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(232, 144);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XTAutoScanOpen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AutoScan";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
