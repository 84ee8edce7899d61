/*
 * Accepts an IDescription and returns a bool result.
 */
namespace RALDAREN.Strings
{
	public interface IDescriptionReceiver
	{
		bool SetDescription (IDescription obj);
	}
}
