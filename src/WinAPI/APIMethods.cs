/*
 * Declares gdi32 entry points for static P/Invoke calls that paint with a pattern brush: a bitmap
 * becomes a brush, which is selected into a device context and painted with PatBlt under a raster
 * operation.
 */
namespace RALDAREN.WinAPI
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using RALDAREN.WinAPI.APIStructures;

	/// <summary>
	/// gdi32.dll calls.
	/// </summary>
	public sealed class APIMethods
	{
		[DllImport ("gdi32.dll")]
		public static extern IntPtr CreateBitmap (int nWidth, int nHeight, uint cPlanes, uint cBitsPerPel, IntPtr lpvBits);

		[DllImport ("gdi32.dll")]
		public static extern IntPtr CreatePatternBrush (IntPtr hbm);

		[DllImport ("gdi32.dll")]
		public static extern bool SetBrushOrgEx (IntPtr hdc, int x, int y, Point lppt);

		[DllImport ("gdi32.dll")]
		public static extern IntPtr SelectObject (IntPtr hdc, IntPtr h);

		[DllImport ("gdi32.dll")]
		public static extern bool PatBlt (IntPtr hdc, int x, int y, int w, int h, TernaryOperations rop);

		/// <summary>
		/// Handles from CreateBitmap and CreatePatternBrush must be released here once they are no
		/// longer selected into a device context.
		/// </summary>
		[DllImport ("gdi32.dll")]
		public static extern bool DeleteObject (IntPtr ho);
	}
}
