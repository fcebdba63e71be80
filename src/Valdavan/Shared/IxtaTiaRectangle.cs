/*
 * Stores a position and size as four settable integers so XML serialization writes them
 * individually, while Bounds converts to and from a System.Drawing.Rectangle and is skipped by the
 * serializer.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace Valdavan.Shared
{
	internal struct IxtaTiaRectangle
	{
		private int height;
		private int width;
		private int x;
		private int y;

		public int Height
		{
			get { return height; }
			set { height = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}

		[XmlIgnore]
		public Rectangle Bounds
		{
			get { return new Rectangle (X, Y, Width, Height); }
			// Assigning Bounds on a copy of this struct changes only that copy.
			set
			{
				X = value.X;
				Y = value.Y;
				Width = value.Width;
				Height = value.Height;
			}
		}

		public IxtaTiaRectangle(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
