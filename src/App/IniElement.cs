namespace RALDAREN.App
{
	using System.Xml;

	/// <summary>
	/// Base of every configuration element; its name is the element's name attribute, by which
	/// merge_list entries and refs are matched.
	/// </summary>
	public class IniElement
	{
		private string _name;

		public IniElement (XmlDocument ini_doc, XmlElement ini_elem)
		{
			_name = ini_elem.GetAttribute ("name");
		}

		public string Name
		{ get {return _name;}}
	}
}
