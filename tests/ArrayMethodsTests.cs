/*
 * Checks the ArrayMethods helpers, which take and return untyped arrays, so each result is cast
 * back to the element type it should keep. The cases cover rotation, decimation, shallow and
 * cloning copies, interleaving, stacking, zero-filled upsampling and subranges.
 */
using System.Text;
using Xunit;

namespace RALDAREN.Tests
{
    public class ArrayMethodsTests
    {
        /// <summary>
        /// Shared input. The second rotation expects Five rotated from its original order, so
        /// Advance must return a new array and leave Five unchanged.
        /// </summary>
        static readonly int[] Five = { 0, 1, 2, 3, 4 };

        [Fact]
        public void AdvanceRotatesLeftAndWrapsNegativeOffsets()
        {
            Assert.Equal(new[] { 2, 3, 4, 0, 1 }, (int[])ArrayMethods.Advance(Five, 2));
            // For five elements, -2 wraps to 3, so element 3 comes first.
            Assert.Equal(new[] { 3, 4, 0, 1, 2 }, (int[])ArrayMethods.Advance(Five, -2));
            Assert.Equal(Five, (int[])ArrayMethods.Advance(Five, 5));
        }

        [Fact]
        public void DecimatePicksEveryFactorthFromAWrappedStart()
        {
            int[] ten = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            // Starting at index 1 with a step of 3 gives 1, 4, 7; the next index, 10, is past the
            // end.
            Assert.Equal(new[] { 1, 4, 7 }, (int[])ArrayMethods.Decimate(ten, 1, 3));
            // -2 wraps to 8, and a factor of 0 takes every element from there, giving 8 and 9.
            Assert.Equal(new[] { 8, 9 }, (int[])ArrayMethods.Decimate(ten, -2, 0));
        }

        [Fact]
        public void DuplicateCopiesAndDuplicateCloneClonesElements()
        {
            StringBuilder[] source = { new StringBuilder("a") };
            StringBuilder[] copy = (StringBuilder[])ArrayMethods.Duplicate(source);
            Assert.NotSame(source, copy);
            // Duplicate gives a new array that shares the same element objects.
            Assert.Same(source[0], copy[0]);
            Assert.Null(ArrayMethods.Duplicate(null));

            string[] words = { "a", "b" };
            Assert.Equal(words, (string[])ArrayMethods.DuplicateClone(words));
            // StringBuilder does not implement ICloneable, so cloning its elements throws
            // InvalidCastException.
            Assert.Throws<System.InvalidCastException>(() => ArrayMethods.DuplicateClone(source));
        }

        [Fact]
        public void InterleaveAndStackKeepTheTypeOnlyWhenBothMatch()
        {
            Assert.Equal(new[] { 0, 9, 1, 8 }, (int[])ArrayMethods.Interleave(new[] { 0, 1 }, new[] { 9, 8 }));
            // Mixed element types fall back to an object array.
            Assert.Equal(new object[] { 0, "a" }, (object[])ArrayMethods.Interleave(new[] { 0 }, new[] { "a" }));
            // Arrays of different lengths cannot be interleaved, and the result is null.
            Assert.Null(ArrayMethods.Interleave(new[] { 0 }, new[] { 1, 2 }));

            Assert.Equal(new[] { 0, 1, 9 }, (int[])ArrayMethods.Stack(new[] { 0, 1 }, new[] { 9 }));
            Assert.Equal(new object[] { 0, "a" }, (object[])ArrayMethods.Stack(new[] { 0 }, new[] { "a" }));
        }

        [Fact]
        public void InterpolateLeavesDefaultsInTheGaps()
        {
            // Factor 3 puts each input at every third slot and leaves the two slots after it at
            // default(int).
            Assert.Equal(new[] { 1, 0, 0, 2, 0, 0 }, (int[])ArrayMethods.Interpolate(new[] { 1, 2 }, 3));
            Assert.Equal(new[] { 1, 2 }, (int[])ArrayMethods.Interpolate(new[] { 1, 2 }, -1));
        }

        [Fact]
        public void SubSetTakesARangeInEitherDirection()
        {
            Assert.Equal(new[] { 1, 2, 3 }, (int[])ArrayMethods.SubSet(Five, 1, 3));
            // When the start is above the end, the range is taken backwards, from 4 down to 2.
            Assert.Equal(new[] { 4, 3, 2 }, (int[])ArrayMethods.SubSet(Five, 4, 2));
        }
    }
}
