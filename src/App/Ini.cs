/*
 * Loads an XML configuration file into a static model that can be loaded only once. First, each
 * file_ref element is replaced by the root element of the file it names. Next, %name% tokens
 * defined in string_list are substituted across the whole text. Last, the configuration element is
 * wrapped in an IniConfig. IniConfig keeps the top-level object and object_list entries; each
 * IniObject merges defaults from merge_list, gathers its features and builds its own copies of the
 * elements its refs name. Config stays null until Load succeeds.
 */
namespace RALDAREN.App
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Collections.Specialized;

	public sealed class Ini
	{
		/// <summary>
		/// Set only after a complete parse; once it is true, later Load calls do nothing and return
		/// false.
		/// </summary>
		static private bool _loaded = false;
		static private string _file_name;
		static private XmlDocument _ini_doc;
		static private IniConfig _config;

		#region :: Methods - load, create, save ::

		/// <summary>
		/// Any exception is swallowed and leaves the result false, so a failed call can be retried.
		/// Causes include a missing configuration or string_list element, a duplicate string name
		/// and malformed XML.
		/// </summary>
		public static bool Load (string filename)
		{
			if ( _loaded == false )
			{
				try
				{
					if ( File.Exists (filename) )
					{
						_ini_doc = new XmlDocument ();
						// A null resolver stops external DTDs and entities from being fetched
						// during parsing; included files are parsed the same way.
						_ini_doc.XmlResolver = null;
						_ini_doc.Load (filename);

						int i;
						XmlNodeList files = _ini_doc.GetElementsByTagName ("file_ref");

						StringDictionary strings = new StringDictionary ();
						XmlElement string_list = (XmlElement)_ini_doc ["configuration"] ["string_list"];

						// Walks from the end so that removing a file_ref leaves the indices of
						// unvisited ones unchanged. Any file_ref brought in by an included file
						// falls after the current index and is not expanded.
						for ( i = files.Count - 1; i >= 0; i -- )
						{
							XmlElement file_ref = (XmlElement)files.Item (i);
							// Included paths are resolved against the main file's directory. A
							// missing or unreadable file leaves its file_ref in place.
							string file_name = Path.Combine (Path.GetDirectoryName (filename), file_ref.GetAttribute ("file_name"));

							try
							{
								if ( File.Exists (file_name) )
								{
									XmlDocument sub_xml = new XmlDocument ();
									sub_xml.XmlResolver = null;

									sub_xml.Load (file_name);

									// Nodes from another document cannot be inserted directly, so
									// the included root is rebuilt here from its name and inner
									// XML. Its attributes are copied separately because InnerXml
									// omits them.
									XmlElement new_child = _ini_doc.CreateElement (sub_xml.DocumentElement.Name);
									new_child.InnerXml = sub_xml.DocumentElement.InnerXml;

									foreach ( XmlAttribute attr in sub_xml.DocumentElement.Attributes )
									{ new_child.SetAttribute (attr.Name, attr.Value);}

									file_ref.ParentNode.InsertAfter (new_child, file_ref);
									file_ref.ParentNode.RemoveChild (file_ref);
								}
							}
							catch ( Exception )
							{}
						}

						// Get Strings
						foreach ( XmlElement string_elem in string_list.SelectNodes ("*") )
						{ strings.Add (string_elem.GetAttribute ("name"), string_elem.GetAttribute ("value"));}

						// Each pass re-serialises and re-parses the whole document, so a value
						// containing XML markup characters makes the load fail. Example: a string
						// dir=data turns %dir%/a.xml into data/a.xml. A value that itself contains
						// a %token% is expanded only if that token comes later in the dictionary's
						// unspecified order.
						foreach ( string name in strings.Keys )
						{
							_ini_doc.InnerXml = _ini_doc.InnerXml.Replace ("%" + name + "%", strings [name]);
						}

						// Fetched again because the InnerXml assignments rebuilt the tree, which
						// detached any element references taken earlier.
						XmlElement ini_config = (XmlElement)_ini_doc ["configuration"];

						if ( ini_config != null )
						{
							_config = new IniConfig (_ini_doc, ini_config);
							_loaded = true;
						}
					}
				}
				catch ( Exception )
				{}

				return _loaded;
			}

			// Reached when a configuration is already loaded.
			return false;
		}

		#endregion

		#region :: Properties ::

		public static IniConfig Config
		{ get {return _config;}}

		public static bool Loaded
		{ get {return _loaded;}}

		#endregion

	}


	/// <summary>
	/// Root of the model: holds the configuration element's description, its program_version and
	/// its direct object and object_list children, in document order.
	/// </summary>
	public class IniConfig: IniElement
	{
		private string			_program_version;
		private string			_description;
		private IniElementList	_elements;

		public IniConfig (XmlDocument ini_doc, XmlElement ini_elem): base (ini_doc, ini_elem)
		{
			_program_version = ini_elem.GetAttribute ("program_version");
			_description = ini_elem.GetAttribute ("description");
			_elements = new IniElementList ();

			// Other direct children, such as string_list or merge_list, are skipped.
			foreach ( XmlElement elem in ini_elem.SelectNodes ("*") )
			{
				if ( elem.Name.Equals ("object") )
				{ _elements.Add (new IniObject (ini_doc, elem));}
				else if ( elem.Name.Equals ("object_list") )
				{ _elements.Add (new IniObjectList (ini_doc, elem));}
			}
		}

		public string Description
		{ get {return _description;}}

		public string ProgramVersion
		{ get {return _program_version;}}

		public IniElementList Elements
		{
			get {return _elements;}
		}

		/// <summary>
		/// Linear search that returns the first IniObject whose Name equals name, or null if none
		/// does.
		/// </summary>
		public IniObject ConfigObject (string name)
		{
			foreach ( IniElement elem in _elements )
			{
				if ( elem is IniObject && elem.Name.Equals (name) )
				{ return (IniObject)elem;}
			}

			return null;
		}

		public IniObjectList ConfigObjectList (string name)
		{
			foreach ( IniElement elem in _elements )
			{
				if ( elem is IniObjectList && elem.Name.Equals (name) )
				{ return (IniObjectList)elem;}
			}

			return null;
		}
	}


	public class IniFeature: IniElement
	{
		private bool _enabled;

		public IniFeature (XmlDocument ini_doc, XmlElement ini_elem): base (ini_doc, ini_elem)
		{
			// A missing attribute yields an empty string, which Convert.ToBoolean rejects with a
			// FormatException; true and false are accepted in any letter case.
			_enabled = Convert.ToBoolean (ini_elem.GetAttribute ("enabled"));
		}

		public bool Enabled
		{
			get {return _enabled;}
		}
	}


	public class IniObject: IniElement
	{
		private string			_lib;
		private string			_class;
		private IniElementList	_features;
		private IniElementList	_references;

		/// <summary>
		/// The base constructor runs first, so it sees the attributes as they were before any
		/// merge.
		/// </summary>
		public IniObject (XmlDocument ini_doc, XmlElement ini_elem): base (ini_doc, ini_elem)
		{
			_features = new IniElementList ();
			_references = new IniElementList ();
			_lib = "";
			_class = "";

			XmlElement list;
			XmlNodeList children;

			// Copies in attributes from the merge_list entry with the matching name, without
			// overwriting the object's own. Example: class=B merge=m with an entry name=m
			// lib=a.dll class=A yields lib a.dll and class B. The merge attribute is removed from
			// the shared document, so building the same element again does not merge it a second
			// time.
			if ( ini_elem.HasAttribute ("merge") )
			{
				string element_name = ini_elem.GetAttribute ("merge");
				ini_elem.RemoveAttribute ("merge");

				list = (XmlElement)(ini_doc ["configuration"] ["merge_list"]);

				if ( list != null )
				{
					foreach ( XmlElement element in list.SelectNodes ("*") )
					{
						if ( element.GetAttribute ("name").Equals (element_name) )
						{
							XmlAttributeCollection attribs = element.Attributes;

							foreach ( XmlAttribute attrib in attribs )
							{
								if ( ini_elem.HasAttribute (attrib.Name) == false )
								{ ini_elem.SetAttribute (attrib.Name, attrib.Value);}
							}

							break;
						}
					}
				}
			}

			if ( ini_elem.HasAttribute ("lib") )
			{_lib = ini_elem.GetAttribute ("lib");}

			if ( ini_elem.HasAttribute ("class") )
			{_class = ini_elem.GetAttribute ("class");}

			// A direct feature_list child must exist, but every feature element at any depth below
			// the object is collected.
			list = (XmlElement)(ini_elem ["feature_list"]);

			if ( list != null )
			{
				children = ini_elem.GetElementsByTagName ("feature");

				foreach ( XmlElement feature_elem in children )
				{	_features.Add (new IniFeature (ini_doc, feature_elem));}
			}

			list = (XmlElement)(ini_elem ["ref_list"]);

			if ( list != null )
			{
				string name;
				children = ini_elem.GetElementsByTagName ("ref");

				foreach ( XmlElement ref_element in children )
				{
					name = ref_element.GetAttribute ("element");

					// Each ref builds new instances of every top-level element with the named
					// name; these are separate from the ones in IniConfig.Elements. Refs must not
					// form a cycle, because each target builds its own refs immediately.
					foreach ( XmlElement elem in ini_doc ["configuration"].SelectNodes ("*") )
					{
						if ( elem.GetAttribute ("name").Equals (name) )
						{
							if ( elem.Name.Equals ("object") )
							{ _references.Add (new IniObject (ini_doc, elem));}

							else if ( elem.Name.Equals ("object_list") )
							{ _references.Add (new IniObjectList (ini_doc, elem));}
						}
					}
				}
			}
		}

		public string Library
		{ get {return _lib;}}

		public string Class
		{ get {return _class;}}

		public IniElementList Features
		{ get {return _features;}}

		public IniElementList References
		{ get {return _references;}}

		public IniFeature ConfigFeature (string name)
		{
			foreach ( IniFeature feature in _features )
			{
				if ( feature.Name.Equals (name) )
				{ return feature;}
			}

			return null;
		}

		public IniObject ConfigObject (string name)
		{
			foreach ( IniElement elem in _references )
			{
				if ( elem is IniObject && elem.Name.Equals (name) )
				{ return (IniObject)elem;}
			}

			return null;
		}

		public IniObjectList ConfigObjectList (string name)
		{
			foreach ( IniElement elem in _references )
			{
				if ( elem is IniObjectList && elem.Name.Equals (name) )
				{ return (IniObjectList)elem;}
			}

			return null;
		}

		/// <summary>
		/// An empty argument array makes Activator choose the parameterless constructor.
		/// </summary>
		public object LoadObject ()
		{ return LoadObject (new object [] {});}

		public object LoadObject (object[] args)
		{
			Type type = LoadType ();

			if ( type != null )
			{ return Activator.CreateInstance (type, args);}

			return null;
		}

		/// <summary>
		/// Returns null when lib or class is empty, or when the loaded assembly has no type with
		/// that name; Assembly.LoadFrom throws if the assembly cannot be loaded.
		/// </summary>
		public Type LoadType ()
		{
			if ( !String.Empty.Equals (_lib) && !String.Empty.Equals (_class) )
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom (_lib);
				return assembly.GetType (_class);
			}

			return null;
		}
	}


	public class IniObjectList: IniElement
	{
		private IniElementList _objects;

		public IniObjectList (XmlDocument ini_doc, XmlElement ini_elem): base (ini_doc, ini_elem)
		{
			_objects = new IniElementList ();

			// Collects object elements at any depth below the list, not only its direct children.
			XmlNodeList children = ini_elem.GetElementsByTagName ("object");

			foreach ( XmlElement child in children )
			{_objects.Add (new IniObject (ini_doc, child));}
		}

		public IniElementList Objects
		{ get {return _objects;}}

		public IniObject ConfigObject (string name)
		{
			foreach ( IniObject obj in _objects )
			{
				if ( obj.Name.Equals (name) )
				{ return obj;}
			}

			return null;
		}
	}
}
