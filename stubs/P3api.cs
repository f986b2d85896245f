// Stand-in for the host program's API (P3API.P3api), which the Select panel gets from its parent
// form's GetApiInterface. It keeps the host's state in plain objects, loads the study (container and
// drawing items) from a text file, and writes each change or report as one line to standard output,
// the stand-in's log. Not the host's own code.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using CommonTypesParms;
using DrawingItems;

namespace P3API
{
	public class P3api
	{
		public ContainerManager.containerManager container = new ContainerManager.containerManager();
		public Hardware.HardwareManager hardware = new Hardware.HardwareManager();
		public CaptureGroupManager.captureGroupManager captureGroup;
		public FileManager.fileManager files = new FileManager.fileManager();
		public ImageManager.imageManager image = new ImageManager.imageManager();
		/// <summary>The registered Select panel, which the host refreshes through its UpdateControl().</summary>
		public System.Windows.Forms.UserControl userControlSelectROI1;
		public bool IRSpotSizesOptionOpen = false;
		private bool lcmOnly = false;
		private drawingTool tool = drawingTool.move;
		private bool autoScanOpened = false;

		/// <summary>
		/// Loads the study file, or starts with an empty study for null. Its lines, lengths in microns:
		/// container MATERIAL X Y WIDTH HEIGHT DEPTH
		/// location MATERIAL X Y WIDTH HEIGHT DEPTH (capture locations 1 to 4, in order)
		/// item GROUP ID X1 Y1 X2 Y2 STATUS CAPTURESTATUS CUTSTATUS SPOTS CUTAREA CAPTUREAREA
		/// </summary>
		public P3api(string studyFile)
		{
			this.captureGroup = new CaptureGroupManager.captureGroupManager(this.hardware.uvEnhancedLaser);
			this.captureGroup.ReadInstrumentSettingsFromXML();
			if(studyFile == null)
				return;
			this.files.StudyFolder = Path.GetDirectoryName(Path.GetFullPath(studyFile));
			foreach(string line in File.ReadAllLines(studyFile))
			{
				string[] f = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
				if(f.Length == 0 || f[0].StartsWith("#"))
					continue;
				if(f[0] == "container" || f[0] == "location")
				{
					Container.container c = (f[0] == "container") ? this.container : new Container.container();
					c.MaterialType = (materialType) Enum.Parse(typeof(materialType), f[1]);
					c.Bounds = new RectangleF(Number(f[2]), Number(f[3]), Number(f[4]), Number(f[5]));
					c.Depth = Int32.Parse(f[6]);
					if(c != this.container)
						this.container.Locations.Add(c);
				}
				else if(f[0] == "item")
				{
					DrawingItem item = new DrawingItem();
					item.ID = Int32.Parse(f[2]);
					item.Primitive.StartBoundary = new PointF(Number(f[3]), Number(f[4]));
					item.Primitive.EndBoundary = new PointF(Number(f[5]), Number(f[6]));
					item.Status = (drawingItemStatus) Enum.Parse(typeof(drawingItemStatus), f[7]);
					item.CaptureStatus = (drawingItemStatus) Enum.Parse(typeof(drawingItemStatus), f[8]);
					item.CutStatus = (drawingItemStatus) Enum.Parse(typeof(drawingItemStatus), f[9]);
					item.TotalLaserSpots = Int32.Parse(f[10]);
					item.CutArea = Number(f[11]);
					item.CaptureArea = Number(f[12]);
					this.captureGroup.AddDrawingItem(f[1][0] - 'A', item);
				}
				else
					throw new FormatException("Unknown line in " + studyFile + ": " + line);
			}
		}

		private static float Number(string text)
		{
			return Single.Parse(text, CultureInfo.InvariantCulture);
		}

		internal static void Log(string format, params object[] args)
		{
			Console.WriteLine("host: " + String.Format(CultureInfo.InvariantCulture, format, args));
		}

		public bool LcmOnly
		{
			get { return this.lcmOnly; }
			set { this.lcmOnly = value; Log("LCM only: {0}", value); }
		}

		public void NotifyParentForm(userControlClicks click, userControlTypes type, object obj)
		{
			NotifyParentForm(click, type, obj, null);
		}

		/// <summary>The host's reaction to the panel: a tool click sets the drawing tool.</summary>
		public void NotifyParentForm(userControlClicks click, userControlTypes type, object obj, string caption)
		{
			switch(click)
			{
				case userControlClicks.controlMouseDraw: this.tool = drawingTool.freeHand; break;
				case userControlClicks.controlMouseDrawCircle: this.tool = drawingTool.circle; break;
				case userControlClicks.controlMouseDrawRectangle: this.tool = drawingTool.rectangle; break;
				case userControlClicks.controlMouseErase: this.tool = drawingTool.eraser; break;
				case userControlClicks.controlMouseDrawRuler: this.tool = drawingTool.ruler; break;
				case userControlClicks.controlMouseSausageLine: this.tool = drawingTool.captureSausageLine; break;
				case userControlClicks.controlMouseIRCaptureSpot: this.tool = drawingTool.captureSpot; break;
				case userControlClicks.controlStageAction: this.tool = drawingTool.move; break;
			}
			Log("Notice {0} from {1}: {2} {3}", click, type, obj, caption);
		}

		public void GetDrawingTool(out drawingTool tool)
		{
			tool = this.tool;
		}

		/// <summary>Deletes the item at index, or all for -1, and refreshes the registered panel.</summary>
		public void DeleteItemsInGroup(int group, int index)
		{
			this.captureGroup.DeleteItemsInGroup(group, index);
			if(this.userControlSelectROI1 != null)
				this.userControlSelectROI1.GetType().GetMethod("UpdateControl").Invoke(this.userControlSelectROI1, null);
		}

		/// <summary>Moves the stage to a position in slide coordinates, for either move type.</summary>
		public void MoveStage(stageMoveType type, float x, float y, bool wait, bool checkLimits)
		{
			this.hardware.MoveStageTo(x, y);
		}

		public void CheckDestination(int depth, bool wait)
		{
			Log("Destination depth: {0}", depth);
		}

		public void SetSavedFocus(float x, float y)
		{
			Log("Saved focus for ({0}, {1})", x, y);
		}

		/// <summary>The objective's field of view in microns.</summary>
		public void GetVideoDimensions(objectiveID objective, ref float width, ref float height)
		{
			width = 2400;
			height = 1800;
		}

		/// <summary>Where the member sits on the 640 x 480 video: the IR aperture at its centre.</summary>
		public void GetPixelPosition(Hardware.HardwareManager.hardwareMember member, ref int x, ref int y)
		{
			x = 320;
			y = 240;
		}

		/// <summary>The capture location under the stage (0 for none) and its depth.</summary>
		public void GetCapSlideInfoMicron(out int slide, out int z_um)
		{
			float x, y;
			this.hardware.GetCurrentStagePosition(out x, out y, true);
			slide = this.container.LocationNumberAt(x, y);
			z_um = this.container.DepthOfLocation(slide);
		}

		public void MoveLampDiffuser(int position, bool wait)
		{
			this.hardware.MoveDiffuser(position);
		}

		public string GetMessage(msgID id)
		{
			switch(id)
			{
				case msgID.CUSTCIRCLE_DIAM_TOO_LARGE: return "The custom circle diameter is limited to {0} microns.";
				default: return "Could not turn on the IR laser.";
			}
		}

		public void UpdateStatusBar(string text)
		{
			Log("Status: {0}", text);
		}

		public void UpdateStatusBar(string text, object panel2, object panel3, object panel4)
		{
			UpdateStatusBar(text);
		}

		public void UpdateStatusBarLog(string text)
		{
			UpdateStatusBar(text);
		}

		public void WriteToLog(string text)
		{
			Log("Log: {0}", text);
		}

		public void RefreshForm1Propertygrid(Type type)
		{
			Log("Property grid refreshed for {0}", type.Name);
		}

		public void ClearOverlay()
		{
			Log("Overlay cleared");
		}

		public void DrawCircleOnOverlay(int x, int y, Color color, float radius)
		{
			Log("Circle on overlay at ({0}, {1}), radius {2}, {3}", x, y, radius, color.Name);
		}

		public void UpdateOverview()
		{
			Log("Overview updated");
		}

		public void UpdateOverlay()
		{
			Log("Overlay updated");
		}

		public void UpdateOverlayOnStaticImages()
		{
			Log("Overlay on static images updated");
		}

		public void UpdateOverlayOnAutoScan()
		{
			Log("Overlay on AutoScan updated");
		}

		/// <summary>The licence check. The stand-in has no licence and always refuses.</summary>
		public bool CheckLicense(FileManager.FeatureID feature, bool showMessage)
		{
			Log("Licence for {0}: refused", feature);
			return false;
		}

		public bool CheckAutoScanOpened(bool bringToFront)
		{
			return this.autoScanOpened;
		}

		public void AutoScanSnapshotImage()
		{
			this.autoScanOpened = true;
			Log("AutoScan opened on a snapshot saved as {0}", this.image.ImageFileExtension);
		}

		public void AutoScanTiledImage()
		{
			this.autoScanOpened = true;
			Log("AutoScan opened on a tiled image");
		}

		public void AutoScanOpenSavedImage()
		{
			this.autoScanOpened = true;
			Log("AutoScan opened on a saved image");
		}
	}
}
