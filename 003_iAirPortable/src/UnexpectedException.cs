using System;
using FenvoVex.Logging;

namespace iAirPortable
{
    /// <summary>
    /// Logs an exception that was caught where none was expected, naming the object that caught it.
    /// </summary>
    public static class UnexpectedException
    {
        public static void LogUnexpectedException(this object source, Exception e, string message = "Unexpected Exception")
        {
            Output.WriteException(e, OutputChannel.Error, $"{source?.GetType().Name}: {message}");
        }
    }
}
