/*
 * Design-time support for the container of toolbars. On each layout of the container, it copies
 * the container's Vertical value to every child toolbar's DisplayVertical. It hides the same
 * properties and events as the toolbar designers.
 */
namespace Valdavan.UI.IxtaTiaToolBars {
	using System;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	internal class IxtaTiaToolBarHomeDesigner : ParentControlDesigner {
	
		private IxtaTiaToolBarHome _owner;
	
		public override void Initialize (System.ComponentModel.IComponent component) {
	
			base.Initialize (component);
			if (component == null)
				throw new ArgumentNullException();
			
			// A direct cast, so a component of another type throws InvalidCastException here.
			_owner = (IxtaTiaToolBarHome) component;
			_owner.Layout += new LayoutEventHandler (_owner_Layout);
		}
				
		private void _owner_Layout (object sender, LayoutEventArgs e)
		{
			// The cast holds: the host's collection refuses any other child type before it is added.
			foreach (IxtaTiaToolBar bar in _owner.Controls)
				bar.DisplayVertical = _owner.Vertical;
		}
	
		protected override void PostFilterProperties (System.Collections.IDictionary properties)
		{
			StdDesigner.FilterProperties (properties);
			base.PostFilterProperties (properties);
		}
		
		protected override void PostFilterEvents (System.Collections.IDictionary events)
		{
			StdDesigner.FilterEvents (events);
			base.PostFilterEvents (events);
		}	
	}
}
