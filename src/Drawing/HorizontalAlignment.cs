namespace RALDAREN.Drawing
{
	/// <summary>
	/// Control Horizontal alignment
	/// </summary>
	public enum HorizontalAlignment
	{
		/// <summary>
		/// Align to the left of a client area.
		/// </summary>
		Left,

		/// <summary>
		/// Align to the center of a client area.
		/// </summary>
		Center,

		/// <summary>
		/// Align to the right of a client area.
		/// </summary>
		Right
	}
}
