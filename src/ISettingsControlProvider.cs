/*
 * Exposes a settings control and applies the settings from an ISettingsControl passed back to it.
 */
namespace RALDAREN
{
	public interface ISettingsControlProvider
	{
		ISettingsControl SettingsControl {get;}

		void ApplySettings (ISettingsControl settings_control);
	}
}
