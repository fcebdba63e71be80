/*
 * Writes a metafile to a stream, or to a new file, by re-recording it. A new Metafile is created
 * on the stream using a device context borrowed from a 1x1 bitmap, the source is drawn into it,
 * and disposing it completes the output. The file overload creates or truncates the target and
 * then delegates.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Valdavan.Shared.Service;
using System.IO;

namespace Valdavan.Shared.Drawing
{
	sealed class IxtaTiaMetafileSaver
	{
		public static void Save(Stream stream, Metafile metafile)
		{
			IxtaTiaArgument.VerifyNotNull("stream", stream);
			IxtaTiaArgument.VerifyNotNull("metafile", metafile);
			Metafile mf = null;
			using(Bitmap bmp = new Bitmap(1, 1))
			{
				using(Graphics g = Graphics.FromImage(bmp))
				{
					// The bitmap's device context only serves as the reference device for the new
					// metafile. It is released before the Graphics and the bitmap are disposed.
					IntPtr hdc = g.GetHdc();
					mf = new Metafile(stream, hdc);
					g.ReleaseHdc(hdc);
				}
			}
			// Drawing the source into mf records it into the stream; disposing mf completes it.
			using(mf)
			using(Graphics g = Graphics.FromImage(mf))
			{
				g.DrawImage(metafile, 0, 0);
			}
		}
		public static void Save(string fileName, Metafile metafile)
		{
			IxtaTiaArgument.VerifyNotNull("fileName", fileName);
			IxtaTiaArgument.VerifyNotNull("metafile", metafile);
			using(FileStream fs = new FileStream(fileName, FileMode.Create))
			{
				Save(fs, metafile);
				fs.Flush();
			}
		}
		private IxtaTiaMetafileSaver()
		{
		}
	}
}
