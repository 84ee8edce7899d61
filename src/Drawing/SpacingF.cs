namespace RALDAREN.Drawing
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Spacing using PointF's to define TopLeft and BottomRight offsets.
	/// </summary>
	/// <remarks>The rectangle defined by these two offsets can be projected within an overall parent
	/// rectangle using the SpacingF.ToRectangle(RectangleF) method.
	/// </remarks>
	public struct SpacingF
	{
		PointF	_top_left;
		PointF	_bottom_right;

		/// <summary>
		/// Default hash code function
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode ()
		{	return base.GetHashCode ();}

		/// <summary>
		/// Initialize from individual values
		/// </summary>
		/// <param name="left_offset"></param>
		/// <param name="top_offset"></param>
		/// <param name="right_offset"></param>
		/// <param name="bottom_offset"></param>
		public SpacingF (float left_offset, float top_offset, float right_offset, float bottom_offset)
			: this (new PointF (left_offset, top_offset), new PointF (right_offset, bottom_offset))
		{}

		/// <summary>
		/// Initialize from offsets
		/// </summary>
		/// <param name="top_left_offset"></param>
		/// <param name="bottom_right_offset"></param>
		public SpacingF (PointF top_left_offset, PointF bottom_right_offset)
		{
			// Both points hold positive-inward offsets, not absolute coordinates.
			_top_left = top_left_offset;
			_bottom_right = bottom_right_offset;
		}

		/// <summary>
		/// Left offset.
		/// </summary>
		public float LeftOffset
		{
			get { return _top_left.X; }
			set { _top_left.X = value; }
		}

		/// <summary>
		/// Top offset.
		/// </summary>
		public float TopOffset
		{
			get { return _top_left.Y;}
			set { _top_left.Y = value; }
		}

		/// <summary>
		/// Right Offset
		/// </summary>
		public float RightOffset
		{
			get { return _bottom_right.X; }
			set { _bottom_right.X = value; }
		}
		
		/// <summary>
		/// Bottom offset
		/// </summary>
		public float BottomOffset
		{
			get { return _bottom_right.Y; }
			set { _bottom_right.Y = value; }
		}

		/// <summary>
		/// Zero spacing
		/// </summary>
		public static SpacingF Zero
		{
			get { return new SpacingF (PointF.Empty, PointF.Empty);}
		}

		/// <summary>
		/// Returns true if the object is of the same type and has the same offset values as this.
		/// </summary>
		/// <param name="obj">The object to test.</param>
		/// <returns>true if the object is the same type and has the same offset values as this.</returns>
		public override bool Equals (object obj)
		{
			if ( obj is SpacingF )
			{
				SpacingF value = (SpacingF)obj;

				return _top_left.Equals(value._top_left) && _bottom_right.Equals(value._bottom_right);
			}

			return false;
		}

		/// <summary>
		/// Project the SpacingF structure onto another RectangleF
		/// </summary>
		/// <param name="owner"></param>
		/// <returns></returns>
		public RectangleF ToRectangle (RectangleF owner)
		{
			// Offsets are insets: left and top push inward from the owner's top-left, right and
			// bottom pull inward from its bottom-right. Owner (0,0,100,50) with spacing
			// {5,5,10,10} gives LTRB (5,5,90,40).
			return RectangleF.FromLTRB (_top_left.X + owner.Left, _top_left.Y + owner.Top, owner.Right - _bottom_right.X, owner.Bottom - _bottom_right.Y);
		}
		
		/// <summary>
		/// Prints the four offsets in constructor order: left, top, right, bottom.
		/// </summary>
		public override string ToString ()
		{
			return "{ " + this._top_left.X + ", " + this._top_left.Y + ", " + this._bottom_right.X + ", " + this._bottom_right.Y + " }";
		}

		/// <summary>
		/// So that SpacingF can be converted to RectangleF by a parent RectangleF
		/// </summary>
		/// <param name="value"></param>
		/// <param name="owner"></param>
		/// <returns></returns>
		public static SpacingF FromRectangle (RectangleF value, RectangleF owner)
		{	return new SpacingF (value.Left - owner.Left, value.Top - owner.Top, owner.Right - value.Right, owner.Bottom - value.Bottom);}
		
		/// <summary>
		/// RectangleF 
		/// </summary>
		/// <param name="Value"></param>
		/// <param name="Owner"></param>
		/// <returns></returns>
		public static RectangleF ToRectangle (SpacingF Value, RectangleF Owner)
		{
			return Value.ToRectangle (Owner);
		}
	}
}
