namespace RALDAREN
{
	/// <summary>
	/// Interface for an object that wraps another object.
	/// </summary>
	public interface IObjectWrapper
	{
		/// <summary>
		/// Returns the object wrapped by the wrapper object.
		/// </summary>
		object WrappedObject {get;}
	}
}
