/*
 * Design-time support for a toolbar. Its verbs add one item of a chosen type, or destroy all
 * items, inside a designer transaction bracketed by change notifications on the toolbar.
 * Initialize subscribes to selection changes and to component removal on the shared services, and
 * Dispose unsubscribes. Removing the toolbar destroys its items, and removing an item drops it
 * from Buttons. Painting outlines visible items, hatches hidden ones and frames the primary
 * selection in red. A left click selects the item under the mouse, or else the toolbar, and moving
 * the toolbar updates its PreferredDockLocation.
 */
namespace Valdavan.UI.IxtaTiaToolBars {

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Windows.Forms.Design;
	
	internal class IxtaTiaToolBarDesigner : ControlDesigner {
	
		// Win32 messages
		private const int WM_LBUTTONDOWN = 0x201;
		
		// Private member variables
		private IxtaTiaToolBar _owner;
		/// <summary>
		/// Fills the area of items whose Visible is false, so hidden items still show on the design
		/// surface.
		/// </summary>
		public static readonly HatchBrush DiagonalBrush = new HatchBrush (HatchStyle.BackwardDiagonal, Color.Black, Color.Transparent);
		
		// For speeding up PrimarySelection evaluation
		private static ArrayList coll = new ArrayList ();
		
		
		public override void Initialize (System.ComponentModel.IComponent component) {
			
			base.Initialize (component);
			if (component == null)
				throw new ArgumentNullException ();
			
			_owner = component as IxtaTiaToolBar;
			// Keeps the dock location in step with every move of the toolbar; see
			// _owner_LocationChanged.
			_owner.LocationChanged += new EventHandler (_owner_LocationChanged);
			
			// These services outlive this designer, so Dispose detaches both handlers again.
			ISelectionService ss = (ISelectionService) GetService (typeof (ISelectionService));
			ss.SelectionChanged += new EventHandler (ss_SelectionChanged);
			
			IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));
			cansv.ComponentRemoving += new ComponentEventHandler (cansv_ComponentRemoving);
		}
		
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				ISelectionService ss = (ISelectionService) GetService (typeof (ISelectionService));
				// A new delegate with the same target and method compares equal to the one added
				// in Initialize, so this removes it.
				ss.SelectionChanged -= new EventHandler (ss_SelectionChanged);
				
				IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));
				cansv.ComponentRemoving -= new ComponentEventHandler (cansv_ComponentRemoving);
			}
			base.Dispose (disposing);
		}
		
		private void AddTextBox (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarTextBox));
		}

		private void AddButton (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarButton));
		}
		
		private void AddLabel (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarLabel));
		}
		
		private void AddImage (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarPictureBox));
		}
		
		private void AddTrackBar (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarTrackBar));
		}
		
		private void AddDDButton (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarDropDownButton));
		}
		
		private void AddSeparator (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarSeparator));
		}
		
		private void AddSpace (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarSpace));
		}
		
		private void AddComboBox (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarComboBox));
		}
		
		private void AddIxtaTiaFontComboBox (object sender, EventArgs e)
		{
			AddItem (typeof (IxtaTiaToolBarFontComboBox));
		}
		
		private void RemoveAll (object sender, EventArgs e)
		{
			IDesignerHost host = (IDesignerHost) GetService (typeof (IDesignerHost));
			IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));
			DesignerTransaction dt = host.CreateTransaction ("Remove All");
			
			using (dt)
			{
				cansv.OnComponentChanging (_owner, null);
				
				// Iterates from the end because each DestroyComponent raises ComponentRemoving.
				// That handler removes the item from Buttons and shifts later indexes; with 3
				// items, destroying 2, then 1, then 0 keeps every index valid.
				for (int f = _owner.Buttons.Count - 1; f > -1; --f)
					host.DestroyComponent (_owner.Buttons[f]);
			
				cansv.OnComponentChanged (_owner, null, null, null);
				dt.Commit ();
			}
		}
		
		// Item related callbacks
		private void AddItem (Type ty)
		{
			IDesignerHost host = (IDesignerHost) GetService (typeof (IDesignerHost));
			IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));	
			DesignerTransaction dt = host.CreateTransaction ("Add Item");
			
			using (dt)
			{
				cansv.OnComponentChanging (_owner, null);
				// CreateComponent places the new item in the designer container. Buttons.Add then
				// sets its Owner and remeasures the toolbar.
				IComponent comp = host.CreateComponent (ty);
				_owner.Buttons.Add ((IxtaTiaToolBarControl) comp);
				cansv.OnComponentChanged (_owner, null, null, null);
				dt.Commit ();
			}
		}
		
		public override DesignerVerbCollection Verbs
		{
			get
			{
				return new DesignerVerbCollection (new DesignerVerb[]{
					new DesignerVerb ("Add Button", new EventHandler (AddButton)),
					new DesignerVerb ("Add Label", new EventHandler (AddLabel)),
					new DesignerVerb ("Add Image", new EventHandler (AddImage)),
					new DesignerVerb ("Add TrackBar", new EventHandler (AddTrackBar)),
					new DesignerVerb ("Add DropDownButton", new EventHandler (AddDDButton)),
					new DesignerVerb ("Add Separator", new EventHandler (AddSeparator)),
					new DesignerVerb ("Add Space", new EventHandler (AddSpace)),
					new DesignerVerb ("Add ComboBox", new EventHandler (AddComboBox)),
					new DesignerVerb ("Add IxtaTiaFontComboBox", new EventHandler (AddIxtaTiaFontComboBox)),
					new DesignerVerb ("Add TextBox", new EventHandler (AddTextBox)),
					new DesignerVerb ("Delete All", new EventHandler (RemoveAll))
				});
			}
		}

		public override SelectionRules SelectionRules
		{
			// Only moving is offered, with no resize handles.
			get {return SelectionRules.Moveable | SelectionRules.Visible;}
		}

		public override ICollection AssociatedComponents
		{
			get
			{
				// The items are reported as components associated with the toolbar, so designer
				// operations on the toolbar take them along.
				return _owner.Buttons;
			}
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
		
		// ComponentRemoving event handler
		private void cansv_ComponentRemoving (object sender, ComponentEventArgs e)
		{
			IDesignerHost host = (IDesignerHost) GetService (typeof (IDesignerHost));
			IComponentChangeService cansv = (IComponentChangeService) GetService (typeof (IComponentChangeService));
			
			// The cast to object makes this a reference comparison with this designer's toolbar.
			if (e.Component == (object) _owner)
			{
				cansv.OnComponentChanging (_owner, null);
				
				// Each DestroyComponent raises ComponentRemoving again for the item, which takes
				// the branch below and removes it from Buttons; hence the reverse loop.
				for (int f = _owner.Buttons.Count - 1; f > -1; --f)
					host.DestroyComponent (_owner.Buttons[f]);
					
				cansv.OnComponentChanged (_owner, null, null, null);
				return;
			}
			// The service reports removal of any component in the host. The as cast turns a
			// non-item into null, and Remove ignores null and items not in this list, so such
			// removals do nothing.
			_owner.Buttons.Remove (e.Component as IxtaTiaToolBarControl);
		}
	
		private void _owner_LocationChanged (object sender, EventArgs e)
		{
			Point loc = _owner.Location;
			
			// The dock location is the centre line across the bar's thickness. A vertical bar at X
			// 100 and 24 wide gives X 112; a horizontal bar at Y 40 and 26 high gives Y 53.
			if (_owner.DisplayVertical)
				loc.X += _owner.Width / 2;
			else
				loc.Y += _owner.Height / 2;
				
			_owner.PreferredDockLocation = loc;
		}

		// ---------------- Paint and Hittest Overrides ------------------
		protected override void OnPaintAdornments (PaintEventArgs pe)
		{
			object prim = PrimarySelection;
			
			foreach (IxtaTiaToolBarControl c in _owner.Buttons)
			{
				Rectangle rct = _owner.ControlToBar (c.ClientRectangle);
				
				if (c.Visible)
				{
					// DrawRectangle covers one pixel past Width and Height, so shrinking by one
					// keeps the outline inside the item's area.
					rct.Width -= 1; rct.Height -= 1;
					pe.Graphics.DrawRectangle (Pens.Silver, rct);
				}
				else
					pe.Graphics.FillRectangle (DiagonalBrush, rct);
				
				// Drawn after the outline or hatch so the frame lies on top.
				if (c == prim)
					DrawSelectionFrame (pe.Graphics, rct);
			}
		}
		
		protected override void WndProc (ref Message m)
		{
			if (m.Msg == WM_LBUTTONDOWN)
			{
				// An index of -1 means no item is under the mouse, and the click then selects the
				// toolbar itself.
				int ind = _owner.FindButtonIndex (OwnerMousePosition);
				if (ind != -1)
					PrimarySelection = _owner.Buttons[ind];
				else
					PrimarySelection = _owner;
				m.Result = IntPtr.Zero;
			}
			// The message still reaches the base handler after the selection is set.
			base.WndProc (ref m);
		}
		
		protected override bool GetHitTest (Point point)
		{
			// The point arrives in screen coordinates. Returning true lets the control take the
			// click, so it reaches WndProc; where HitGrip is true the designer keeps the mouse.
			Point pt = _owner.PointToClient (point);
			return !_owner.HitGrip (pt.X, pt.Y);
		}

		// Misc
		private Point OwnerMousePosition
		{
			get
			{
				// Control.MousePosition is in screen coordinates.
				return _owner.PointToClient (Control.MousePosition);
			}
		}
		
		private object PrimarySelection
		{
			get
			{
				  ISelectionService ss = (ISelectionService) GetService (typeof (ISelectionService));
				  return ss.PrimarySelection;
			}
			
			set
			{
				// A null value only empties the shared list and leaves the current selection
				// unchanged.
				coll.Clear ();
				if (value != null)
				{
					coll.Add (value);
					
					ISelectionService ss = (ISelectionService) GetService (typeof (ISelectionService));
					ss.SetSelectedComponents (coll, SelectionTypes.Replace);
					_owner.Refresh ();
				}
			}
		}
		
		private void DrawSelectionFrame (Graphics gr, Rectangle bounds)
		{
			// Grows the rectangle by one pixel, undoing the shrink OnPaintAdornments applies to
			// visible items.
			bounds.Width += 1; 
			bounds.Height += 1;
			using (Pen pn = new Pen (Color.Red, 2F))
				gr.DrawRectangle (pn, bounds);
		}
		
		private void ss_SelectionChanged (object sender, EventArgs e)
		{
			// Repaints so the red frame follows the new primary selection.
			_owner.Refresh ();
		}
	}
}
