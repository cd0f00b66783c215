/*
 * Gives the button a 120 by 100 frame and checks that its chosen text size fits both dimensions
 * while one point larger does not. This is checked first for a short label and then for a longer
 * one, which must get a smaller size.
 */
using Android.App;
using ValraDor.Controls;
using Xunit;

namespace WirelessOne.Tests.Library
{
    public class AutoResizeButtonTests
    {
        /// <summary>
        /// Measures the text's width and the line spacing at the given size against the button's
        /// measured width and height.
        /// </summary>
        private static bool Fits(AutoResizeButton button, float size)
        {
            // A copy, so measuring at other sizes leaves the button's own paint unchanged.
            var paint = new Android.Text.TextPaint(button.Paint) { TextSize = size };
            return paint.MeasureText(button.Text) <= button.MeasuredWidth && paint.FontSpacing <= button.MeasuredHeight;
        }

        [Fact]
        public void TextTakesTheLargestSizeThatFitsAndShrinksForLongerText()
        {
            TestPlatform.Start();
            var button = new AutoResizeButton(Application.Context);
            button.SetFrame(0, 0, 120, 100);

            button.Text = "Scan";
            var size = button.Paint.TextSize;
            Assert.True(Fits(button, size));
            Assert.False(Fits(button, size + 1));

            button.Text = "Scan for devices";
            // Longer text in the same frame must push the size below the short text's.
            Assert.True(button.Paint.TextSize < size);
            Assert.True(Fits(button, button.Paint.TextSize));
            Assert.False(Fits(button, button.Paint.TextSize + 1));
        }
    }
}
