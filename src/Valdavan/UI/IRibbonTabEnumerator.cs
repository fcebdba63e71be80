 

/*
 * Declares a typed iterator that walks RibbonTab items one at a time.
 */
namespace Valdavan.UI
{
    interface IRibbonTabEnumerator
    {
        RibbonTab Current { get; }
        bool MoveNext();
        void Reset();
    }
}
