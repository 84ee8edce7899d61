/*
 * Builds a rounded-rectangle path and strokes or fills it, and packs a Color into a Win32 RGB
 * integer. The draw and fill helpers build a fresh path from GetRoundedRectangle and dispose of it
 * after one use.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RALDAREN.Drawing
{
	public sealed class  Shapes
	{
		/// <summary>
		/// Traces the outline clockwise, alternating straight edges and quarter arcs whose angles
		/// run clockwise from the positive x-axis, so 270 starts at the top. For rect 0,0,100,50
		/// and radius 10, the top edge runs from x 10 to 90 and its arc sits in the box 80,0,20,20.
		/// </summary>
		public static GraphicsPath GetRoundedRectangle(RectangleF rect, float corner_radius) 
		{
            float diameter = corner_radius * 2;
		    GraphicsPath path = new GraphicsPath();
			
            // top line 
    		path.AddLine(rect.Left + corner_radius, rect.Top, rect.Right - corner_radius, rect.Top);

    		// upper right corner 
    		path.AddArc(new RectangleF(rect.Right - diameter, rect.Top, diameter, diameter), 270, 90);

			// right line
    		path.AddLine(rect.Right, rect.Top + corner_radius, rect.Right, rect.Bottom - corner_radius);
    	
    		// lower right corner
    		path.AddArc(new RectangleF(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter), 0, 90);

			// bottom line
    		path.AddLine(rect.Right - corner_radius, rect.Bottom, rect.Left + corner_radius, rect.Bottom);
    	
    		// lower left corner
    		path.AddArc(new RectangleF(rect.Left, rect.Bottom - diameter, diameter, diameter), 90, 90);

			// left line
    		path.AddLine(rect.Left, rect.Bottom - corner_radius, rect.Left, rect.Top + corner_radius);
    	
    		// upper left corner
    		path.AddArc(new RectangleF(rect.Left, rect.Top, diameter, diameter), 180, 90);

            // Closes the figure so the last arc joins the start of the top edge.
            path.CloseFigure();

            return path;
		}

		public static void DrawRoundedRectangle(Graphics gr, Pen pen, RectangleF rect, int corner_radius) 
		{ 
			GraphicsPath path = GetRoundedRectangle(rect, corner_radius);

			gr.DrawPath(pen, path);

			path.Dispose();
		}
		
		public static void FillRoundedRectangle(Graphics gr, Brush brush, RectangleF rect, int corner_radius) 
		{ 
			GraphicsPath path = GetRoundedRectangle(rect, corner_radius);

			gr.FillPath(brush, path);

			path.Dispose();
		}
	}



	/// <summary>
	/// Summary description for Colors.
	/// </summary>
	public sealed class Colors
	{
		public static int GetRGB(Color c)
		{
            // Win32 order 0x00BBGGRR: blue 1, green 2 and red 3 give 0x010203.
            return c.B << 16 | c.G << 8 | c.R;
		}
	}
}
