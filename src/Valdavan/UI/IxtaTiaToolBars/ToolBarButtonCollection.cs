/*
 * Holds a toolbar's items in order and keeps the toolbar in step. Add, Insert and AddRange set
 * each added item's Owner. Every method that changes the list, and every base-class completion
 * hook, calls MeasureButtons and then Refresh on the toolbar. Clear disposes each item that is a
 * Component.
 */
namespace Valdavan.UI.IxtaTiaToolBars {

	using System;
	using System.ComponentModel;
	using System.Collections;	
		
	public class ToolBarButtonCollection : CollectionBase {
		
		private IxtaTiaToolBar owner;
		
		public ToolBarButtonCollection (IxtaTiaToolBar owner)
		{
			if (owner == null)
				throw new ArgumentNullException ("owner");
			
			this.owner = owner;
		}

		public bool Contains (object ctl)
		{
			return this.InnerList.Contains (ctl);
		}
		
		public int IndexOf (object ctl)
		{
			return this.InnerList.IndexOf (ctl);
		}

		public bool AddRange (IxtaTiaToolBarControl[] ctls)
		{
			// A null array returns false and changes nothing. Null entries are skipped, and the
			// toolbar is remeasured once after all entries; an empty array still returns true.
			if (ctls == null) return false;
			
			for (int f = 0; f < ctls.Length; f++)
			{
				if (ctls[f] != null)
				{
					this.InnerList.Add (ctls[f]);
					ctls[f].Owner = owner;
				}
			}
			owner.MeasureButtons ();
			owner.Refresh ();
			return true;
		}
		
		public void Add (IxtaTiaToolBarControl ctl)
		{
			if (ctl != null)
			{
				this.InnerList.Add (ctl);
				ctl.Owner = owner;
				owner.MeasureButtons ();
				owner.Refresh ();
			}
		}
		
		public void Insert (IxtaTiaToolBarControl ctl, int index)
		{
			if (ctl != null)
			{
				// The underlying ArrayList throws ArgumentOutOfRangeException for an index outside
				// 0 to Count.
				this.InnerList.Insert (index, ctl);
				ctl.Owner = owner;
				owner.MeasureButtons ();
				owner.Refresh ();
			}
		}
		
		public IxtaTiaToolBarControl this[int index]
		{
			get
			{
				if (index >= 0 && index < this.Count)
					return (IxtaTiaToolBarControl) this.InnerList[index];
				throw new ArgumentOutOfRangeException ("index");
			}
		}
		
		public void Move (IxtaTiaToolBarControl ctl, int relatives)
		{
			int src = this.InnerList.IndexOf (ctl);
			if (src == -1) return;
			
			// The target is clamped to the list. With 4 items, moving index 3 by +1 gives 3 again
			// and returns; moving index 0 by -1 gives 0.
			int dest = Math.Max (Math.Min (src + relatives, this.InnerList.Count - 1), 0);
			if (src == dest) return;
			
			// Removing first shifts later items down, so dest is the item's final index.
			this.InnerList.RemoveAt (src);
			this.InnerList.Insert (dest, ctl);
			
			owner.MeasureButtons ();
			owner.Refresh ();
		}
		
		public void Remove (IxtaTiaToolBarControl ctl)
		{
			// Null and items not in the list return without remeasuring; the removed item's Owner
			// is left as it was.
			if (ctl == null || !this.InnerList.Contains (ctl)) return;
			
			this.InnerList.Remove (ctl);
			owner.MeasureButtons ();
			owner.Refresh ();
		}
		
		public IxtaTiaToolBarControl[] ToArray ()
		{
			return (IxtaTiaToolBarControl[]) this.InnerList.ToArray (typeof (IxtaTiaToolBarControl));
		}
		
		protected override void OnClear ()
		{
			// Runs before the list is emptied, so every item is still reachable to be disposed;
			// entries that are not Components are left alone.
			for (int f = 0; f < this.InnerList.Count; f++)
				if (this.InnerList[f] is Component)
					((Component) this.InnerList[f]).Dispose ();
		}

		protected override void OnClearComplete ()
		{
			owner.MeasureButtons ();
			owner.Refresh ();
		}
		
		protected override void OnInsertComplete (int index, object value)
		{
			owner.MeasureButtons ();
			owner.Refresh ();
		}
		
		protected override void OnRemoveComplete (int index, object value)
		{
			owner.MeasureButtons ();
			owner.Refresh ();
		}
		
		protected override void OnSetComplete (int index, object oldValue, object newValue)
		{
			owner.MeasureButtons ();
			owner.Refresh ();
		}
	}
}
