namespace RALDAREN.Drawing
{
	/// <summary>
	/// Represents the method that will handle a cancelable RectangleF event.
	/// </summary>
	public delegate void RectangleF_CancelEventHandler (object sender, RectangleF_CancelEventArgs e);
}
