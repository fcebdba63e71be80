/*
 * Holds control descriptors in an ArrayList that is built on first use and passes the list
 * operations through to it. The indexer casts each item back to IIxtaTiaControlDescriptor. Unlike
 * the assembly descriptor collection, it also offers Contains.
 */
using System.Collections;
using System.Windows.Forms;
namespace Valdavan.Shared.Collections
{
	class IxtaTiaControlDescriptorCollection : IEnumerable
	{
		public IEnumerator GetEnumerator()
		{
			return Descriptors.GetEnumerator();
		}
		public int Count
		{
			get { return Descriptors.Count; }
		}
		public IIxtaTiaControlDescriptor this[int index]
		{
			get
			{
				return (IIxtaTiaControlDescriptor)Descriptors[index];
			}
		}
		/// <summary>
		/// Lazy creation lets Count, Contains and enumeration work on a fresh instance, giving 0,
		/// false and no items.
		/// </summary>
		protected ArrayList Descriptors
		{
			get
			{
				if (descriptors == null)
				{
					descriptors = new ArrayList();
				}
				return descriptors;
			}
		}
		public void Add(IIxtaTiaControlDescriptor controlDescriptor)
		{
			Descriptors.Add(controlDescriptor);
		}
		public void Clear()
		{
			Descriptors.Clear();
		}
		/// <summary>
		/// Contains and Remove match items with Equals. Removing a descriptor that is not in the
		/// list does nothing.
		/// </summary>
		public bool Contains(IIxtaTiaControlDescriptor descriptor)
		{
			return Descriptors.Contains(descriptor);
		}
		public void Remove(IIxtaTiaControlDescriptor controlDescriptor)
		{
			Descriptors.Remove(controlDescriptor);
		}
		public void RemoveAt(int index)
		{
			Descriptors.RemoveAt(index);
		}
		public void Sort()
		{
			Descriptors.Sort();
		}
		public void Sort(IComparer comparer)
		{
			Descriptors.Sort(comparer);
		}
		private ArrayList descriptors;
	}
}
