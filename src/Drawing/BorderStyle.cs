namespace RALDAREN.Drawing
{
	/// <summary>
	/// Border drawing style when constructing control appearances.
	/// </summary>
	public enum BorderStyle
	{
		/// <summary>
		/// No border.
		/// </summary>
		None,
		/// <summary>
		/// Simple black line border.
		/// </summary>
		FixedSingle,
		/// <summary>
		/// Thin 3D border.
		/// </summary>
		Fixed3DThinInset,
		/// <summary>
		/// Thin 3D border (pressed out).
		/// </summary>
		Fixed3DThinRaised,
		/// <summary>
		/// Wide 3D border.
		/// </summary>
		Fixed3DWideInset,
		/// <summary>
		/// Wide 3D border (pressed out).
		/// </summary>
		Fixed3DWideRaised
	}
}
