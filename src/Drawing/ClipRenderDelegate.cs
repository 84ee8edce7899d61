namespace RALDAREN.Drawing
{
	using System.Drawing;

	/// <summary>
	/// Represents a user defined method that the PropertyControl will call to draw a rectangle that will display data associated
	/// with this object.
	/// </summary>
	public delegate bool ClipRenderDelegate (Graphics gr, RectangleF clip_rect);
}
