namespace RALDAREN.Drawing
{
	/// <summary>
	/// Represents the method that will handle a RectangleF event.
	/// </summary>
	public delegate void RectangleF_EventHandler (object sender, RectangleF_EventArgs e);
}
