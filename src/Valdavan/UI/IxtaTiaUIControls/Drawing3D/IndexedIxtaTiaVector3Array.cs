/*
 * Pairs an array of 3D positions with an array of indexes, keeping both arrays by reference, so
 * later changes the caller makes to either array show up here.
 */
using System;

namespace Valdavan.UI.IxtaTiaUIControls.Drawing3D
{
    internal class IndexedIxtaTiaVector3Array
    {
        private IxtaTiaVector3[] _pos;
        private int[] _ind;

        public IndexedIxtaTiaVector3Array(IxtaTiaVector3[] positions, int[] indexes)
        {
            // An empty position array passes this check, although the Positions setter would
            // ignore one.
            if (indexes == null || indexes.Length < 1 || positions == null)
                throw new ArgumentException();
            _pos = positions;
            _ind = indexes;
        }

        public int[] Indexes
        {
            get { return _ind; }
            set
            {
                // A null or empty value is dropped without notice.
                if (value == null || value.Length < 1)
                    return;
                _ind = value;
            }
        }

        public IxtaTiaVector3[] Positions
        {
            get { return _pos; }
            set
            {
                if (value == null || value.Length < 1)
                    return;
                _pos = value;
            }
        }
    }
}
