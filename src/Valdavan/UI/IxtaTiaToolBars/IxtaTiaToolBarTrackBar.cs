using System.Windows.Forms;

namespace Valdavan.UI.IxtaTiaToolBars {
    /// <summary>
    /// Ein Schieberegler in der Toolbar
    /// </summary>
    public class IxtaTiaToolBarTrackBar : IxtaTiaToolBarContainerControl {
        public IxtaTiaToolBarTrackBar() {
            // Without ticks and AutoSize the track bar fits the 22 pixels of an item.
            TrackBar trk = new TrackBar();
            trk.AutoSize = false;
            trk.TickStyle = TickStyle.None;
            trk.Height = 20;
            base.Initialize(trk);
        }
    }
}
