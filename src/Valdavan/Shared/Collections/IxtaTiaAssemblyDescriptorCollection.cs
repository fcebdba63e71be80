/*
 * Keeps assembly descriptors in an ArrayList that is created on first use and passes the list
 * operations through to it. The indexer casts each item back to IIxtaTiaAssemblyDescriptor, while
 * enumeration yields the stored items as they are.
 */
using System.Collections;

namespace Valdavan.Shared.Collections
{
	class IxtaTiaAssemblyDescriptorCollection : IEnumerable
	{
		public IEnumerator GetEnumerator()
		{
			return Descriptors.GetEnumerator();
		}
		public int Count
		{
			get { return Descriptors.Count; }
		}
		public IIxtaTiaAssemblyDescriptor this[int index]
		{
			get
			{
				return (IIxtaTiaAssemblyDescriptor)Descriptors[index];
			}
		}
		/// <summary>
		/// Because the list is created on first access, Count is 0 and enumeration is empty before
		/// any Add.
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
		public void Add(IIxtaTiaAssemblyDescriptor assemblyDescriptor)
		{
			Descriptors.Add(assemblyDescriptor);
		}
		public void Clear()
		{
			Descriptors.Clear();
		}
		public void Remove(IIxtaTiaAssemblyDescriptor assemblyDescriptor)
		{
			Descriptors.Remove(assemblyDescriptor);
		}
		public void RemoveAt(int index)
		{
			Descriptors.RemoveAt(index);
		}
		public void Sort()
		{
			// The parameterless Sort compares the items themselves, so every descriptor must
			// implement IComparable or ArrayList throws.
			Descriptors.Sort();
		}
		public void Sort(IComparer comparer)
		{
			Descriptors.Sort(comparer);
		}
		private ArrayList descriptors;
	}
}
