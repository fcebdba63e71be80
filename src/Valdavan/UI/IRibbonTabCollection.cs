 


namespace Valdavan.UI
{
    /// <summary>
    /// Typed counterpart of ICollection for RibbonTab, so callers avoid casts.
    /// </summary>
    interface IRibbonTabCollection
    {
        /// <summary>
        /// Gets the number of elements contained in the IRibbonTabCollection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets a value indicating whether access to the IRibbonTabCollection is synchronized (thread-safe). 
        /// </summary>
        bool IsSynchronized { get; }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the IRibbonTabCollection.
        /// </summary>
        object SyncRoot { get; }

        /// <summary>
        /// Copies every tab into array starting at arrayIndex. The array must have room for Count
        /// items from there.
        /// </summary>
        void CopyTo(RibbonTab[] array, int arrayIndex);

        /// <summary>
        /// Returns an IRibbonTabEnumerator that can iterate through a IRibbonTabCollection.
        /// </summary>
        /// <returns>An IRibbonTabEnumerator for the entire IRibbonTabCollection.</returns>
        IRibbonTabEnumerator GetEnumerator();
    }
}
