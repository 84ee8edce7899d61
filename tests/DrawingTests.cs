/*
 * Checks the drawing helpers against System.Drawing. It covers splitting a ContentAlignment into
 * its horizontal and vertical parts and copying a Matrix into a Win32 XFORM. It renders rounded
 * rectangles onto a 40 by 40 bitmap and samples pixels. It also insets rectangles with Spacing and
 * SpacingF and packs a Color into a Win32 RGB value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RALDAREN.Drawing;
using RALDAREN.WinAPI.APIStructures;
using Xunit;

namespace RALDAREN.Tests
{
    public class DrawingTests
    {
        [Fact]
        public void ContentAlignmentSplitsIntoColumnAndRow()
        {
            Assert.Equal(HorizontalAlignment.Left, Content.GetHorizontalAlignment(ContentAlignment.BottomLeft));
            Assert.Equal(HorizontalAlignment.Center, Content.GetHorizontalAlignment(ContentAlignment.TopCenter));
            Assert.Equal(HorizontalAlignment.Right, Content.GetHorizontalAlignment(ContentAlignment.MiddleRight));
            // 3 is TopLeft | TopCenter rather than a single member; the result falls back to Left,
            // and on the vertical side to Top.
            Assert.Equal(HorizontalAlignment.Left, Content.GetHorizontalAlignment((ContentAlignment)3));
            Assert.Equal(VerticalAlignment.Top, Content.GetVerticalAlignment(ContentAlignment.TopRight));
            Assert.Equal(VerticalAlignment.Middle, Content.GetVerticalAlignment(ContentAlignment.MiddleCenter));
            Assert.Equal(VerticalAlignment.Bottom, Content.GetVerticalAlignment(ContentAlignment.BottomLeft));
            Assert.Equal(VerticalAlignment.Top, Content.GetVerticalAlignment((ContentAlignment)3));
        }

        [Fact]
        public void GetXFORMCopiesTheMatrixElements()
        {
            XFORM x = Content.GetXFORM(new Matrix(1, 2, 3, 4, 5, 6));
            // The six Matrix elements map in order to m11, m12, m21, m22, dx and dy.
            Assert.Equal(new[] { 1f, 2f, 3f, 4f, 5f, 6f }, new[] { x.eM11, x.eM12, x.eM21, x.eM22, x.eDx, x.eDy });
        }

        [Fact]
        public void RoundedRectangleIsFilledAndDrawnWithRoundCorners()
        {
            using (Bitmap bmp = new Bitmap(40, 40))
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                // With radius 10 on a 39 by 39 rectangle, the centre and the middle of the top
                // edge are filled.
                Shapes.FillRoundedRectangle(gr, Brushes.Red, new RectangleF(0, 0, 39, 39), 10);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(20, 1).ToArgb());
                // A new Bitmap starts transparent, so alpha 0 shows that the fill stopped short of
                // the corner at (1, 1).
                Assert.Equal(0, bmp.GetPixel(1, 1).A);

                gr.Clear(Color.White);
                Shapes.DrawRoundedRectangle(gr, Pens.Black, new RectangleF(0, 0, 39, 39), 10);
                // Drawing only strokes the outline: the top edge at (20, 0) turns black, while the
                // interior and the rounded-off corner stay white.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(20, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            }
            using (GraphicsPath path = Shapes.GetRoundedRectangle(new RectangleF(10, 10, 100, 50), 5))
            {
                // The path's bounds match the rectangle exactly, so the arcs stay inside it.
                Assert.Equal(new RectangleF(10, 10, 100, 50), path.GetBounds());
            }
        }

        [Fact]
        public void SpacingInsetsAnOwnerAndIsRecoveredFromTheResult()
        {
            Rectangle owner = new Rectangle(10, 20, 100, 50);
            Spacing spacing = new Spacing(5, 10, 15, 20);
            Rectangle inner = spacing.ToRectangle(owner);

            // Spacing is left, top, right, bottom. The owner's edges 10, 20, 110, 70 become 15,
            // 30, 95, 50.
            Assert.Equal(Rectangle.FromLTRB(15, 30, 95, 50), inner);
            Assert.Equal(spacing, Spacing.FromRectangle(inner, owner));
            Assert.Equal(inner, Spacing.ToRectangle(spacing, owner));
            Assert.NotEqual(Spacing.Zero, spacing);
            // A Spacing and a SpacingF with equal values are not equal, because the types differ.
            Assert.False(spacing.Equals(new SpacingF(5, 10, 15, 20)));

            RectangleF ownerF = new RectangleF(0, 0, 100, 50);
            SpacingF spacingF = new SpacingF(5, 5, 10, 10);
            RectangleF innerF = SpacingF.ToRectangle(spacingF, ownerF);

            // The insets 5, 5, 10, 10 on 0, 0, 100, 50 give edges at 5, 5, 90, 40.
            Assert.Equal(RectangleF.FromLTRB(5, 5, 90, 40), innerF);
            Assert.Equal(spacingF, SpacingF.FromRectangle(innerF, ownerF));
            // An owner compared with itself gives zero spacing.
            Assert.Equal(SpacingF.Zero, SpacingF.FromRectangle(ownerF, ownerF));
            Assert.Equal("{ 5, 5, 10, 10 }", spacingF.ToString());
        }

        [Fact]
        public void GetRGBPacksRedGreenAndBlueAsWin32Does()
        {
            // A Win32 RGB value puts blue in the high byte and red in the low byte, so red 3,
            // green 2 and blue 1 pack to 0x010203.
            Assert.Equal(0x010203, Colors.GetRGB(Color.FromArgb(3, 2, 1)));
        }
    }
}
