/*
 * Typed CollectionBase list that ties each child node to an owner. Both AddRange overloads go
 * through Add, which rejects null. Insert and the indexer setter store items without changing
 * Parent.
 */
using System.Collections;
using Valdavan.Shared.Service;

namespace Valdavan.Shared.Serialization
{
	/// <summary>
	/// Child list of one IxtaTiaPropertyInfo. Items added through Add or AddRange get that owner as
	/// their Parent.
	/// </summary>
	class IxtaTiaPropertyInfoCollection : CollectionBase
	{
		public IxtaTiaPropertyInfo this[int index]
		{
			get
			{
				return (IxtaTiaPropertyInfo)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		public IxtaTiaPropertyInfo[] Items
		{
			get
			{
				// Returns a new array, so changes to it do not alter the collection.
				return (IxtaTiaPropertyInfo[])InnerList.ToArray(typeof(IxtaTiaPropertyInfo));
			}
		}
		public void Add(IxtaTiaPropertyInfo propertyInfo)
		{
			IxtaTiaArgument.VerifyNotNull("propertyInfo", propertyInfo);
			// A node taken from another collection gets its Parent overwritten but stays in the
			// old list. With the parameterless constructor, Parent becomes null.
			propertyInfo.Parent = parent;
			List.Add(propertyInfo);
		}
		public void AddRange(IxtaTiaPropertyInfoCollection propertyInfoCollection)
		{
			IxtaTiaArgument.VerifyNotNull("propertyInfoCollection", propertyInfoCollection);
			// Adding a collection to itself changes the list while it is being enumerated, which
			// throws.
			foreach(IxtaTiaPropertyInfo propertyInfo in propertyInfoCollection)
			{
				Add(propertyInfo);
			}
		}
		public void AddRange(IxtaTiaPropertyInfo[] propertyInfoCollection)
		{
			IxtaTiaArgument.VerifyNotNull("propertyInfoCollection", propertyInfoCollection);
			foreach(IxtaTiaPropertyInfo propertyInfo in propertyInfoCollection)
			{
				Add(propertyInfo);
			}
		}
		public bool Contains(IxtaTiaPropertyInfo propertyInfo)
		{
			return List.Contains(propertyInfo);
		}
		public int IndexOf(IxtaTiaPropertyInfo propertyInfo)
		{
			return List.IndexOf(propertyInfo);
		}
		public void Insert(int index, IxtaTiaPropertyInfo propertyInfo)
		{
			List.Insert(index, propertyInfo);
		}
		public void Remove(IxtaTiaPropertyInfo propertyInfo)
		{
			List.Remove(propertyInfo);
		}
		public IxtaTiaPropertyInfoCollection() : this(null)
		{
		}
		public IxtaTiaPropertyInfoCollection(IxtaTiaPropertyInfo parent)
		{
			this.parent = parent;
		}
		private IxtaTiaPropertyInfo parent;
	}
}
