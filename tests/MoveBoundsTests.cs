/*
 * Drives MoveBounds, a drag outline that holds a rectangle, a size range and a ResizeMode, with
 * IntPtr.Zero as its handle. Moved builds one from the 10, 10, 100, 50 start, sets an offset and
 * applies it. Each case therefore shows how a mode turns an offset into new bounds within the size
 * limits.
 */
using System;
using System.Drawing;
using RALDAREN.Drawing;
using RALDAREN.Drawing.GDI;
using Xunit;

namespace RALDAREN.Tests
{
    public class MoveBoundsTests
    {
        static readonly RectangleF Start = new RectangleF(10, 10, 100, 50);

        static RectangleF Moved(ResizeMode mode, float dx, float dy, float min = 1, float max = 1000)
        {
            MoveBounds bounds = new MoveBounds(IntPtr.Zero, Start, new SizeF(min, min), new SizeF(max, max), mode);
            bounds.Offset = new PointF(dx, dy);
            bounds.ApplyOffset();
            return bounds.Bounds;
        }

        [Fact]
        public void DragOutlineDrawsAndAppliesItsOffset()
        {
            IMoveOutline outline = new MoveBounds(IntPtr.Zero, Start, new SizeF(1, 1), new SizeF(500, 500), ResizeMode.SE);
            outline.Offset = new PointF(20, 10);
            outline.LineWidth = 2;

            // Draw returns true even with a zero handle and leaves Bounds unchanged; only
            // ApplyOffset changes them.
            Assert.True(outline.Draw());
            Assert.Equal(Start, ((MoveBounds)outline).Bounds);
            outline.ApplyOffset();
            // SE moves the right and bottom edges, giving a width of 100+20 and a height of 50+10.
            Assert.Equal(new RectangleF(10, 10, 120, 60), ((MoveBounds)outline).Bounds);
        }

        [Fact]
        public void ResizeIsClampedAndKeepsTheOppositeEdge()
        {
            // A width of 100+80 is clamped to the maximum of 150, and the left edge stays at 10.
            Assert.Equal(new RectangleF(10, 10, 150, 50), Moved(ResizeMode.SE, 80, 0, max: 150));
            // Widths 10 and heights 20 fall below the minimum and become 40, while the top-left
            // corner stays put.
            Assert.Equal(new RectangleF(10, 10, 40, 40), Moved(ResizeMode.SE, -90, -30, min: 40));
            Assert.Equal(new RectangleF(-10, -10, 120, 70), Moved(ResizeMode.NW, -20, -20));
            // NW moves the left and top edges to 70 and 30, while the right edge at 110 and bottom
            // edge at 60 stay, leaving 40 by 30.
            Assert.Equal(new RectangleF(70, 30, 40, 30), Moved(ResizeMode.NW, 60, 20));
        }

        [Fact]
        public void OneEdgeModeKeepsTheOtherAxisAndAllMovesWithoutResizing()
        {
            Assert.Equal(new RectangleF(10, -10, 100, 70), Moved(ResizeMode.N, 0, -20));
            // W ignores the vertical offset: the left edge moves to 0 and the width grows to 110.
            Assert.Equal(new RectangleF(0, 10, 110, 50), Moved(ResizeMode.W, -10, 30));
            // S ignores dx, so the height becomes 50-20=30.
            Assert.Equal(new RectangleF(10, 10, 100, 30), Moved(ResizeMode.S, 5, -20));
            // All moves without resizing, so the maximum of 50 does not shrink the width of 100.
            Assert.Equal(new RectangleF(30, 0, 100, 50), Moved(ResizeMode.All, 20, -10, max: 50));
        }

        [Fact]
        public void CopyKeepsLineWidthModeOffsetAndBounds()
        {
            MoveBounds source = new MoveBounds(IntPtr.Zero, Start, new SizeF(1, 1), new SizeF(500, 500), ResizeMode.E);
            source.LineWidth = 4;
            source.Offset = new PointF(5, 0);
            // The copy constructor carries over the mode, line width, offset and bounds.
            MoveBounds copy = new MoveBounds(source);

            Assert.Equal(4, copy.LineWidth);
            Assert.Equal(ResizeMode.E, copy.Mode);
            Assert.Equal(new PointF(5, 0), copy.Offset);
            Assert.Equal(Start, copy.Bounds);
        }
    }
}
