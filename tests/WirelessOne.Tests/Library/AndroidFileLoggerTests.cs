/*
 * Formats 3 and 4 into a line through the file logger, writing into memory. The text must end with
 * a comma, the formatted words and one newline, and hold no other non-empty line.
 */
using System.IO;
using FenvoVex.Logging;
using Xunit;

namespace WirelessOne.Tests.Library
{
    public class AndroidFileLoggerTests
    {
        [Fact]
        public void AFormattedLineCarriesItsArgumentsOnOneLine()
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            new AndroidFileLogger(writer).WriteLine(OutputChannel.Information, "{0} of {1}", 3, 4);
            // StreamWriter buffers its writes; without Flush the memory stream could still be
            // empty when read.
            writer.Flush();

            var text = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            Assert.EndsWith(",3 of 4\n", text);
            // Splitting at newlines leaves an empty piece after the final one, so only one piece
            // may hold text.
            Assert.Single(text.Split('\n'), line => line.Length > 0);
        }
    }
}
