/*
 * Static drawing helpers: one strokes a ring that stays inside the given bounds, the other fits
 * the largest centered square into a rectangle.
 */
using System;
using System.Drawing;

namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D {
	abstract class IxtaTiaEnhanceGraphics {
		public static void FillRing(Graphics gr, Brush brs, RectangleF bounds, float ringwidth) {
			if (gr == null || brs == null) return;
			// Shrinks by half the ring width because a pen stroke is centered on the ellipse path.
			bounds.Inflate(-ringwidth/2,-ringwidth/2);
			using (Pen p = new Pen(brs,ringwidth)) {
				gr.DrawEllipse(p,bounds);
			}
		}
		public static RectangleF InnerCenteredSquare(RectangleF clientrectangle) {
			float s = Math.Min(clientrectangle.Width,clientrectangle.Height);
			return new RectangleF((clientrectangle.Width - s) /2,
				(clientrectangle.Height - s) / 2,
				s,
				s);			
		}
	}
}
