namespace RALDAREN
{
	using System;

	public sealed class ArrayMethods
	{
		public static Array Advance (Array array, int offset)
		{
			// Wraps offset into 0..Length-1, also for negatives: length 5, offset -2 gives 3. An
			// empty array divides by zero.
			offset -= array.Length * (int)(System.Math.Floor ((decimal)offset / (decimal)array.Length));
			Array result = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);

			// Rotates left: length 5, offset 2 gives elements 2,3,4,0,1.
			if ( offset > 0 )
			{
				Array.Copy (array, offset, result, 0, array.Length - offset);
				Array.Copy (array, 0, result, array.Length - offset, offset);
			}
			else
			{Array.Copy (array, result, array.Length);}

			return result;
		}

		public static Array Decimate (Array array, int start_index, int factor)
		{
			// A factor below 1 is treated as 1.
			factor = System.Math.Max (factor, 1);
			// Start index is wrapped the same way as in Advance.
			start_index -= array.Length * (int)(System.Math.Floor ((decimal)start_index / (decimal)array.Length));

			// Number of picks from start to end: length 10, start 1, factor 3 gives 3 (1,4,7).
			int step_count = (int)System.Math.Ceiling ((decimal)(array.Length - start_index) / (decimal)factor);
			Array result = Array.CreateInstance (array.GetType ().GetElementType (), step_count);

			int source_index = start_index;
			for ( int i = 0; i <= result.Length - 1; i ++ )
			{
				result.SetValue (array.GetValue (source_index), i);
				source_index += factor;
			}

			return result;
		}

		public static Array Duplicate (Array array)
		{
			Array result = null;

			if ( array != null )
			{
				result = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				Array.Copy (array, result, result.Length);
			}

			return result;
		}

		public static Array DuplicateClone (Array array)
		{
			Array result = null;

			if ( array != null )
			{
				result = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				// Every element must implement ICloneable or the cast throws.
				for ( int i = 0; i <= array.Length - 1; i ++ )
				{result.SetValue (((ICloneable)(array.GetValue (i))).Clone (), i);}
			}

			return result;
		}

		/// <summary>
		/// Interleaved two arrays of the same type by alternating their values.
		/// </summary>
		/// <param name="array_1">The first array.</param>
		/// <param name="array_2">The second array.</param>
		/// <returns>An interleaved array of the same type as the two inputs.</returns>
		/// <remarks>
		/// The two arrays must be the same length or else the method will return a 
		/// null value. The resulting array is of the same type if both input arrays
		/// are of the same type - otherwise, the result array will be of type object.
		/// </remarks>
		public static Array Interleave (Array array_1, Array array_2)
		{
			Array result = null;

			if ( array_1.Length == array_2.Length )
			{
				if ( array_1.GetType ().Equals (array_2.GetType ()) )
				{
					result = Array.CreateInstance (array_1.GetType ().GetElementType (), array_1.Length + array_2.Length);
				}
				else
				{
					result = Array.CreateInstance (typeof (object), array_1.Length + array_2.Length);
				}

				int index = 0;
				for ( int i = 0; i <= array_1.Length - 1; i ++ )
				{
					result.SetValue (array_1.GetValue (i), index);
					result.SetValue (array_2.GetValue (i), index + 1);
					index += 2;
				}
			}

			return result;
		}

		public static Array Interpolate (Array array, int factor)
		{
			factor = System.Math.Max (factor, 1);

			Array result;
			// Result has factor slots per input; the gaps between copied values keep the element
			// type's default.
			int resultLength = array.Length * factor;

			result = Array.CreateInstance (array.GetType ().GetElementType (), resultLength);

			int index = 0;
			for ( int i = 0; i <= array.Length - 1; i ++ )
			{
				result.SetValue (array.GetValue (i), index);
				index += factor;
			}

			return result;
		}

		public static Array Stack (Array array_1, Array array_2)
		{
			Array result;

			// Create the result array - the same generic type as the inputs if they match - 
			// otherwise it returns an object Array.

			if ( array_1.GetType ().Equals (array_2.GetType ()) )
			{
				result = Array.CreateInstance (array_1.GetType ().GetElementType (), array_1.Length + array_2.Length);
				Array.Copy (array_1, 0, result, 0, array_1.Length);
				Array.Copy (array_2, 0, result, array_1.Length, array_2.Length);
			}
			else
			{
				// The inputs were of incompatible types - return a object result array.
				result = Array.CreateInstance (typeof (object), array_1.Length + array_2.Length);
				Array.Copy (array_1, 0, result, 0, array_1.Length);
				Array.Copy (array_2, 0, result, array_1.Length, array_2.Length);
			}

			return result;
		}

		public static Array SubSet (Array array, int start_index, int stop_index)
		{
			Array result;

			// A reversed range copies stop..start and then reverses it, so SubSet(a,4,2) gives
			// a[4],a[3],a[2].
			if ( stop_index < start_index )
			{
				result = Array.CreateInstance (array.GetType ().GetElementType (), start_index - stop_index + 1);
				Array.Copy (array, stop_index, result, 0, result.Length);
				Array.Reverse (result);
			}
			else
			{
				result = Array.CreateInstance (array.GetType ().GetElementType (), stop_index - start_index + 1);
				Array.Copy (array, start_index, result, 0, result.Length);
			}

			return result;
		}
	}

}
