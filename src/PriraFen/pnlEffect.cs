using System.Drawing;
using System.Windows.Forms;
using PriraFen.Controls;

namespace PriraFen
{
	public abstract class pnlEff: Panel
	{
		public virtual void OnClose(bool rs){ }
		
		public abstract string Message
		{
			get;
		}
	}

	/// <summary>
	/// Panel with a 0..100 slider for the JPEG quality; quality follows the slider value, starts at 75
	/// and is shared, so each new panel shows it and ImageEncoder saves with it.
	/// </summary>
	public class pnlIterations: pnlEff
	{
		public override string Message
		{
			get{ return "JPG Qualität"; }
		}

		public static int quality = 75;
		
		public pnlIterations()
		{
			this.SuspendLayout();
			this.Size = new Size(226, 32);

			this.scr = new ICScrollbar();
			this.scr.Maximum = 100;
			this.scr.Value = quality;
			this.scr.Location = new Point(8, 8);
			this.scr.Size = new Size(210, 16);
			this.scr.Scroll += new VoidEH(scr_Scroll);

			this.Controls.Add(this.scr);
			this.ResumeLayout();
		}

		private void scr_Scroll()
		{
			quality = this.scr.Value;
		}

		private ICScrollbar scr;
	}
}
