namespace RALDAREN
{
	using System;
	
	/// <summary>
	/// Security Levels indicate the sensitivity of data. 
	/// </summary>
	public enum DataSecurityLevel
	{
		/// <summary>
		/// Normal is considered everyday readable and modifiable data.
		/// </summary>
		Normal,

		/// <summary>
		/// Encrypted data is normal data that has been encrypted.
		/// </summary>
		Encrypted,

		/// <summary>
		/// Locked data is data that should not be saved in clear text.
		/// </summary>
		Locked
	}
	
	/// <summary>
	/// Interface implemented by objects that are capable of representing data
	/// in an unambiguous security level
	/// </summary>
	public interface ISecurityLevelProvider
	{
		/// <summary>
		/// The data's current security level.
		/// </summary>
		DataSecurityLevel SecurityLevel {get;}
		
		/// <summary>
		/// Event fired after the security level has changed
		/// </summary>
		event EventHandler SecurityLevelChanged;
	}
}
