namespace RALDAREN
{
	/// <summary>
	/// Represents an object with a name and a description.
	/// </summary>
	public interface IDescriptive
	{
		/// <summary>
		/// Object name.
		/// </summary>
		string Name {get; set;}

		/// <summary>
		/// Object description.
		/// </summary>
		string Description {get; set;}
	}
}
