namespace RALDAREN.WinAPI.APIStructures
{
	/// <summary>
	/// Raster operations that combine brush, source and destination.
	/// </summary>
	public enum TernaryOperations : uint
	{
		/// <summary>
		/// Destination XOR brush.
		/// </summary>
		PATINVERT = 0x005A0049
	}
}
