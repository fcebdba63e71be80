/*
 * Wraps an ArrayList of category descriptors with typed add, remove, containment and index
 * members. The list is created on first access through Categories. Contains and Remove compare
 * with Equals, Remove ignores a missing item, and enumerating while the list changes throws, as
 * ArrayList does.
 */
using System;
using System.Collections;

namespace Valdavan.Shared.Collections
{
    internal class IxtaTiaCategoryDescriptorCollection : IEnumerable
    {
        #region Fields

        private ArrayList categories;

        #endregion

        #region Methods

        public IEnumerator GetEnumerator()
        {
            return Categories.GetEnumerator();
        }

        #endregion

        #region Properties

        public int Count {get {return Categories.Count;}}
        public IIxtaTiaCategoryDescriptor this[int index] {get {return (IIxtaTiaCategoryDescriptor)Categories[index];}}
        /// <summary>
        /// Subclasses get the untyped list here. An entry they add that is not a descriptor makes
        /// the indexer's cast throw.
        /// </summary>
        protected ArrayList Categories {get {if (categories == null) {categories = new ArrayList();}return categories;}}
        #endregion

        #region Methods

        public void Add(IIxtaTiaCategoryDescriptor categoryDescriptor)
        {
            Categories.Add(categoryDescriptor);
        }

        public void Clear()
        {
            Categories.Clear();
        }

        public bool Contains(IIxtaTiaCategoryDescriptor categoryDescriptor)
        {
            return Categories.Contains(categoryDescriptor);
        }

        public void Remove(IIxtaTiaCategoryDescriptor categoryDescriptor)
        {
            Categories.Remove(categoryDescriptor);
        }

        public void RemoveAt(int index)
        {
            Categories.RemoveAt(index);
        }

        #endregion
    }
}
