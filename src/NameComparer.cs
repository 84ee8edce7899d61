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
			IDescriptive _x = (IDescriptive)x;
			IDescriptive _y = (IDescriptive)y;

			return string.Compare(_x.Name, _y.Name);			
		}
	}
}
