 using System;
using System.Collections;

namespace RALDAREN.Strings
{
    /// <summary>
    /// Summary description for DescriptionList.
    /// </summary>
    public sealed class DescriptionList : CollectionBase
    {
        #region Properties

		/// <summary>
		/// These members forward to the inner IList of CollectionBase, so they report that list's
		/// state and not this wrapper's.
		/// </summary>
		public bool IsSynchronized
		{
			get {return List.IsSynchronized; }
		}

		public object SyncRoot
		{
			get {return List.SyncRoot; }
		}
		
		public bool IsFixedSize
		{
			get {return List.IsFixedSize; }
		}
		
		public bool IsReadOnly
		{
			get {return List.IsReadOnly; }
		}
		
        /// <summary>
        /// Gets or sets the IDescription at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        public IDescription this[int index]
        {
            // The cast throws InvalidCastException if a stored item is not an IDescription.
            get { return (IDescription)(List[index]); }
            set { List[index] = value; }
        }
        #endregion Properties

        #region IList Methods
		
        /// <summary>
        /// Adds a IDescription to a DescriptionList.
        /// </summary>
        /// <param name="value">The IDescription to add.</param>
        public int Add(IDescription value)
        {
            // Returns the index at which the item was placed. Going through List runs the
            // CollectionBase On* hooks.
            return List.Add(value);
        }

        /// <summary>
        /// Determines whether a IDescription is in a DescriptionList.
        /// </summary>
        /// <param name="value">The IDescription to search for.</param>
        public bool Contains(IDescription value)
        {
            return List.Contains(value);
        }

		/// <summary>
		/// Copies the entire IDescription to a one-dimensional Array, starting at the specified index of the target array.
		/// </summary>
	    public void CopyTo(IDescription[] desc_array, int index)
	    {
	        // Throws if desc_array is too small to hold Count items from index onward.
	        List.CopyTo(desc_array, index);
	    }
		
        /// <summary>
        /// Searches for the specified IDescription and returns the zero-based index.
        /// </summary>
        /// <param name="value">The IDescription to locate. The target can be null.</param>
        public int IndexOf(IDescription value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts a IDescription into a DescriptionList at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The IDescription to insert. The value can be null.</param>
        public void Insert(int index, IDescription value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the first occurrence of a specific IDescription from a DescriptionList.
        /// </summary>
        /// <param name="value">The IDescription to remove from the DescriptionList.</param>
        public void Remove(IDescription value)
        {
            List.Remove(value);
        }
        #endregion IList Methods
	}
}
