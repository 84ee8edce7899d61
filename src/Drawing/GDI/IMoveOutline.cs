/*
 * Declares a reversible outline that carries a resize mode, an offset and a line width.
 */
namespace RALDAREN.Drawing.GDI
{
	using System.Drawing;

	public interface IMoveOutline : IReversibleObject
	{
		ResizeMode Mode {get; set;}
		PointF Offset {get; set;}
		int LineWidth {get; set;}

		void ApplyOffset ();
	}
}
