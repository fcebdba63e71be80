 

namespace Valdavan.UI
{
    /// <summary>
    /// Typed counterpart of IList for RibbonTab. Positions are zero-based, as in IList.
    /// </summary>
    interface IRibbonTabList : IRibbonTabCollection
    {
        /// <summary>
        /// Gets a value indicating whether the IRibbonTabList has a fixed size.
        /// </summary>
        bool IsFixedSize { get; }

        /// <summary>
        /// Gets a value indicating whether the IRibbonTabList is read-only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets or sets the IRibbonTab at the specified index.
        /// </summary>
        RibbonTab this[int index] { get; set; }

        /// <summary>
        /// Add returns the index at which the tab was placed.
        /// </summary>
        int Add(RibbonTab value);
        void Clear();
        bool Contains(RibbonTab value);
        int IndexOf(RibbonTab value);
        void Insert(int index, RibbonTab value);
        void Remove(RibbonTab value);
        void RemoveAt(int index);
    }
}
