namespace RALDAREN.Drawing
{
	/// <summary>
	/// Style of line to draw.
	/// </summary>
	public enum LineStyle
	{
		/// <summary>
		/// No line will be drawn.
		/// </summary>
		None,
		/// <summary>
		/// A fixed simple line will be drawn.
		/// </summary>
		FixedSingle,
		/// <summary>
		/// Thin 3D effect line.
		/// </summary>
		Fixed3DThin
	}
}
