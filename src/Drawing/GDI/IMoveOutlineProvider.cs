/*
 * Supplies an outline for a given device-context handle and resize mode.
 */
namespace RALDAREN.Drawing.GDI
{
	using System;

	public interface IMoveOutlineProvider
	{
		IMoveOutline GetOutline (IntPtr hDC, ResizeMode mode);
	}
}
