/*
 * Lets an implementer be read and assigned a DataSecurityLevel.
 */
namespace RALDAREN
{
	using System.Windows.Forms;

	public interface ISecurityLevelUser
	{
		DataSecurityLevel SecurityLevel {get; set;}
	}
}
