/*
 * Declares a drawable object bound to a device-context handle; Draw returns success as a bool.
 */
namespace RALDAREN.Drawing.GDI
{
	using System;

	public interface IReversibleObject
	{
		IntPtr hDC {get;}
		bool Draw ();
	}
}
