/*
 * Describes a margin as four inward offsets from the edges of an owner rectangle, keeping left and
 * top in one Point and right and bottom in another. ToRectangle applies the offsets to an owner to
 * get the inner rectangle, and FromRectangle measures them back from an inner rectangle and its
 * owner, so the two undo each other for the same owner.
 */
using System;
using System.Drawing;

namespace RALDAREN.Drawing
{
	#region Spacing
	public struct Spacing
	{
		#region Variables
		private Point _top_left;
		/// <summary>
		/// X and Y here are the right and bottom offsets, measured inward from the owner's right
		/// and bottom edges, not coordinates.
		/// </summary>
		private Point _bottom_right;
		#endregion

		#region Hash Code
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion

		#region Constructors
		public Spacing( int left_offset, int top_offset, int right_offset, int bottom_offset )
			: this( new Point( left_offset, top_offset ), new Point( right_offset, bottom_offset ) )
		{ }

		public Spacing( Point top_left_offset, Point bottom_right_offset )
		{
			_top_left = top_left_offset;
			_bottom_right = bottom_right_offset;
		}
		#endregion

		#region Properties
		public int LeftOffset
		{
			get { return _top_left.X; }
			set { _top_left.X = value; }
		}

		public int TopOffset
		{
			get { return _top_left.Y; }
			set { _top_left.Y = value; }
		}

		public int RightOffset
		{
			get { return _bottom_right.X; }
			set { _bottom_right.X = value; }
		}

		public int BottomOffset
		{
			get { return _bottom_right.Y; }
			set { _bottom_right.Y = value; }
		}

		public static Spacing Zero
		{
			get { return new Spacing( Point.Empty, Point.Empty ); }
		}
		#endregion

		#region Methods
		public override bool Equals( object obj )
		{
			if ( obj is Spacing )
			{
				Spacing s = (Spacing) obj;

				// Two values are equal only when all four offsets match.
				return ( _top_left.Equals( s._top_left ) && _bottom_right.Equals( s._bottom_right ) );
			}

			return ( false );
		}

		public Rectangle ToRectangle( Rectangle owner )
		{
			// Right and bottom are subtracted from the owner's edges, so owner (0,0,100,50) with
			// offsets 5,10,15,20 gives LTRB 5,10,85,30.
			return ( Rectangle.FromLTRB( _top_left.X + owner.Left, _top_left.Y + owner.Top, owner.Right - _bottom_right.X, owner.Bottom - _bottom_right.Y ) );
		}

		public override string ToString()
		{
			return ( "{ " + _top_left.X + ", " + _top_left.Y + ", " + _bottom_right.X + ", " + _bottom_right.Y + " }" );
		}

		public static Spacing FromRectangle( Rectangle value, Rectangle owner )
		{
			return ( new Spacing( value.Left - owner.Left, value.Top - owner.Top, owner.Right - value.Right, owner.Bottom - value.Bottom ) );
		}

		public static Rectangle ToRectangle( Spacing Value, Rectangle Owner )
		{
			// translate the value as a rectangle based on the parent information
			return ( Value.ToRectangle( Owner ) );
		}
		#endregion
	}
	#endregion
}
