// Stand-in for the host program: the loaded container (Container, ContainerManager) with its
// capture locations, as read from the study file. Not the host's own code.
using System.Collections;
using System.Drawing;
using CommonTypesParms;

namespace Container
{
	/// <summary>One capture location of the container.</summary>
	public class container
	{
		public materialType MaterialType;
		internal RectangleF Bounds;
		internal int Depth;
	}
}

namespace ContainerManager
{
	/// <summary>The loaded container: its own material, bounds and depth, and its capture locations.</summary>
	public class containerManager : Container.container
	{
		/// <summary>The capture locations, numbered from 1.</summary>
		internal ArrayList Locations = new ArrayList();

		public Container.container GetContainer(int i, containerType type)
		{
			return (i >= 1 && i <= this.Locations.Count) ? (Container.container) this.Locations[i - 1] : null;
		}

		public int GetTotalCapLocations()
		{
			return this.Locations.Count;
		}

		/// <summary>
		/// False for a point off the container. Otherwise cl gets the depth of the capture location
		/// at the point, or the container's own depth between locations.
		/// </summary>
		public bool GetLocationAtPoint(int x, int y, ref containerLocation cl)
		{
			if(!this.Bounds.Contains(x, y))
				return false;
			cl.depth = DepthOfLocation(LocationNumberAt(x, y));
			return true;
		}

		/// <summary>The number of the capture location at the point, 0 where there is none.</summary>
		internal int LocationNumberAt(float x, float y)
		{
			for(int i = 0; i < this.Locations.Count; i++)
			{
				if(((Container.container) this.Locations[i]).Bounds.Contains(x, y))
					return i + 1;
			}
			return 0;
		}

		/// <summary>The depth of capture location number, or the container's own for 0.</summary>
		internal int DepthOfLocation(int number)
		{
			return (number > 0) ? GetContainer(number, containerType.NONE).Depth : this.Depth;
		}
	}
}
