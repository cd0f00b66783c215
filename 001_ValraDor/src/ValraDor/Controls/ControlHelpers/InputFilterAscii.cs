using System.Linq;
using Android.Text;

namespace ValraDor.Controls.ControlHelpers
{
    /// <summary>
    /// Drops typed characters outside printable ASCII, so a name can be written to the device.
    /// </summary>
    public class InputFilterAscii : Java.Lang.Object, IInputFilter
    {
        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            var typed = source.Substring(start, end - start);
            var ascii = new string(typed.Where(c => c >= ' ' && c <= '~').ToArray());
            return ascii == typed ? null : ascii;
        }
    }
}
