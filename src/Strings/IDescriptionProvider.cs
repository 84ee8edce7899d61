/*
 * Lets an implementer hand out an IDescription on request.
 */
namespace RALDAREN.Strings
{
	public interface IDescriptionProvider
	{
		IDescription GetDescription ();
	}
}
