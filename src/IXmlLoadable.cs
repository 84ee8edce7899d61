namespace RALDAREN
{
	using System.Xml;

	/// <summary>
	/// Represents an object that can load itself from a xml data node
	/// </summary>
	public interface IXmlLoadable
	{
		/// <summary>
		/// Load from the xml node
		/// </summary>
		/// <param name="doc">The xml document</param>
		/// <param name="node">The data node</param>
		/// <returns>true if the load operation was successful</returns>
		bool FromXmlNode (XmlDocument doc, XmlElement node);
	}
}
