namespace RALDAREN
{
	using System;
	
	public enum RevisionLevel
	{
		/// <summary>
		/// Ordered by maturity of the item.
		/// </summary>
		Alpha,		// Not certified for release
		Beta,		// For limited testing by designers
		Release,	// Certified for release
		Deprecated	// Old / Obsolete
	}
}
