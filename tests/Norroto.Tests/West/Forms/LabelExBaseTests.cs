/*
 * Shows a LabelExBase on a form, renders it into a bitmap and samples single pixels to check the
 * rounded-rectangle fill and frame. Using one colour per half keeps each sample independent of how
 * the gradient blends.
 */
using System.Drawing;
using Norroto.West.Core.Forms;
using Xunit;

namespace Norroto.Tests.West.Forms
{
    public class LabelExBaseTests
    {
        private static Bitmap Draw(LabelExBase label)
        {
            var form = new FormExBase();
            form.Controls.Add(label);
            using (WinFormsTest.Show(form))
            {
                // The bitmap is made while the form is still shown, because the using block
                // disposes the form on return. The caller owns the bitmap and disposes it.
                var bmp = new Bitmap(label.Width, label.Height);
                label.DrawToBitmap(bmp, new Rectangle(0, 0, label.Width, label.Height));
                return bmp;
            }
        }

        [Fact]
        public void RoundRectIsFilledWithTheGradationAndFramed()
        {
            var label = new LabelExBase { Size = new Size(120, 30), Text = "" };
            label.PatternBackColorA = Color.Red;
            label.PatternBackColorB = Color.Red;
            label.PatternBackColorC = Color.Blue;
            label.PatternBackColorD = Color.Blue;
            label.PatternBorderColorA = Color.Lime;
            label.PatternBorderColorB = Color.Lime;
            label.PatternBorderColorC = Color.Lime;
            label.PatternBorderColorD = Color.Lime;
            // A and B are both red and C and D both blue, so each half has one solid colour. All
            // four border colours are lime, and with border size 4 the sample at x=2 falls inside
            // the frame.
            label.PatternBorderSizeA = 4F;

            using (Bitmap bmp = Draw(label))
            {
                // 上半分は A→B、下半分は C→D、中央の左端は枠線
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(60, 9).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(60, 21).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(2, 15).ToArgb());
            }
        }
    }
}
