namespace RALDAREN
{
	using System;
	using System.Windows.Forms;

	public interface ISettingsControl
	{
		/// <summary>
		/// Raised when the control's settings change.
		/// </summary>
		event EventHandler NotifySettingsChanged;

		/// <summary>
		/// Returns itself as a Control object
		/// </summary>
		Control AsControl ();
	}
}
