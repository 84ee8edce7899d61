/*
 * Accepts an outline and reports through a bool whether it was applied.
 */
namespace RALDAREN.Drawing.GDI
{
	public interface IMoveOutlineReceiver
	{
		bool ApplyOutline (IMoveOutline outline);
	}
}
