/*
 * Describes a name with short and long descriptions, plus a read-only flag.
 */
namespace RALDAREN.Strings
{
	public interface IDescription
	{
		string Name {get; set;}
		string ShortDescription {get; set;}
		string LongDescription {get; set;}
		bool IsReadOnly {get;}
	}
}
