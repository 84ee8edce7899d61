namespace RALDAREN.App
{
	using System.Collections;

	/// <summary>
	/// Typed list of configuration elements.
	/// </summary>
	public sealed class IniElementList: CollectionBase
	{
		public int Add (IniElement value)
		{ return List.Add (value);}
	}
}
