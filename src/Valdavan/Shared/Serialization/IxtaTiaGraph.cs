/*
 * Two-way map between objects and integer codes, kept in two Hashtables. Looking up an unknown
 * object returns -1.
 */
using System.Collections;

namespace Valdavan.Shared.Serialization
{
	class IxtaTiaGraph
	{
		public int this[object obj]
		{
			get
			{
				object index = hashObj[obj];
				return (index != null) ? (int)index : -1;
			}
			set
			{
				hashObj[obj] = value;
			}
		}
		public object this[int index]
		{
			get
			{
				return hashCode[index];
			}
			set
			{
				hashCode[index] = value;
			}
		}
		/// <summary>
		/// A known object is skipped. A new one gets the current count as its code, so objects
		/// added in order get 0, 1, 2. Hashtable.Add throws if that code was already taken by
		/// Add(obj, index).
		/// </summary>
		public void Add(object obj)
		{
			if(hashObj[obj] == null)
			{
				hashCode.Add(hashCode.Count, obj);
				hashObj.Add(obj, hashObj.Count);
			}
		}
		public void Add(object obj, int index)
		{
			if(hashObj[obj] == null)
			{
				hashCode.Add(index, obj);
				hashObj.Add(obj, index);
			}
		}
		private Hashtable hashCode = new Hashtable();
		private Hashtable hashObj = new Hashtable();
	}
}
