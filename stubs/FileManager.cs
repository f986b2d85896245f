// Stand-in for the host program: its licensed features and file handling (FileManager) and its
// image settings (ImageManager). Not the host's own code.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using DrawingItems;

namespace FileManager
{
	public enum FeatureID { AutoScan }

	public class fileManager
	{
		public string StudyFolder = Environment.CurrentDirectory;

		/// <summary>Writes the items as CSV, one row each. False, with the reason, when it cannot write.</summary>
		public bool WriteDrawingItems(string path, ArrayList items, ref string error)
		{
			try
			{
				using(StreamWriter writer = new StreamWriter(path))
				{
					writer.WriteLine("No.,Status,Spots,CutArea,CaptArea");
					foreach(DrawItemInfo info in items)
						writer.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", info.ID, info.Status, info.TotalLaserSpots, info.CutArea, info.CaptureArea));
				}
				P3API.P3api.Log("Wrote {0} drawing items to {1}", items.Count, path);
				return true;
			}
			catch(Exception e)
			{
				error = "Could not write " + path + ": " + e.Message;
				return false;
			}
		}
	}
}

namespace ImageManager
{
	public class imageManager
	{
		public CommonTypesParms.imageFileExtensions ImageFileExtension = CommonTypesParms.imageFileExtensions.jpg;
	}
}
