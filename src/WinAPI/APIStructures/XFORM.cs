namespace RALDAREN.WinAPI.APIStructures
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// World-space to page-space transform: x' = x * eM11 + y * eM21 + eDx, y' = x * eM12 + y * eM22 + eDy.
	/// </summary>
	[StructLayout (LayoutKind.Sequential)]
	public struct XFORM
	{
		public float eM11;
		public float eM12;
		public float eM21;
		public float eM22;
		public float eDx;
		public float eDy;
	}
}
