/*
 * Holds an A2ML format specification string. It can be set through the property but not read back
 * through it.
 */
using System.Diagnostics;

namespace FenvoVex.Asam.Asap2
{
    public class A2ml
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string formatSpecification = null;

        public string FormatSpecification
        {
            set { formatSpecification = value; }
        }
    }
}
