using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PriraFen
{
	/// <summary>
	/// Encodes Bitmaps.
	/// </summary>
	public class ImageEncoder
	{
		/// <summary>
		/// Get a list of supported encoders for use iin file dialogs.
		/// See example for how to use these.
		/// </summary>
		/// <returns>A string with the encoders seperated by '|' and for OpenFileDialog/SaveFileDialog</returns>
		/// <example>
		/// <code>
		/// void SaveImage(Bitmap bmp, string filename)
		/// {
		///		SaveFileDialog sfd = new SaveFileDialog();
		///		sfd.Filter = ImageEncoder.GetEncoders();
		///		if(DialogResult.OK != sfd.ShowDialog()) return;
		///		if(!ImageEncoder.SaveImage(bmp, sfd.FileName)) MessageBox.Show("Couldnt save "+sfd.FileName);
		///	}
		/// </code>
		/// </example>
		public static string GetEncoders()
		{
			return GetCodecs(ImageCodecInfo.GetImageEncoders());
		}

		/// <summary>
		/// Builds the filter as an "all images" entry listing every extension, followed by one pair
		/// per encoder.
		/// </summary>
		private static string GetCodecs(ImageCodecInfo[] inf)
		{
			string extfor = "";
			string stfor = "";
			for(int i = 0;i < inf.Length;i++)
			{
				extfor += "|" + inf[i].FormatDescription + " Bilder ("+inf[i].FilenameExtension.ToLower()+")|"+inf[i].FilenameExtension.ToLower();
				stfor += inf[i].FilenameExtension.ToLower() + ";"; //only for all new lists
			}
			return "Alle Grafiken ("+stfor+")|" + stfor + extfor;
		}

		/// <summary>
		/// Saves a Bitmap to disc	
		/// </summary>
		/// <param name="bmp">The Bitmap that has to be saved</param>
		/// <param name="file">The file (and path) where the Bitmap should saved</param>
		/// <returns>True when the operation succeeded, false otherwise</returns>
		public static bool SaveImage(Bitmap bmp, string file)
		{
			if(bmp == null) { return false; }
			int pos = file.LastIndexOf(".");
			if(pos == -1) { return false; }
			// The extension includes the dot; it is matched by substring against each codec's
			// list, and the first hit wins.
			string sext = file.Substring(pos, file.Length - pos).ToLower();
			ImageCodecInfo[] inf = ImageCodecInfo.GetImageEncoders();
			for(int i = 0;i < inf.Length;i++)
			{
				if(inf[i].FilenameExtension.ToLower().IndexOf(sext) != -1)
				{
					// JPEG takes the quality last set on a pnlIterations slider, 75 until then.
					if(inf[i].FilenameExtension.ToLower().IndexOf("jpg") != -1)
					{
						EncoderParameters eps = new EncoderParameters();
						eps.Param = new EncoderParameter[]{new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)pnlIterations.quality)};
						System.IO.FileStream fs = null;
						try
						{
							fs = new System.IO.FileStream(file, System.IO.FileMode.Create);
							bmp.Save(fs, inf[i], eps);
							fs.Close();
							fs = null;
							return true;
						}
						catch
						{
							if(fs != null) { fs.Close(); }
							return false;
						}
					}

					try
					{
						bmp.Save(file, inf[i], null);
						return true;
					}
					catch
					{
						return false;
					}
				}
			}
			return false;
		}
	}
}
