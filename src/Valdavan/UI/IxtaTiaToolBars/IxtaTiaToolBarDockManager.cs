using System.Collections;
using System.ComponentModel;

namespace Valdavan.UI.IxtaTiaToolBars
{
	/// <summary>
	/// Joins the homes that the toolbars of a form may dock in. A toolbar dragged by its grip
	/// docks in the first of its manager's DockAreas under the mouse, and floats outside them all.
	/// </summary>
	public class IxtaTiaToolBarDockManager : Component
	{
		private ArrayList _areas = new ArrayList();

		public IxtaTiaToolBarDockManager()
		{
		}

		/// <summary>
		/// The IxtaTiaToolBarHome controls; each home adds itself when its DockManager is set.
		/// </summary>
		[Browsable(false)]
		public ArrayList DockAreas
		{
			get {return _areas;}
		}
	}
}
