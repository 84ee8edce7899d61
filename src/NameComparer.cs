using System.Collections;

namespace RALDAREN
{
	/// <summary>
	/// Summary description for NameComparer.
	/// </summary>
	public class NameComparer : IComparer
    {
		/// <summary>
		/// Throws InvalidCastException for objects that are not IDescriptive. Names are compared
		/// with the current culture.
		/// </summary>
		public int Compare(object x, object y)
		{
			return string.Compare(((IDescriptive)x).Name, ((IDescriptive)y).Name);
		}
	}
}
