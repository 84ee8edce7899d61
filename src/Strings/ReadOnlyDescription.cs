/*
 * Each constructor passes its arguments to DescriptionBase and then calls SetReadOnly(true).
 * GetCopy builds a new ReadOnlyDescription from this instance, so copies go through the same
 * constructor and also call SetReadOnly(true).
 */
namespace RALDAREN.Strings
{
	/// <summary>
	/// Summary description for ReadOnlyDescription.
	/// </summary>
	public sealed class ReadOnlyDescription : DescriptionBase
	{
		public ReadOnlyDescription(string name) : base (name)
		{
			SetReadOnly(true);
		}

		public ReadOnlyDescription(string name, string long_description) : base (name, long_description)
		{
			SetReadOnly(true);
		}

		public ReadOnlyDescription(string name, string short_description, string long_description) : base (name, short_description, long_description)
		{
			SetReadOnly(true);
		}

		public ReadOnlyDescription(IDescription obj) : base(obj)
		{
			SetReadOnly(true);
		}

		protected override object GetCopy()
		{
			return new ReadOnlyDescription(this);
		}
	}
}
