namespace RALDAREN.Strings
{
	/// <summary>
	/// Parses values back out of strings written with custom format specifiers, so the format
	/// string decides which object type is rebuilt and returned.
	/// </summary>
	public interface ICustomUnformatter
	{
		/// <summary>
		/// Unformats a format string containing custom format specifiers.
		/// </summary>
		/// <param name="arg_fmt">Custom format string</param>
		/// <returns>The object or structure stored in the string</returns>
		object Unformat (string arg_fmt);

		/// <summary>
		/// Unformat an object contained within a format string containing custom format specifiers.
		/// </summary>
		/// <param name="fmt">The custom format string</param>
		/// <param name="arg">The argument string containing the object being returned.</param>
		/// <returns>The object or structure stored in the string</returns>
		object Unformat (string fmt, string arg);
	}
}
