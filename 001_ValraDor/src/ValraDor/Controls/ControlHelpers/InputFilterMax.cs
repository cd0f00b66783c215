using Android.Text;

namespace ValraDor.Controls.ControlHelpers
{
    /// <summary>
    /// Lets typed text through only while the number it makes stays at or under the maximum. Text
    /// that is not yet a number (empty, or a lone separator) is let through.
    /// </summary>
    public class InputFilterMax : Java.Lang.Object, IInputFilter
    {
        private readonly decimal max;

        public InputFilterMax(decimal max)
        {
            this.max = max;
        }

        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            var result = dest.Substring(0, dstart) + source.Substring(start, end - start) + dest.Substring(dend);
            if (result.Trim(',', '.').Length == 0 || (decimal.TryParse(result, out var value) && value <= this.max))
            {
                return null;
            }

            return string.Empty;
        }
    }
}
