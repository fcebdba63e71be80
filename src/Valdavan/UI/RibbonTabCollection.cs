using System;

namespace Valdavan.UI
{
  // <summary>
  // Represents a dynamically-sized collection of instances of 'Valdavan.UI.RibbonTab' type.
  // </summary>
  // <exclude/>
  [Serializable]
  internal class RibbonTabCollection : IRibbonTabList, IRibbonTabCollection, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, ICloneable
  {
    private const int _defaultCapacity = 16;
    /// <summary>
    /// Elements live in slots 0 to Count - 1. The slots from Count to the end are spare and kept
    /// null so they hold no references, and the array may be longer than Count.
    /// </summary>
    private RibbonTab[] _array;
    private int _count;
    /// <summary>
    /// Incremented by every change that adds, removes, moves or replaces elements, and enumerators
    /// compare against it. It is not serialized, so a deserialized collection starts again at zero.
    /// </summary>
    [NonSerialized]
    private int _version;

    // <summary>
    // The 'RibbonTabCollection' constructor.
    // </summary>
    // <param name='tag'> A 'Tag' parameter. </param>
    private RibbonTabCollection(Tag tag) {
    }

    // <summary>
    // The 'RibbonTabCollection' constructor.
    // </summary>
    public RibbonTabCollection() {
      _array = new RibbonTab[_defaultCapacity];
    }

    // <summary>
    // The 'RibbonTabCollection' constructor.
    // </summary>
    // <param name='capacity'> A 'int' parameter. </param>
    public RibbonTabCollection(int capacity) {
      // Zero is allowed and gives a zero-length array. The first Add then grows it to 16.
      if (capacity < 0) {
        throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
      }
      _array = new RibbonTab[capacity];
    }

    // <summary>
    // The 'RibbonTabCollection' constructor.
    // </summary>
    // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
    public RibbonTabCollection(RibbonTabCollection collection) {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }
      // Sized exactly to the source, so the AddRange below fills it without growing. A wrapper as
      // source works because AddRange copies from its InnerArray, which wrappers forward to the
      // collection they wrap.
      _array = new RibbonTab[collection.Count];
      AddRange(collection);
    }

    // <summary>
    // The 'RibbonTabCollection' constructor.
    // </summary>
    // <param name='array'> A 'RibbonTab[]' parameter. </param>
    public RibbonTabCollection(RibbonTab[] array) {
      if (array == null) {
        throw new ArgumentNullException("array");
      }
      // Sized to the source array so AddRange copies once without growing. The elements are
      // referenced, not cloned.
      _array = new RibbonTab[array.Length];
      AddRange(array);
    }

    // <value>
    // value of 'RibbonTab[]' property
    // </value>
    protected virtual RibbonTab[] InnerArray {
      // AddRange reads another collection's storage through this property. That is why the
      // wrappers override it to return the wrapped collection's array. Only the first Count
      // entries are meaningful.
      get { 
        return _array; 
      }
    }

    // <value>
    // value of 'int' property
    // </value>
    public virtual int Capacity {
      get { 
        return _array.Length; 
      }
      set {
        // Setting the current length changes nothing, even when it equals Count.
        if (value == _array.Length) {
          return;
        }
        // Shrinking below Count would drop elements, so it is refused.
        if (value < _count) {
          throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
        }
        // Only reachable when Count is zero. Asking for zero capacity yields the default 16 slots,
        // not an empty array, so TrimToSize on an empty collection leaves 16 slots.
        if (value == 0) {
          _array = new RibbonTab[_defaultCapacity];
          return;
        }
        var newArray = new RibbonTab[value];
        // Only the live elements are copied, and the rest of the new array stays null.
        System.Array.Copy(_array, newArray, _count);
        _array = newArray;
      }
    }

    // <value>
    // value of 'int' property
    // </value>
    public virtual int Count {
      get { 
        return _count; 
      }
    }

    // <value>
    // value of 'bool' property
    // </value>
    public virtual bool IsFixedSize {
      get { 
        return false; 
      }
    }

    // <value>
    // value of 'bool' property
    // </value>
    public virtual bool IsReadOnly {
      get { 
        return false; 
      }
    }

    // <value>
    // value of 'bool' property
    // </value>
    public virtual bool IsSynchronized {
      get { 
        return false; 
      }
    }

    // <value>
    // value of 'bool' property
    // </value>
    public virtual bool IsUnique {
      get { 
        return false; 
      }
    }

    // <value>
    // value of 'RibbonTab' property
    // </value>
    public virtual RibbonTab this[int index] {
      get {
        ValidateIndex(index);
        return _array[index];
      }
      set {
        ValidateIndex(index);
        // Replacing an element counts as a modification, so open enumerators fail on their next
        // step.
        _version++;
        _array[index] = value;
      }
    }

    // <value>
    // value of 'object' property
    // </value>
    object System.Collections.IList.this[int index] {
      get {
        return this[index];
      }
      set {
        // A value of another type throws InvalidCastException. Null passes the cast and is stored.
        this[index] = (RibbonTab)value;
      }
    }

    // <value>
    // value of 'object' property
    // </value>
    public virtual object SyncRoot {
      get { 
        // The collection itself is the lock object that SyncList locks on.
        return this; 
      }
    }

    // <summary>
    // Method 'Add'
    // </summary>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    // <returns>
    // Return value of type 'int'
    // </returns>
    public virtual int Add(RibbonTab value) {
      if (_count == _array.Length) {
        EnsureCapacity(_count + 1);
      }
      _version++;
      _array[_count] = value;
      // Returns the slot the value was stored in, then counts it. E.g. with 3 elements the value
      // goes to slot 3 and 3 is returned.
      return _count++;
    }

    // <summary>
    // Method 'Add'
    // </summary>
    // <param name='value'> A 'object' parameter. </param>
    // <returns>
    // Return value of type 'int'
    // </returns>
    int System.Collections.IList.Add(object value) {
      return Add((RibbonTab)value);
    }

    // <summary>
    // Method 'AddRange'
    // </summary>
    // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
    public virtual void AddRange(RibbonTabCollection collection) {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }
      // An empty source changes nothing, and the version is not bumped, so enumerators stay valid.
      if (collection.Count == 0) {
        return;
      }
      if (_count + collection.Count > _array.Length) {
        EnsureCapacity(_count + collection.Count);
      }
      _version++;
      System.Array.Copy(collection.InnerArray, 0, _array, _count, collection.Count);
      _count += collection.Count;
    }

    // <summary>
    // Method 'AddRange'
    // </summary>
    // <param name='array'> A 'RibbonTab[]' parameter. </param>
    public virtual void AddRange(RibbonTab[] array) {
      if (array == null) {
        throw new ArgumentNullException("array");
      }
      if (array.Length == 0) {
        return;
      }
      if (_count + array.Length > _array.Length) {
        EnsureCapacity(_count + array.Length);
      }
      _version++;
      System.Array.Copy(array, 0, _array, _count, array.Length);
      _count += array.Length;
    }

    // <summary>
    // Method 'BinarySearch'
    // </summary>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    // <returns>
    // Return value of type 'int'
    // </returns>
    public virtual int BinarySearch(RibbonTab value) {
      // Searches only the first Count slots, and the result is meaningful only if those are sorted
      // by the same ordering. A negative result is the bitwise complement of the insertion point.
      return System.Array.BinarySearch<RibbonTab>(_array, 0, _count, value);
    }

    // <summary>
    // Method 'Clear'
    // </summary>
    public virtual void Clear() {
      // Clearing an empty collection changes nothing and leaves enumerators valid.
      if (_count == 0) {
        return;
      }
      _version++;
      // Nulls the used slots so removed tabs are no longer referenced. Capacity is kept.
      System.Array.Clear(_array, 0, _count);
      _count = 0;
    }

    // <summary>
    // Method 'Clone'
    // </summary>
    // <returns>
    // Return value of type 'object'
    // </returns>
    public virtual object Clone() {
      // Capacity equals Count, so the clone has no spare slots. The tabs are shared, not copied,
      // and the clone starts with the same version number.
      var clone = new RibbonTabCollection(_count);
      System.Array.Copy(_array, 0, clone._array, 0, _count);
      clone._count = _count;
      clone._version = _version;
      return clone;
    }

    // <summary>
    // Method 'Contains'
    // </summary>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    // <returns>
    // Return value of type 'bool'
    // </returns>
    public bool Contains(RibbonTab value) {
      return (IndexOf(value) >= 0);
    }

    // <summary>
    // Method 'Contains'
    // </summary>
    // <param name='value'> A 'object' parameter. </param>
    // <returns>
    // Return value of type 'bool'
    // </returns>
    bool System.Collections.IList.Contains(object value) {
      return Contains((RibbonTab)value);
    }

    // <summary>
    // Method 'CopyTo'
    // </summary>
    // <param name='array'> A 'RibbonTab[]' parameter. </param>
    public virtual void CopyTo(RibbonTab[] array) {
      // CheckTargetArray requires arrayIndex to be less than the array length even when the
      // collection is empty, so copying into a zero-length array throws.
      CheckTargetArray(array, 0);
      System.Array.Copy(_array, array, _count);
    }

    // <summary>
    // Method 'CopyTo'
    // </summary>
    // <param name='array'> A 'RibbonTab[]' parameter. </param>
    // <param name='arrayIndex'> A 'int' parameter. </param>
    public virtual void CopyTo(RibbonTab[] array, int arrayIndex) {
      CheckTargetArray(array, arrayIndex);
      System.Array.Copy(_array, 0, array, arrayIndex, _count);
    }

    // <summary>
    // Method 'CopyTo'
    // </summary>
    // <param name='array'> A 'Array' parameter. </param>
    // <param name='arrayIndex'> A 'int' parameter. </param>
    void System.Collections.ICollection.CopyTo(System.Array array, int arrayIndex) {
      CheckTargetArray(array, arrayIndex);
      // An array of another element type fails this cast with InvalidCastException after the
      // checks pass.
      CopyTo((RibbonTab[])array, arrayIndex);
    }

    // <summary>
    // Method 'GetEnumerator'
    // </summary>
    // <returns>
    // Return value of type 'IRibbonTabEnumerator'
    // </returns>
    public virtual IRibbonTabEnumerator GetEnumerator() {
      return new Enumerator(this);
    }

    // <summary>
    // Method 'GetEnumerator'
    // </summary>
    // <returns>
    // Return value of type 'IEnumerator'
    // </returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return (System.Collections.IEnumerator)GetEnumerator();
    }

    // <summary>
    // Method 'IndexOf'
    // </summary>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    // <returns>
    // Return value of type 'int'
    // </returns>
    public virtual int IndexOf(RibbonTab value) {
      // Limiting the search to Count keeps the spare null slots from matching a null value.
      return System.Array.IndexOf(_array, value, 0, _count);
    }

    // <summary>
    // Method 'IndexOf'
    // </summary>
    // <param name='value'> A 'object' parameter. </param>
    // <returns>
    // Return value of type 'int'
    // </returns>
    int System.Collections.IList.IndexOf(object value) {
      return IndexOf((RibbonTab)value);
    }

    // <summary>
    // Method 'Insert'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    public virtual void Insert(int index, RibbonTab value) {
      if (index < 0) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      }
      // An index equal to Count is allowed and appends.
      if (index > _count) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot exceed Count.");
      }
      if (_count == _array.Length) {
        EnsureCapacity(_count + 1);
      }
      _version++;
      if (index < _count) {
        // Array.Copy handles the overlap, moving the elements from index onward one slot right.
        // E.g. Count 4, index 1: slots 1..3 move to 2..4.
        System.Array.Copy(_array, index, _array, index + 1, _count - index);
      }
      _array[index] = value;
      _count++;
    }

    // <summary>
    // Method 'Insert'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    // <param name='value'> A 'object' parameter. </param>
    void System.Collections.IList.Insert(int index, object value) {
      Insert(index, (RibbonTab)value);
    }

    // <summary>
    // Method 'ReadOnly'
    // </summary>
    // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
    // <returns>
    // Return value of type 'RibbonTabCollection'
    // </returns>
    public static RibbonTabCollection ReadOnly(RibbonTabCollection collection) {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }
      // The wrapper keeps a reference, not a copy, so later changes to the wrapped collection show
      // through it.
      return new ReadOnlyList(collection);
    }

    // <summary>
    // Method 'Remove'
    // </summary>
    // <param name='value'> A 'RibbonTab' parameter. </param>
    public virtual void Remove(RibbonTab value) {
      // Removes only the first match. When nothing matches, nothing changes.
      var index = IndexOf(value);
      if (index >= 0) {
        RemoveAt(index);
      }
    }

    // <summary>
    // Method 'Remove'
    // </summary>
    // <param name='value'> A 'object' parameter. </param>
    void System.Collections.IList.Remove(object value) {
      Remove((RibbonTab)value);
    }

    // <summary>
    // Method 'RemoveAt'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    public virtual void RemoveAt(int index) {
      ValidateIndex(index);
      _version++;
      // Count is decremented before the comparison, so index is compared with the new last
      // position. E.g. Count 5, index 1: _count becomes 4 and the 3 elements in slots 2..4 move to
      // 1..3.
      if (index < --_count) {
        System.Array.Copy(_array, index + 1, _array, index, _count - index);
      }
      // Clears the slot freed at the end so it holds no reference.
      _array[_count] = null;
    }

    // <summary>
    // Method 'RemoveRange'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    // <param name='count'> A 'int' parameter. </param>
    public virtual void RemoveRange(int index, int count) {
      if (index < 0) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      }
      if (count < 0) {
        throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
      }
      // The range must lie inside the used slots. An index plus count equal to Count is allowed.
      if (index + count > _count) {
        throw new System.ArgumentException("Arguments denote invalid range of elements.");
      }
      if (count == 0) {
        return;
      }
      _version++;
      // E.g. Count 10, index 2, count 3: _count becomes 7, the 5 elements from slot 5 move to slot
      // 2, and slots 7..9 are cleared.
      _count -= count;
      if (index < _count) {
        System.Array.Copy(_array, index + count, _array, index, _count - index);
      }
      System.Array.Clear(_array, _count, count);
    }

    // <summary>
    // Method 'Reverse'
    // </summary>
    public virtual void Reverse() {
      // Zero or one element is already in reverse order, and the version is not bumped.
      if (_count <= 1) {
        return;
      }
      _version++;
      System.Array.Reverse(_array, 0, _count);
    }

    // <summary>
    // Method 'Reverse'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    // <param name='count'> A 'int' parameter. </param>
    public virtual void Reverse(int index, int count) {
      if (index < 0) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      }
      if (count < 0) {
        throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
      }
      if (index + count > _count) {
        throw new System.ArgumentException("Arguments denote invalid range of elements.");
      }
      if (count <= 1 || _count <= 1) {
        return;
      }
      _version++;
      System.Array.Reverse(_array, index, count);
    }

    // <summary>
    // Method 'Sort'
    // </summary>
    public virtual void Sort() {
      if (_count <= 1) {
        return;
      }
      _version++;
      // Sorts only the used slots by the elements' IComparable ordering, so spare null slots are
      // left out.
      System.Array.Sort(_array, 0, _count);
    }

    // <summary>
    // Method 'Sort'
    // </summary>
    // <param name='comparer'> A 'IComparer' parameter. </param>
    public virtual void Sort(System.Collections.IComparer comparer) {
      if (_count <= 1) {
        return;
      }
      _version++;
      // A null comparer makes Array.Sort fall back to the elements' own IComparable ordering.
      System.Array.Sort(_array, 0, _count, comparer);
    }

    // <summary>
    // Method 'Sort'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    // <param name='count'> A 'int' parameter. </param>
    // <param name='comparer'> A 'IComparer' parameter. </param>
    public virtual void Sort(int index, int count, System.Collections.IComparer comparer) {
      if (index < 0) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      }
      if (count < 0) {
        throw new ArgumentOutOfRangeException("count", count, "Argument cannot be negative.");
      }
      if (index + count > _count) {
        throw new System.ArgumentException("Arguments denote invalid range of elements.");
      }
      if (count <= 1 || _count <= 1) {
        return;
      }
      _version++;
      System.Array.Sort(_array, index, count, comparer);
    }

    // <summary>
    // Method 'Synchronized'
    // </summary>
    // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
    // <returns>
    // Return value of type 'RibbonTabCollection'
    // </returns>
    public static RibbonTabCollection Synchronized(RibbonTabCollection collection) {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }
      return new SyncList(collection);
    }

    // <summary>
    // Method 'ToArray'
    // </summary>
    // <returns>
    // Return value of type 'RibbonTab[]'
    // </returns>
    public virtual RibbonTab[] ToArray() {
      var result = new RibbonTab[_count];
      System.Array.Copy(_array, result, _count);
      return result;
    }

    // <summary>
    // Method 'TrimToSize'
    // </summary>
    public virtual void TrimToSize() {
      // With zero elements this allocates the default 16 slots.
      Capacity = _count;
    }

    // <summary>
    // Method 'Unique'
    // </summary>
    // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
    // <returns>
    // Return value of type 'RibbonTabCollection'
    // </returns>
    public static RibbonTabCollection Unique(RibbonTabCollection collection) {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }
      // Walks back from the last element to index 1. IndexOf returns the first occurrence, so a
      // result below i means an equal element sits earlier. Index 0 has nothing before it. E.g.
      // [A, B, A]: at i = 2, IndexOf(A) is 0, so it throws. Two nulls also count as duplicates.
      for (var i = (collection.Count - 1); 0 < i; i--) {
        if (collection.IndexOf(collection[i]) < i) {
          throw new System.ArgumentException("Argument cannot contain duplicate elements.", "collection");
        }
      }
      // The scan covers the elements present now. Later additions made through the returned
      // wrapper are checked by UniqueList.
      return new UniqueList(collection);
    }

    // <summary>
    // Method 'CheckEnumIndex'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    private void CheckEnumIndex(int index) {
      // Before the first MoveNext the index is -1, and after the last it equals Count. Both throw.
      if (index < 0 || index >= _count) {
        throw new System.InvalidOperationException("Enumerator is not on a collection element.");
      }
    }

    // <summary>
    // Method 'CheckEnumVersion'
    // </summary>
    // <param name='version'> A 'int' parameter. </param>
    private void CheckEnumVersion(int version) {
      if (version != _version) {
        throw new System.InvalidOperationException("Enumerator invalidated by modification to collection.");
      }
    }

    // <summary>
    // Method 'CheckTargetArray'
    // </summary>
    // <param name='array'> A 'Array' parameter. </param>
    // <param name='arrayIndex'> A 'int' parameter. </param>
    private void CheckTargetArray(System.Array array, int arrayIndex) {
      if (array == null) {
        throw new ArgumentNullException("array");
      }
      if (1 < array.Rank) {
        throw new System.ArgumentException("Argument cannot be multidimensional.", "array");
      }
      if (arrayIndex < 0) {
        throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
      }
      if (arrayIndex >= array.Length) {
        throw new System.ArgumentException("Argument must be less than array length.", "arrayIndex");
      }
      // The space from arrayIndex to the end must hold all Count elements. E.g. an array of length
      // 10 at index 7 takes at most 3.
      if (_count > array.Length - arrayIndex) {
        throw new System.ArgumentException("Argument section must be large enough for collection.", "array");
      }
    }

    // <summary>
    // Method 'EnsureCapacity'
    // </summary>
    // <param name='minimum'> A 'int' parameter. </param>
    private void EnsureCapacity(int minimum) {
      // Doubles the capacity, or starts at 16 from a zero-length array, and takes the requested
      // minimum if that is larger. E.g. capacity 16 holding 10, AddRange of 40: doubling gives 32,
      // which is less than 50, so capacity becomes 50.
      var newCapacity = _array.Length == 0 ? _defaultCapacity : _array.Length * 2;
      if (newCapacity < minimum) {
        newCapacity = minimum;
      }
      // Goes through the Capacity setter, which copies the live elements into the new array.
      Capacity = newCapacity;
    }

    // <summary>
    // Method 'ValidateIndex'
    // </summary>
    // <param name='index'> A 'int' parameter. </param>
    private void ValidateIndex(int index) {
      if (index < 0) {
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      }
      if (index >= _count) {
        throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
      }
    }

    // <exclude/>
    // <summary>
    // The 'Enumerator' class.
    // </summary>
    // <exclude/>
    [Serializable]
    private sealed class Enumerator : IRibbonTabEnumerator, System.Collections.IEnumerator
    {
      /// <summary>
      /// Walks the collection by index and fails once the collection changes after the enumerator
      /// was created.
      /// </summary>
      private readonly RibbonTabCollection _collection;
      private readonly int _version;
      private int _index;

      // <summary>
      // The 'Enumerator' constructor.
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      internal Enumerator(RibbonTabCollection collection) {
        _collection = collection;
        _version = collection._version;
        // Starts before the first element, so MoveNext must be called before Current.
        _index = -1;
      }

      // <value>
      // value of 'RibbonTab' property
      // </value>
      public RibbonTab Current {
        get {
          // Position is checked before version, so reading Current out of range reports that even
          // if the collection also changed.
          _collection.CheckEnumIndex(_index);
          _collection.CheckEnumVersion(_version);
          return _collection[_index];
        }
      }

      // <value>
      // value of 'object' property
      // </value>
      object System.Collections.IEnumerator.Current {
        get {
          return Current;
        }
      }

      // <summary>
      // Method 'MoveNext'
      // </summary>
      // <returns>
      // Return value of type 'bool'
      // </returns>
      public bool MoveNext() {
        // The version is checked before moving, so a change made after the last MoveNext still
        // throws on the next call. Count is reread each time, so growth or shrinkage is seen only
        // through the version check.
        _collection.CheckEnumVersion(_version);
        return ++_index < _collection.Count;
      }

      // <summary>
      // Method 'Reset'
      // </summary>
      public void Reset() {
        _collection.CheckEnumVersion(_version);
        _index = -1;
      }
    }

    // <exclude/>
    // <summary>
    // The 'ReadOnlyList' class.
    // </summary>
    // <exclude/>
    [Serializable]
    private sealed class ReadOnlyList : RibbonTabCollection
    {
      /// <summary>
      /// Read-only view. Every member that would change the elements throws NotSupportedException,
      /// and reads pass through to the wrapped collection. The wrapped collection can still be
      /// changed directly, and those changes show here.
      /// </summary>
      private RibbonTabCollection _collection;

      // <summary>
      // The 'ReadOnlyList' constructor.
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      internal ReadOnlyList(RibbonTabCollection collection) : base(Tag.Default) {
        _collection = collection;
      }

      // <value>
      // value of 'RibbonTab[]' property
      // </value>
      protected override RibbonTab[] InnerArray {
        get { 
          // Lets AddRange on another collection copy from the wrapped storage, since this
          // wrapper's own array is null.
          return _collection.InnerArray; 
        }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Capacity {
        get { return _collection.Capacity; }
        set { throw new System.NotSupportedException("Read-only collections cannot be modified."); }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Count {
        get { 
          return _collection.Count; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsFixedSize {
        get { 
          return true; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsReadOnly {
        get { 
          return true; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsSynchronized {
        get { 
          return _collection.IsSynchronized; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsUnique {
        get { 
          return _collection.IsUnique; 
        }
      }

      // <value>
      // value of 'RibbonTab' property
      // </value>
      public override RibbonTab this[int index] {
        get { return _collection[index]; }
        set { throw new System.NotSupportedException("Read-only collections cannot be modified."); }
      }

      // <value>
      // value of 'object' property
      // </value>
      public override object SyncRoot {
        get { 
          return _collection.SyncRoot; 
        }
      }

      // <summary>
      // Method 'Add'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int Add(RibbonTab value) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      public override void AddRange(RibbonTabCollection collection) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void AddRange(RibbonTab[] array) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'BinarySearch'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int BinarySearch(RibbonTab value) {
        return _collection.BinarySearch(value);
      }

      // <summary>
      // Method 'Clear'
      // </summary>
      public override void Clear() {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Clone'
      // </summary>
      // <returns>
      // Return value of type 'object'
      // </returns>
      public override object Clone() {
        // Wraps a copy, so the clone no longer follows the original collection.
        return new ReadOnlyList((RibbonTabCollection)_collection.Clone());
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void CopyTo(RibbonTab[] array) {
        _collection.CopyTo(array);
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      // <param name='arrayIndex'> A 'int' parameter. </param>
      public override void CopyTo(RibbonTab[] array, int arrayIndex) {
        _collection.CopyTo(array, arrayIndex);
      }

      // <summary>
      // Method 'GetEnumerator'
      // </summary>
      // <returns>
      // Return value of type 'IRibbonTabEnumerator'
      // </returns>
      public override IRibbonTabEnumerator GetEnumerator() {
        // The enumerator checks the wrapped collection's version, so direct changes to that
        // collection invalidate enumerations started here.
        return _collection.GetEnumerator();
      }

      // <summary>
      // Method 'IndexOf'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int IndexOf(RibbonTab value) {
        return _collection.IndexOf(value);
      }

      // <summary>
      // Method 'Insert'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Insert(int index, RibbonTab value) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Remove'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Remove(RibbonTab value) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'RemoveAt'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      public override void RemoveAt(int index) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'RemoveRange'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void RemoveRange(int index, int count) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      public override void Reverse() {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void Reverse(int index, int count) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      public override void Sort() {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(System.Collections.IComparer comparer) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(int index, int count, System.Collections.IComparer comparer) {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }

      // <summary>
      // Method 'ToArray'
      // </summary>
      // <returns>
      // Return value of type 'RibbonTab[]'
      // </returns>
      public override RibbonTab[] ToArray() {
        return _collection.ToArray();
      }

      // <summary>
      // Method 'TrimToSize'
      // </summary>
      public override void TrimToSize() {
        throw new System.NotSupportedException("Read-only collections cannot be modified.");
      }
    }

    // <exclude/>
    // <summary>
    // The 'SyncList' class.
    // </summary>
    // <exclude/>
    [Serializable]
    private sealed class SyncList : RibbonTabCollection
    {
      /// <summary>
      /// Every call that touches the elements runs under a lock on the wrapped collection's
      /// SyncRoot. The flag properties are read without it.
      /// </summary>
      private RibbonTabCollection _collection;
      private object _root;

      // <summary>
      // The 'SyncList' constructor.
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      internal SyncList(RibbonTabCollection collection) : base(Tag.Default) {
        // The lock object comes from the wrapped collection. A plain collection returns itself, so
        // every synchronized wrapper of the same collection shares one lock.
        _root = collection.SyncRoot;
        _collection = collection;
      }

      // <value>
      // value of 'RibbonTab[]' property
      // </value>
      protected override RibbonTab[] InnerArray {
        get { 
          lock (_root) { return _collection.InnerArray; } 
        }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Capacity {
        get { 
          lock (_root) { return _collection.Capacity; } 
        }
        set { 
          lock (_root) _collection.Capacity = value; 
        }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Count {
        get { 
          lock (_root) { return _collection.Count; } 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsFixedSize {
        get { 
          return _collection.IsFixedSize; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsReadOnly {
        get { 
          return _collection.IsReadOnly; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsSynchronized {
        get { 
          return true; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsUnique {
        get { 
          return _collection.IsUnique; 
        }
      }

      // <value>
      // value of 'RibbonTab' property
      // </value>
      public override RibbonTab this[int index] {
        get { 
          lock (_root) { return _collection[index]; } 
        }
        set { 
          lock (_root) _collection[index] = value; 
        }
      }

      // <value>
      // value of 'object' property
      // </value>
      public override object SyncRoot {
        get { 
          return _root; 
        }
      }

      // <summary>
      // Method 'Add'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int Add(RibbonTab value) {
        lock (_root) { return _collection.Add(value); }
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      public override void AddRange(RibbonTabCollection collection) {
        lock (_root) _collection.AddRange(collection);
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void AddRange(RibbonTab[] array) {
        lock (_root) _collection.AddRange(array);
      }

      // <summary>
      // Method 'BinarySearch'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int BinarySearch(RibbonTab value) {
        lock (_root) { return _collection.BinarySearch(value); }
      }

      // <summary>
      // Method 'Clear'
      // </summary>
      public override void Clear() {
        lock (_root) _collection.Clear();
      }

      // <summary>
      // Method 'Clone'
      // </summary>
      // <returns>
      // Return value of type 'object'
      // </returns>
      public override object Clone() {
        // The clone wraps a copy and locks on that copy, not on this wrapper's lock object.
        lock (_root) { return new SyncList((RibbonTabCollection)_collection.Clone()); }
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void CopyTo(RibbonTab[] array) {
        lock (_root) _collection.CopyTo(array);
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      // <param name='arrayIndex'> A 'int' parameter. </param>
      public override void CopyTo(RibbonTab[] array, int arrayIndex) {
        lock (_root) _collection.CopyTo(array, arrayIndex);
      }

      // <summary>
      // Method 'GetEnumerator'
      // </summary>
      // <returns>
      // Return value of type 'IRibbonTabEnumerator'
      // </returns>
      public override IRibbonTabEnumerator GetEnumerator() {
        // The lock is held only while the enumerator is created.
        lock (_root) { return _collection.GetEnumerator(); }
      }

      // <summary>
      // Method 'IndexOf'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int IndexOf(RibbonTab value) {
        lock (_root) { return _collection.IndexOf(value); }
      }

      // <summary>
      // Method 'Insert'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Insert(int index, RibbonTab value) {
        lock (_root) _collection.Insert(index, value);
      }

      // <summary>
      // Method 'Remove'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Remove(RibbonTab value) {
        lock (_root) _collection.Remove(value);
      }

      // <summary>
      // Method 'RemoveAt'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      public override void RemoveAt(int index) {
        lock (_root) _collection.RemoveAt(index);
      }

      // <summary>
      // Method 'RemoveRange'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void RemoveRange(int index, int count) {
        lock (_root) _collection.RemoveRange(index, count);
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      public override void Reverse() {
        lock (_root) _collection.Reverse();
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void Reverse(int index, int count) {
        lock (_root) _collection.Reverse(index, count);
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      public override void Sort() {
        lock (_root) _collection.Sort();
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(System.Collections.IComparer comparer) {
        lock (_root) _collection.Sort(comparer);
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(int index, int count, System.Collections.IComparer comparer) {
        lock (_root) _collection.Sort(index, count, comparer);
      }

      // <summary>
      // Method 'ToArray'
      // </summary>
      // <returns>
      // Return value of type 'RibbonTab[]'
      // </returns>
      public override RibbonTab[] ToArray() {
        lock (_root) { return _collection.ToArray(); }
      }

      // <summary>
      // Method 'TrimToSize'
      // </summary>
      public override void TrimToSize() {
        lock (_root) _collection.TrimToSize();
      }
    }

    // <exclude/>
    // <summary>
    // The 'UniqueList' class.
    // </summary>
    // <exclude/>
    [Serializable]
    private sealed class UniqueList : RibbonTabCollection
    {
      /// <summary>
      /// Rejects any add, insert or replacement that would put an element already present into the
      /// collection, throwing NotSupportedException. Removals, sorts and reads pass straight
      /// through.
      /// </summary>
      private RibbonTabCollection _collection;

      // <summary>
      // The 'UniqueList' constructor.
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      internal UniqueList(RibbonTabCollection collection) : base(Tag.Default) {
        _collection = collection;
      }

      // <value>
      // value of 'RibbonTab[]' property
      // </value>
      protected override RibbonTab[] InnerArray {
        get { 
          return _collection.InnerArray; 
        }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Capacity {
        get { 
          return _collection.Capacity; 
        }
        set { 
          _collection.Capacity = value; 
        }
      }

      // <value>
      // value of 'int' property
      // </value>
      public override int Count {
        get { 
          return _collection.Count; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsFixedSize {
        get { 
          return _collection.IsFixedSize; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsReadOnly {
        get { 
          return _collection.IsReadOnly; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsSynchronized {
        get { 
          return _collection.IsSynchronized; 
        }
      }

      // <value>
      // value of 'bool' property
      // </value>
      public override bool IsUnique {
        get { 
          return true; 
        }
      }

      // <value>
      // value of 'RibbonTab' property
      // </value>
      public override RibbonTab this[int index] {
        get { return _collection[index]; }
        set { 
          // The check runs before the write, so a rejected value leaves the slot unchanged.
          CheckUnique(index, value); 
          _collection[index] = value; 
        }
      }

      // <value>
      // value of 'object' property
      // </value>
      public override object SyncRoot {
        get { 
          return _collection.SyncRoot; 
        }
      }

      // <summary>
      // Method 'Add'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int Add(RibbonTab value) {
        CheckUnique(value);
        return _collection.Add(value);
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='collection'> A 'RibbonTabCollection' parameter. </param>
      public override void AddRange(RibbonTabCollection collection) {
        // Every item is checked against the current contents, and Unique checks the items against
        // each other, before any is added. A rejected item therefore leaves the collection
        // unchanged.
        foreach (RibbonTab item in collection) {
          CheckUnique(item);
        }
        Unique(collection);
        _collection.AddRange(collection);
      }

      // <summary>
      // Method 'AddRange'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void AddRange(RibbonTab[] array) {
        foreach (var item in array) {
          CheckUnique(item);
        }
        Unique(new RibbonTabCollection(array));
        _collection.AddRange(array);
      }

      // <summary>
      // Method 'BinarySearch'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int BinarySearch(RibbonTab value) {
        return _collection.BinarySearch(value);
      }

      // <summary>
      // Method 'Clear'
      // </summary>
      public override void Clear() {
        _collection.Clear();
      }

      // <summary>
      // Method 'Clone'
      // </summary>
      // <returns>
      // Return value of type 'object'
      // </returns>
      public override object Clone() {
        return new UniqueList((RibbonTabCollection)_collection.Clone());
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      public override void CopyTo(RibbonTab[] array) {
        _collection.CopyTo(array);
      }

      // <summary>
      // Method 'CopyTo'
      // </summary>
      // <param name='array'> A 'RibbonTab[]' parameter. </param>
      // <param name='arrayIndex'> A 'int' parameter. </param>
      public override void CopyTo(RibbonTab[] array, int arrayIndex) {
        _collection.CopyTo(array, arrayIndex);
      }

      // <summary>
      // Method 'GetEnumerator'
      // </summary>
      // <returns>
      // Return value of type 'IRibbonTabEnumerator'
      // </returns>
      public override IRibbonTabEnumerator GetEnumerator() {
        return _collection.GetEnumerator();
      }

      // <summary>
      // Method 'IndexOf'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      // <returns>
      // Return value of type 'int'
      // </returns>
      public override int IndexOf(RibbonTab value) {
        return _collection.IndexOf(value);
      }

      // <summary>
      // Method 'Insert'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Insert(int index, RibbonTab value) {
        CheckUnique(value);
        _collection.Insert(index, value);
      }

      // <summary>
      // Method 'Remove'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      public override void Remove(RibbonTab value) {
        _collection.Remove(value);
      }

      // <summary>
      // Method 'RemoveAt'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      public override void RemoveAt(int index) {
        _collection.RemoveAt(index);
      }

      // <summary>
      // Method 'RemoveRange'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void RemoveRange(int index, int count) {
        _collection.RemoveRange(index, count);
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      public override void Reverse() {
        _collection.Reverse();
      }

      // <summary>
      // Method 'Reverse'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      public override void Reverse(int index, int count) {
        _collection.Reverse(index, count);
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      public override void Sort() {
        _collection.Sort();
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(System.Collections.IComparer comparer) {
        _collection.Sort(comparer);
      }

      // <summary>
      // Method 'Sort'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='count'> A 'int' parameter. </param>
      // <param name='comparer'> A 'IComparer' parameter. </param>
      public override void Sort(int index, int count, System.Collections.IComparer comparer) {
        _collection.Sort(index, count, comparer);
      }

      // <summary>
      // Method 'ToArray'
      // </summary>
      // <returns>
      // Return value of type 'RibbonTab[]'
      // </returns>
      public override RibbonTab[] ToArray() {
        return _collection.ToArray();
      }

      // <summary>
      // Method 'TrimToSize'
      // </summary>
      public override void TrimToSize() {
        _collection.TrimToSize();
      }

      // <summary>
      // Method 'CheckUnique'
      // </summary>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      private void CheckUnique(RibbonTab value) {
        // Uses this wrapper's IndexOf, which searches the wrapped collection. Null counts as a
        // value, so a second null is rejected.
        if (IndexOf(value) >= 0) {
          throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
        }
      }

      // <summary>
      // Method 'CheckUnique'
      // </summary>
      // <param name='index'> A 'int' parameter. </param>
      // <param name='value'> A 'RibbonTab' parameter. </param>
      private void CheckUnique(int index, RibbonTab value) {
        var existing = IndexOf(value);
        // Assigning a value to the slot that already holds it is allowed. Only a match at another
        // index is a duplicate.
        if (existing >= 0 && existing != index) {
          throw new System.NotSupportedException("Unique collections cannot contain duplicate elements.");
        }
      }
    }

    // <exclude/>
    // <summary>
    // The 'Tag' enum.
    // </summary>
    // <exclude/>
    private enum Tag
    {
      /// <summary>
      /// Only selects the private constructor, which leaves _array null and _count zero. The
      /// wrapper classes use it and send their members to the wrapped collection instead of these
      /// fields.
      /// </summary>
      Default = 0,
    }
  }
}
