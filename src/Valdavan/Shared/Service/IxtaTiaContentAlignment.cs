/*
 * Converts a ContentAlignment into the horizontal and vertical StringAlignment used when drawing
 * text; the private constructor leaves only these static helpers.
 */
using System.Drawing;

namespace Valdavan.Shared.Service
{
	internal sealed class IxtaTiaContentAlignment
	{
		private IxtaTiaContentAlignment()
		{
		}

		public static StringAlignment GetAlignment (ContentAlignment contentAlignment)
		{
			// Each ContentAlignment member is a single bit, so the masks test the column: Center
			// for the center column, Far for the right one, and Near otherwise, e.g. TopLeft.
			if (((contentAlignment & ContentAlignment.BottomCenter) != 0) ||
				((contentAlignment & ContentAlignment.MiddleCenter) != 0) ||
				((contentAlignment & ContentAlignment.TopCenter) != 0))
				return StringAlignment.Center;
			else if (((contentAlignment & ContentAlignment.BottomRight) != 0) ||
				((contentAlignment & ContentAlignment.MiddleRight) != 0) ||
				((contentAlignment & ContentAlignment.TopRight) != 0))
				return StringAlignment.Far;
			
			return StringAlignment.Near;
		}

		public static StringAlignment GetLineAlignment (ContentAlignment contentAlignment)
		{
			// Same test by row: MiddleRight gives Center here but Far from GetAlignment.
			if(((contentAlignment & ContentAlignment.MiddleCenter) != 0) ||
				((contentAlignment & ContentAlignment.MiddleLeft) != 0) ||
				((contentAlignment & ContentAlignment.MiddleRight) != 0))
				return StringAlignment.Center;
			else if (((contentAlignment & ContentAlignment.BottomCenter) != 0) ||
				((contentAlignment & ContentAlignment.BottomLeft) != 0) ||
				((contentAlignment & ContentAlignment.BottomRight) != 0))
				return StringAlignment.Far;

			return StringAlignment.Near;
		}
	}
}
