// Stand-in for the host program: its capture groups A to D with their drawing items, and the
// cut-and-capture settings (CaptureGroupManager). Not the host's own code.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using CommonTypesParms;
using DrawingItems;

namespace CaptureGroupManager
{
	/// <summary>
	/// Setting chooses the spot size that SpotRadius, IRDuration and IRPower read and write.
	/// </summary>
	public class CutCaptureSettings
	{
		private float[] spotRadius = new float[3];
		private int[] irDuration = new int[3];
		private int[] irPower = new int[3];
		public IRLaserSettings Setting = IRLaserSettings.Small;
		public float IRSpotRadius;
		public int IRBias;

		public float SpotRadius
		{
			get { return this.spotRadius[(int) this.Setting]; }
			set { this.spotRadius[(int) this.Setting] = value; }
		}

		public int IRDuration
		{
			get { return this.irDuration[(int) this.Setting]; }
			set { this.irDuration[(int) this.Setting] = value; }
		}

		public int IRPower
		{
			get { return this.irPower[(int) this.Setting]; }
			set { this.irPower[(int) this.Setting] = value; }
		}
	}

	public class CaptureGroup
	{
		internal ArrayList Items = new ArrayList();
		private float cutAreaTotal, captureAreaTotal, areaTotal;

		/// <summary>Areas are summed from the items on each get; else the totals last set are returned.</summary>
		[Browsable(false)]
		public bool RecalcAreaOnGet { get; set; } = true;
		public Color LineColor { get; set; } = Color.Red;
		public Color SelectedLineColor { get; set; } = Color.Yellow;

		public float Area_Cut
		{
			get { return this.RecalcAreaOnGet ? Sum(false) : this.cutAreaTotal; }
		}

		public float Area_Capture
		{
			get { return this.RecalcAreaOnGet ? Sum(true) : this.captureAreaTotal; }
		}

		public float Area_Total
		{
			get { return this.RecalcAreaOnGet ? Sum(false) + Sum(true) : this.areaTotal; }
		}

		public void SetCutAreaTotal(float area) { this.cutAreaTotal = area; }
		public void SetCaptureAreaTotal(float area) { this.captureAreaTotal = area; }
		public void SetAreaTotal(float area) { this.areaTotal = area; }

		private float Sum(bool capture)
		{
			float sum = 0;
			foreach(DrawingItem item in this.Items)
				sum += capture ? item.CaptureArea : item.CutArea;
			return sum;
		}
	}

	public class captureGroupManager
	{
		public CutCaptureSettings cutCaptureSettings = new CutCaptureSettings();
		public pixelSizes SnapToEndSize = pixelSizes.MEDIUM;
		public pixelSizes EraserSize = pixelSizes.MEDIUM;
		private CaptureGroup[] groups = new CaptureGroup[4];
		private int activeGroup = 0;
		private bool uvEnhancedLaser;

		public captureGroupManager(bool uvEnhancedLaser)
		{
			this.uvEnhancedLaser = uvEnhancedLaser;
			Color[] lineColors = { Color.Red, Color.Lime, Color.Blue, Color.Magenta };
			for(int i = 0; i < 4; i++)
			{
				this.groups[i] = new CaptureGroup();
				this.groups[i].LineColor = lineColors[i];
			}
		}

		/// <summary>
		/// Reads the instrument's default spot sizes for its kind of IR laser from
		/// InstrumentSettings.xml beside the program.
		/// </summary>
		public void ReadInstrumentSettingsFromXML()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstrumentSettings.xml"));
			XmlElement laser = (XmlElement) doc.SelectSingleNode(String.Format("/InstrumentSettings/IRLaser[@uvEnhanced='{0}']", this.uvEnhancedLaser ? "true" : "false"));
			CutCaptureSettings ccs = this.cutCaptureSettings;
			ccs.IRBias = Int32.Parse(laser.GetAttribute("bias"));
			foreach(XmlElement spot in laser.SelectNodes("Spot"))
			{
				ccs.Setting = (IRLaserSettings) Enum.Parse(typeof(IRLaserSettings), spot.GetAttribute("size"));
				ccs.SpotRadius = Single.Parse(spot.GetAttribute("diameter"), CultureInfo.InvariantCulture) / 2.0f;
				ccs.IRPower = Int32.Parse(spot.GetAttribute("power"));
				ccs.IRDuration = Int32.Parse(spot.GetAttribute("duration"));
			}
			ccs.Setting = IRLaserSettings.Small;
			ccs.IRSpotRadius = ccs.SpotRadius;
		}

		public int ActiveCaptureGroupIndex
		{
			get { return this.activeGroup; }
		}

		public int GetActiveCaptureGroup()
		{
			return this.activeGroup;
		}

		public void SetActiveCaptureGroup(int group)
		{
			if(group != this.activeGroup)
				P3API.P3api.Log("Active capture group: {0}", (char) ('A' + group));
			this.activeGroup = group;
		}

		public CaptureGroup GetCaptureGroup(int group)
		{
			return this.groups[group];
		}

		public int NumberItems(int group)
		{
			return this.groups[group].Items.Count;
		}

		/// <summary>The item at index in the active group, null past the end.</summary>
		public DrawingItem GetDrawingItem(int index)
		{
			ArrayList items = this.groups[this.activeGroup].Items;
			return (index >= 0 && index < items.Count) ? (DrawingItem) items[index] : null;
		}

		internal void AddDrawingItem(int group, DrawingItem item)
		{
			this.groups[group].Items.Add(item);
		}

		/// <summary>Copies the group's settings into the given group object.</summary>
		public void GetCaptureGroupsInfo(int group, CaptureGroup into)
		{
			into.LineColor = this.groups[group].LineColor;
			into.SelectedLineColor = this.groups[group].SelectedLineColor;
		}

		/// <summary>Takes the group's settings from the given group object.</summary>
		public void SetCaptureGroupsInfo(int group, CaptureGroup from)
		{
			this.groups[group].LineColor = from.LineColor;
			this.groups[group].SelectedLineColor = from.SelectedLineColor;
			P3API.P3api.Log("Capture group {0} settings: line {1}, selected {2}", (char) ('A' + group), from.LineColor.Name, from.SelectedLineColor.Name);
		}

		public void GetLineColors(int group, ref Color line, ref Color selected)
		{
			line = this.groups[group].LineColor;
			selected = this.groups[group].SelectedLineColor;
		}

		/// <summary>Fills itemsInfo with a DrawItemInfo per item of the group and returns their count.</summary>
		public int GetCaptureGroupItems(int group, ref ArrayList itemsInfo)
		{
			itemsInfo = new ArrayList();
			foreach(DrawingItem item in this.groups[group].Items)
			{
				DrawItemInfo info = new DrawItemInfo();
				info.ID = item.ID;
				info.Status = (item.CutStatus != drawingItemStatus.unselected) ? item.CutStatus.ToString()
					: (item.CaptureStatus != drawingItemStatus.unselected) ? item.CaptureStatus.ToString() : "";
				info.TotalLaserSpots = item.TotalLaserSpots;
				info.CutArea = item.CutArea;
				info.CaptureArea = item.CaptureArea;
				itemsInfo.Add(info);
			}
			return itemsInfo.Count;
		}

		/// <summary>Selects the items at the indices; exclusive unselects the others.</summary>
		public void SelectItemsInGroup(int group, int[] indices, bool exclusive)
		{
			if(exclusive)
				UnselectAllItemsInGroup(group);
			foreach(int index in indices)
				((DrawingItem) this.groups[group].Items[index]).Status = drawingItemStatus.selected;
			P3API.P3api.Log("Selected {0} item(s) in capture group {1}", indices.Length, (char) ('A' + group));
		}

		/// <summary>Selects the item at index, or all items for -1.</summary>
		public void SelectItemsInGroup(int group, int index)
		{
			ArrayList items = this.groups[group].Items;
			for(int i = 0; i < items.Count; i++)
			{
				if(index < 0 || i == index)
					((DrawingItem) items[i]).Status = drawingItemStatus.selected;
			}
			P3API.P3api.Log("Selected {0} in capture group {1}", (index < 0) ? "all items" : "item " + index, (char) ('A' + group));
		}

		public void UnselectAllItemsInGroup(int group)
		{
			foreach(DrawingItem item in this.groups[group].Items)
				item.Status = drawingItemStatus.unselected;
		}

		/// <summary>Deletes the item at index, or all items for -1.</summary>
		public void DeleteItemsInGroup(int group, int index)
		{
			ArrayList items = this.groups[group].Items;
			P3API.P3api.Log("Deleted {0} in capture group {1}", (index < 0) ? "all items" : "item " + ((DrawingItem) items[index]).ID, (char) ('A' + group));
			if(index < 0)
				items.Clear();
			else
				items.RemoveAt(index);
		}
	}
}
