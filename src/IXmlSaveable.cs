namespace RALDAREN
{
	using System.Xml;

	/// <summary>
	/// Represents an object that can save itsef as a new xml data node
	/// </summary>
	/// <remarks>
	/// Used when the owner can freely create a new object to contain the node
	/// and assign attributes, etc. itself before adding it to the data tree.
	/// </remarks>
	public interface IXmlSaveable
	{
		/// <summary>
		/// Creates a new xml node from itself and returns it
		/// </summary>
		/// <param name="doc">The xml document that will contain the element</param>
		/// <returns>A newly created data node contain itself</returns>
		XmlElement ToXmlNode (XmlDocument doc);
	}
}
