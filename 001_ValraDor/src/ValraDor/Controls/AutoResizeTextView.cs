using Android.Content;
using Android.Util;
using Android.Widget;

namespace ValraDor.Controls
{
    /// <summary>
    /// Text view used by the device list rows (created from the DeviceItem layout).
    /// </summary>
    public class AutoResizeTextView : TextView
    {
        public AutoResizeTextView(Context context)
            : base(context)
        {
        }

        public AutoResizeTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
