/*
 * Enumerates the first count entries of an object array in place, without copying them. The index
 * starts at -1 and MoveNext advances it up to count - 1, so count must not exceed the array
 * length.
 */
using System.Collections;

namespace Valdavan.Shared.Collections
{
    internal class IxtaTiaArraySubsetEnumerator : IEnumerator
    {
        #region Fields

        private object[] array;
        private int current;
        private int total;

        #endregion

        #region Methods

        public void Reset()
        {
            current = -1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null before the first MoveNext and after Reset. Once MoveNext has returned
        /// false, the index stays on the last entry.
        /// </summary>
        public object Current {get {if (current == -1) {return null;}return array[current];}}
        #endregion

        #region Methods

        public bool MoveNext()
        {
            if (current < total - 1)
            {
                current++;
                return true;
            }
            return false;
        }

        #endregion

        #region Constructors

        public IxtaTiaArraySubsetEnumerator(object[] array, int count)
        {
            this.array = array;
            this.total = count;
            this.current = -1;
        }

        #endregion
    }
}
