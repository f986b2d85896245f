// Stand-in for the host program: its drawing items (DrawingItems), as read from the study file.
// Not the host's own code.
using System.Drawing;
using CommonTypesParms;

namespace DrawingItems
{
	public class DrawingPrimitive
	{
		/// <summary>Corners of the item's bounding box, in microns on the slide.</summary>
		public PointF StartBoundary, EndBoundary;
	}

	public class DrawingItem
	{
		public int ID;
		public drawingItemStatus Status, CaptureStatus, CutStatus;
		public DrawingPrimitive Primitive = new DrawingPrimitive();
		public int TotalLaserSpots;
		public float CutArea, CaptureArea;
	}

	public class DrawItemInfo
	{
		public int ID;
		/// <summary>The cut or capture status, "" for an item that is neither.</summary>
		public string Status;
		public int TotalLaserSpots;
		public float CutArea, CaptureArea;
	}
}
