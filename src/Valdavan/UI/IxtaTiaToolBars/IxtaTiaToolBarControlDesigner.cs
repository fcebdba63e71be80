/*
 * Gives each toolbar item a designer with Move Up, Move Down and Delete verbs. Each verb handler
 * calls DoVerb. DoVerb reads the item's current Owner and does nothing if there is none. Otherwise
 * it wraps the change in one designer transaction, brackets it with changing and changed
 * notifications on the owning toolbar, and repaints the toolbar afterwards.
 */
namespace Valdavan.UI.IxtaTiaToolBars {
	
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Collections;
	
	internal class IxtaTiaToolBarControlDesigner : ComponentDesigner {
	
		private IxtaTiaToolBarControl _ctl;
		private IxtaTiaToolBar _owner;
	
		public override void Initialize (System.ComponentModel.IComponent component) {
	
			base.Initialize (component);
			_ctl = component as IxtaTiaToolBarControl;
		}
	
		private void MoveUp (object sender, EventArgs e)
		{
			DoVerb (Actions.moveup);
		}
		
		private void MoveDown (object sender, EventArgs e)
		{
			DoVerb (Actions.movedown);
		}
		
		private void Delete (object sender, EventArgs e)
		{
			DoVerb (Actions.delete);
		
		}
		
		private void DoVerb (Actions ac)
		{
			// Owner is read on each verb, not cached in Initialize. The item is created by the
			// host before the toolbar's Buttons.Add sets its Owner.
			_owner = _ctl.Owner;
		
			if (_owner == null)
				return;
				
			IDesignerHost host = (IDesignerHost) GetService (typeof (IDesignerHost));
			IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));	
			DesignerTransaction dt = host.CreateTransaction ("Item Op");
			ISelectionService ss = (ISelectionService) GetService (typeof (ISelectionService));
			
			using (dt)
			{
				cansv.OnComponentChanging (_owner, null);
		
				switch (ac)
				{
					// Move clamps the target index, so moving the first item up or the last item
					// down changes nothing.
					case Actions.moveup: _owner.Buttons.Move (_ctl, -1); break;
					case Actions.movedown: _owner.Buttons.Move (_ctl, +1); break;
					case Actions.delete:
						// Selection is moved to the owning toolbar before the item is destroyed,
						// so the destroyed item does not stay selected.
						ArrayList coll = new ArrayList ();
						coll.Add (_owner);
						ss.SetSelectedComponents (coll, SelectionTypes.Replace);
						host.DestroyComponent (_ctl); break;
					case Actions.updateparent:
						break;
				}
				cansv.OnComponentChanged (_owner, null, null, null);
				dt.Commit ();
			}
			_owner.Refresh ();
		}
		
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				return new DesignerVerbCollection (new DesignerVerb[]{
					new DesignerVerb ("Move Up", new EventHandler (MoveUp)),
					new DesignerVerb ("Move Down", new EventHandler (MoveDown)),
					new DesignerVerb ("Delete", new EventHandler (Delete))
				});
			}
			
		}
	
		private enum Actions {
			moveup, movedown, delete, updateparent
		}
	}
}
