/*
 * Event data that carries the Graphics to draw on. Only subclasses can construct it and set
 * Graphics; setting rejects null, and Graphics stays null until it is set.
 */
using System;
using System.Drawing;
using Valdavan.Shared.Service;

namespace Valdavan.Shared
{
	class IxtaTiaRendererEventArgs : EventArgs
	{
		public Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}
		protected void SetGraphics(Graphics g)
		{
			IxtaTiaArgument.VerifyNotNull("g", g);
			graphics = g;
		}
		protected IxtaTiaRendererEventArgs()
		{
		}
		private Graphics graphics;
	}
}
