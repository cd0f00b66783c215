/*
 * Sends log output to Android's Log, tagged with the class name. Diagnostic maps to Info, Warning
 * to Warn, and both Error and Critical to Error. A channel value outside these four cases writes
 * nothing. The method overloads differ only in whether an exception or format arguments come
 * along.
 */
using System;
using Android.Util;

namespace FenvoVex.Logging
{
    public class AndroidLogger : IOutputLogger
    {
        public void WriteException(OutputChannel channel, string message, Exception e)
        {
            switch (channel)
            {
                case OutputChannel.Diagnostic:
                    // The managed exception is turned into a Java Throwable so that Android's Log
                    // can attach its stack trace to the entry.
                    Log.Info(nameof(AndroidLogger), Java.Lang.Throwable.FromException(e), message);
                    break;

                case OutputChannel.Warning:
                    Log.Warn(nameof(AndroidLogger), Java.Lang.Throwable.FromException(e), message);
                    break;

                case OutputChannel.Error:
                    Log.Error(nameof(AndroidLogger), Java.Lang.Throwable.FromException(e), message);
                    break;

                // Android has no level above Error here, so Critical uses the same call as Error.
                case OutputChannel.Critical:
                    Log.Error(nameof(AndroidLogger), Java.Lang.Throwable.FromException(e), message);
                    break;
            }
        }

        public void WriteLine(OutputChannel channel, string line)
        {
            switch (channel)
            {
                case OutputChannel.Diagnostic:
                    Log.Info(nameof(AndroidLogger), line);
                    break;

                case OutputChannel.Warning:
                    Log.Warn(nameof(AndroidLogger), line);
                    break;

                case OutputChannel.Error:
                    Log.Error(nameof(AndroidLogger), line);
                    break;

                case OutputChannel.Critical:
                    Log.Error(nameof(AndroidLogger), line);
                    break;
            }
        }

        public void WriteLine(OutputChannel channel, string format, params object[] arguments)
        {
            switch (channel)
            {
                case OutputChannel.Diagnostic:
                    // The format overload of Log builds the final message from format and
                    // arguments.
                    Log.Info(nameof(AndroidLogger), format, arguments);
                    break;

                case OutputChannel.Warning:
                    Log.Warn(nameof(AndroidLogger), format, arguments);
                    break;

                case OutputChannel.Error:
                    Log.Error(nameof(AndroidLogger), format, arguments);
                    break;

                case OutputChannel.Critical:
                    Log.Error(nameof(AndroidLogger), format, arguments);
                    break;
            }
        }
    }
}
