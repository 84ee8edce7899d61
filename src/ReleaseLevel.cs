namespace RALDAREN
{
	/// <summary>
	/// Program release levels
	/// </summary>
	public enum ReleaseLevel
	{
		/// <summary>
		/// Release levels, one per build variant.
		/// </summary>
		All,			// Available in full version only
		Internal,		// Available in 'internal' version only
		Limited			// Limited capability or trial version only.
	}
}
