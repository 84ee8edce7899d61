namespace RALDAREN
{
	using System.Xml;

	/// <summary>
	/// Represents an object that can write itself to an Xml node
	/// </summary>
	/// <remarks>
	/// Used when the owner needs finer control of the xml output and creates its own
	/// node before asking the object to fill it.
	/// </remarks>
	public interface IXmlWriteable
	{
		/// <summary>
		/// Writes the owned information to an existing node 
		/// </summary>
		/// <param name="doc">The xml document that contained the node</param>
		/// <param name="node">The data node that will be modified</param>
		/// <returns>true if the write was successful.</returns>
		bool ToXmlNode (XmlDocument doc, XmlElement node);
	}
}
