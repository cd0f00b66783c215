/*
 * Writes each entry as a line holding the local timestamp, a comma and the text to the given
 * StreamWriter. The channel is ignored.
 */
using System;
using System.IO;

namespace FenvoVex.Logging
{
    public class AndroidFileLogger : IOutputLogger
    {
        private StreamWriter Writer { get; set; }

        public AndroidFileLogger(StreamWriter writer)
        {
            Writer = writer;
        }

        public void WriteException(OutputChannel channel, string message, Exception e)
        {
            // Only the exception's text is written here, and the message argument is dropped.
            Writer.Write(string.Format("{0},{1}\n", DateTime.Now, e));
        }

        public void WriteLine(OutputChannel channel, string line)
        {
            Writer.Write(string.Format("{0},{1}\n", DateTime.Now, line));
        }

        public void WriteLine(OutputChannel channel, string format, params object[] arguments)
        {
            Writer.Write(string.Format("{0},{1}\n", DateTime.Now, string.Format(format, arguments)));
        }
    }
}
