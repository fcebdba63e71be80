/*
 * Typed list of IxtaTiaReference built on CollectionBase: the Add overloads wrap their arguments
 * in new references, and the AddRange overloads reject a null argument and append to InnerList.
 */
using System;
using System.Collections;

using Valdavan.Shared.Service;

namespace Valdavan.Shared.Serialization
{
	/// <summary>
	/// List restricted to IxtaTiaReference items through its typed members.
	/// </summary>
	internal class IxtaTiaReferenceCollection : CollectionBase
	{
		public IxtaTiaReference this[int index]
		{
			get { return (IxtaTiaReference) List[index]; }
			set { List[index] = value; }
		}

		public IxtaTiaReference[] Items
		{
			get { return (IxtaTiaReference[]) InnerList.ToArray( typeof( IxtaTiaReference ) ); }
		}

		public void Add(IxtaTiaReference reference)
		{
			List.Add (reference);
		}

		public void Add(IxtaTiaPropertyInfo propertyInfo)
		{
			List.Add (new IxtaTiaReference (propertyInfo));
		}

		public void Add(IxtaTiaPropertyInfo propertyInfo, System.Reflection.PropertyInfo standardPropertyInfo, Object obj)
		{
			List.Add (new IxtaTiaReference (propertyInfo, standardPropertyInfo, obj));
		}

		public void AddRange(IxtaTiaReferenceCollection references)
		{
			IxtaTiaArgument.VerifyNotNull ("references", references);
			// Items is a snapshot array, so adding a collection to itself simply doubles it, e.g.
			// 3 items become 6.
			InnerList.AddRange (references.Items);
		}

		public void AddRange(IxtaTiaReference [] references)
		{
			IxtaTiaArgument.VerifyNotNull ("references", references);
			// InnerList skips CollectionBase's validation, so null entries in the array are added,
			// unlike Add(null) through List, which throws.
			InnerList.AddRange (references);
		}

		public bool Contains(IxtaTiaReference reference)
		{
			// IxtaTiaReference does not override Equals, so this matches the same instance only.
			return List.Contains (reference);
		}

		public int IndexOf(IxtaTiaReference reference)
		{
			return List.IndexOf (reference);
		}

		public void Insert(int index, IxtaTiaReference reference)
		{
			List.Insert (index, reference);
		}

		public void Remove(IxtaTiaReference reference)
		{
			// CollectionBase throws ArgumentException when the reference is not in the list.
			List.Remove (reference);
		}
	}
}
