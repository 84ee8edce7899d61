/*
 * Draws the outline of a rectangle being moved or resized by inverting pixels on a device context,
 * so drawing it again at the same place erases it. On each draw, Render derives the rectangle from
 * the stored bounds and the base class's Offset. ApplyOffset writes that result back into the
 * stored bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using RALDAREN.WinAPI;

namespace RALDAREN.Drawing.GDI
{
	/// <summary>
	/// Summary description for MoveBounds.
	/// </summary>
	public class MoveBounds : MoveOutlineBase
	{
		private RectangleF	_bounds;
		private SizeF		_max_size;
		private SizeF		_min_size;

		public MoveBounds(IntPtr hDC, RectangleF bounds, SizeF min_size, SizeF max_size, ResizeMode mode) : base(hDC, mode)
		{
			_bounds   = bounds;
			_min_size = min_size;
			_max_size = max_size;
		}

		public MoveBounds(MoveBounds obj) : base(obj)
		{
			_bounds   = obj._bounds;
			_min_size = obj._min_size;
			_max_size = obj._max_size;
		}


		public RectangleF Bounds
		{
			get { return _bounds; }
		}

		public SizeF MaxSize
		{
			get { return _max_size; }
		}

		public SizeF MinSize
		{
			get { return _min_size; }
		}


		/// <summary>
		/// Commits the rectangle for the current Offset, so later draws measure from the new
		/// bounds.
		/// </summary>
		protected override void ApplyOffset(PointF offset)
		{
			_bounds = GetAdjustedBounds(_bounds, _min_size, _max_size, Mode, Offset);
		}

		/// <summary>
		/// Mode All only moves the rectangle. Other modes resize each edge, clamping to the minimum
		/// and then to the maximum, so the maximum wins if the two conflict. W and N keep the
		/// opposite edge still by moving left or top.
		/// </summary>
		protected RectangleF GetAdjustedBounds(RectangleF bounds, SizeF min_size, SizeF max_size, ResizeMode mode, PointF offset)
		{
			RectangleF r;
			float left = bounds.X;
			float top = bounds.Y;
			float width = bounds.Width;
			float height = bounds.Height;

			if (mode == ResizeMode.All)
			{
				r = bounds;
				
				r.Offset(offset);
			}
			else
			{
				if ((mode & ResizeMode.W) == ResizeMode.W)
				{
					// Example: X 10, width 100 and offset X 20 give width 80 and left 30, so the
					// right edge stays at 110. With offset X 90 and minimum 30, width is 30 and
					// left is 80.
					width = System.Math.Min(System.Math.Max(bounds.Width - offset.X, min_size.Width), max_size.Width);
					left  = bounds.X + bounds.Width - width;
				}
				else if ((mode & ResizeMode.E) == ResizeMode.E)
				{
					width = System.Math.Min(System.Math.Max(bounds.Width + offset.X, min_size.Width), max_size.Width);
				}

				// N takes precedence over S, just as W does over E. An axis with neither flag keeps
				// the bounds' position and size.
				if ((mode & ResizeMode.N) == ResizeMode.N)
				{
					height = System.Math.Min(System.Math.Max(bounds.Height - offset.Y, min_size.Height), max_size.Height);
					top    = bounds.Y + bounds.Height - height;
				}
				else if ((mode & ResizeMode.S) == ResizeMode.S)
				{
					height = System.Math.Min(System.Math.Max(bounds.Height + offset.Y, min_size.Height), max_size.Height);
				}

				r = new RectangleF(left, top, width, height);
			}

			return r;
		}

		protected override bool Render(IntPtr hDC)
		{
			short[] bits8;
			IntPtr lpBits;
			GCHandle hBits;
			IntPtr hBmp;
			IntPtr hBrush;
			
			RectangleF rect = GetAdjustedBounds(_bounds, _min_size, _max_size, Mode, Offset);
            
			// The width is clamped to 1 through 8 pixels; a width of 1 selects the first pattern
			// table and wider lines the second.
			int lw = System.Math.Min(System.Math.Max(LineWidth, 1), 8);

			if (lw == 1)
			{
				bits8 = new short[] {0xBB, 0xDD, 0xEE, 0x77, 
									 0xBB, 0xDD, 0xEE, 0x77}; 
			}
			else
			{
				bits8 = new short[] {0xAA, 0x55, 0xAA, 0x55, 
									 0xAA, 0x55, 0xAA, 0x55};
			}

			//	Create  memory for a 8 by 8 bitmap
			hBits = GCHandle.Alloc(bits8, GCHandleType.Pinned);
			// The array was pinned just above and stays pinned until Free below, so CreateBitmap
			// reads from a fixed address; each short is one word-aligned row of the 8 by 8
			// monochrome bitmap.
			lpBits = hBits.AddrOfPinnedObject();			 

			//	Create a bitmap for the bits
			hBmp = WinAPI.APIMethods.CreateBitmap(8, 8, 1, 1, lpBits);

			//	And create a pattern brush for it.
			hBrush = WinAPI.APIMethods.CreatePatternBrush(hBmp);

			WinAPI.APIMethods.SetBrushOrgEx(hDC, Convert.ToInt32(rect.Left), Convert.ToInt32(rect.Top), Point.Empty);

			// SelectObject returns the brush it replaces; the second call restores that brush and
			// returns the pattern brush so it can be deleted.
			hBrush = WinAPI.APIMethods.SelectObject(hDC, hBrush);

			// The four strips don't overlap, and each takes one corner, so every pixel is inverted
			// once. With rect 0,0,10,10 and width 1, top covers x 1 to 9 and left covers y 0 to 8.
			WinAPI.APIMethods.PatBlt(hDC, Convert.ToInt32(rect.Left  + lw), Convert.ToInt32(rect.Top),                     Convert.ToInt32(rect.Width - lw), lw, WinAPI.APIStructures.TernaryOperations.PATINVERT);
			WinAPI.APIMethods.PatBlt(hDC, Convert.ToInt32(rect.Right - lw), Convert.ToInt32(rect.Top + lw),			   lw, Convert.ToInt32(rect.Height - lw), WinAPI.APIStructures.TernaryOperations.PATINVERT);
			WinAPI.APIMethods.PatBlt(hDC, Convert.ToInt32(rect.Left),       Convert.ToInt32(rect.Top + rect.Height - lw),  Convert.ToInt32(rect.Width - lw), lw, WinAPI.APIStructures.TernaryOperations.PATINVERT);
			WinAPI.APIMethods.PatBlt(hDC, Convert.ToInt32(rect.Left),       Convert.ToInt32(rect.Top),                      lw, Convert.ToInt32(rect.Height - lw), WinAPI.APIStructures.TernaryOperations.PATINVERT);

			hBrush = WinAPI.APIMethods.SelectObject(hDC, hBrush);
			WinAPI.APIMethods.DeleteObject(hBrush);
			WinAPI.APIMethods.DeleteObject(hBmp);

			hBits.Free();

			return true;
		}
	}
}
