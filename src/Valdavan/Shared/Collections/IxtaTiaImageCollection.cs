/*
 * Keeps System.Drawing images in an ArrayList that is created on first access, with typed add,
 * remove and index access. Only references are held: Clear and Remove drop them without disposing
 * any image, so the caller keeps ownership.
 */
using System.Collections;
using System.Drawing;

namespace Valdavan.Shared.Collections
{
    internal class IxtaTiaImageCollection : IEnumerable
    {
        #region Fields

        private ArrayList images;

        #endregion

        #region Methods

        public IEnumerator GetEnumerator()
        {
            return Images.GetEnumerator();
        }

        #endregion

        #region Properties

        public int Count {get {return Images.Count;}}
        public Image this[int index] {get {return (Image)Images[index];}}
        protected ArrayList Images {get {if (images == null) {images = new ArrayList();}return images;}}
        #endregion

        #region Methods

        public void Add(Image image)
        {
            Images.Add(image);
        }

        public void Clear()
        {
            Images.Clear();
        }

        public void Remove(Image image)
        {
            Images.Remove(image);
        }

        #endregion
    }
}
