/*
 * Returns an object for a requested Type, typed only as object.
 */
namespace RALDAREN
{
	using System;
	
	public interface IObjectProvider
	{
		object GetObject (Type object_type);
	}
}
