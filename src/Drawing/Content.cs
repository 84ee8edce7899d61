/*
 * Static helpers that turn System.Drawing values into other forms: a ContentAlignment is split
 * into its horizontal column and its vertical row, and a Matrix is copied into an XFORM structure.
 * The methods keep no state and can be called in any order.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using RALDAREN.WinAPI.APIStructures;

namespace RALDAREN.Drawing
{
	/// <summary>
	//  	Summary description for Content.
	/// </summary>
	public sealed class Content
	{
        #region Alignment

		/// <summary>
		/// Maps the nine ContentAlignment values by column, so MiddleRight gives Right; any other
		/// value falls back to Left.
		/// </summary>
		public static HorizontalAlignment GetHorizontalAlignment(ContentAlignment Align)
		{
			switch(Align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:

                    return HorizontalAlignment.Left;
				
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:

                    return HorizontalAlignment.Center;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:

                    return HorizontalAlignment.Right;
				
				default:
					return HorizontalAlignment.Left;
			}
		}

		/// <summary>
		/// Maps by row, so BottomCenter gives Bottom; any other value falls back to Top.
		/// </summary>
		public static VerticalAlignment GetVerticalAlignment(ContentAlignment Align)
		{
			switch(Align)
			{
				case ContentAlignment.TopLeft:
    			case ContentAlignment.TopCenter:
    			case ContentAlignment.TopRight:

    				return VerticalAlignment.Top;

    			case ContentAlignment.MiddleLeft:
    			case ContentAlignment.MiddleCenter:
    			case ContentAlignment.MiddleRight:

    				return VerticalAlignment.Middle;	

    			case ContentAlignment.BottomLeft:
    			case ContentAlignment.BottomCenter:
    			case ContentAlignment.BottomRight:

    				return VerticalAlignment.Bottom;

				default:

    				return VerticalAlignment.Top;
			}
		}
		
        #endregion Alignment

		/// <summary>
		/// Copies the six affine elements in the order Matrix.Elements returns them: M11, M12, M21,
		/// M22, then the X and Y offsets.
		/// </summary>
		public static XFORM GetXFORM(Matrix transform)
		{
			float[] elements = transform.Elements;

			return new XFORM {
				eM11 = elements[0], eM12 = elements[1],
				eM21 = elements[2], eM22 = elements[3],
				eDx  = elements[4], eDy  = elements[5] };
		}
	}
}
