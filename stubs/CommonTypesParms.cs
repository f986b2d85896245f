// Stand-in for the host program: its common types (CommonTypesParms), only those the Select panel
// and its options dialog use. Not the host's own code.
namespace CommonTypesParms
{
	public enum IRLaserSettings
	{
		FIXED_SMALL = 0,
		FIXED_MEDIUM = 1,
		FIXED_LARGE = 2,
		Small = FIXED_SMALL,
		Medium = FIXED_MEDIUM,
		Large = FIXED_LARGE
	}

	public enum pixelSizes { SMALL, MEDIUM, LARGE }

	public enum materialType { UNKNOWN, GLASS, GEL, MICROTITER }

	public enum containerType { NONE }

	public enum objectiveID { STD }

	public enum diffPosition { OUT = 0, IN = 1, UNKNOWN = 2 }

	public enum msgID { CUSTCIRCLE_DIAM_TOO_LARGE, ERROR_TURNING_ON_LASER }

	public enum stageMoveType { absolute, relative, RELATIVEMOVE }

	public enum drawingTool { freeHand, circle, rectangle, square, move, eraser, captureSausageLine, captureSpot, ruler }

	public enum drawingItemStatus { unselected, selected, captured, capturedManually, cut, cutManually }

	public enum userControlClicks
	{
		ccCustomCircleOptionChanged,
		controlMouseDraw,
		controlMouseDrawCircle,
		controlMouseDrawItemSelectionChanged,
		controlMouseDrawRectangle,
		controlMouseDrawRuler,
		controlMouseErase,
		controlMouseIRCaptureSpot,
		controlMouseLButton,
		controlMouseSausageLine,
		controlStageAction
	}

	public enum userControlTypes { none, selectROITool, cutAndCaptureTool }

	public enum imageFileExtensions { jpg, tif }

	public class CustomCircleData
	{
		public bool useCustomCircle;
		public float diam;
	}

	public class containerLocation
	{
		public int depth;
	}
}
