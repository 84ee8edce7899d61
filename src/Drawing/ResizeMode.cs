namespace RALDAREN.Drawing
{
	/// <summary>
	/// Specifies the resize behaviour of a window
	/// </summary>
	public enum ResizeMode
	{
		None = 0,
		/// <summary>
		/// Flag values; corners combine two edges, All sets every edge.
		/// </summary>
		W = 1,
		N = 2,
		E = 4,
		S = 8,
		NW = W|N,
		NE = N|E,
		SE = E|S,
		SW = S|W,
		All = NW|NE|SW|SE,
	}
}
