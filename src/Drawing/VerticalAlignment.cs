namespace RALDAREN.Drawing
{
	/// <summary>
	/// Control Vertical alignment
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>
		/// Align to the top of a client area.
		/// </summary>
		Top,

		/// <summary>
		/// Align to the middle of a client area.
		/// </summary>
		Middle,

		/// <summary>
		/// Align to the bottom of a client area.
		/// </summary>
		Bottom
	}
}
