using Antlr4.Runtime;
using System;

namespace FenvoVex.Asam.Asap2.Parser {
    /// <summary>
    /// Receiver of parser error notification.
    /// </summary>
    public class ASAP2ErrorListener : BaseErrorListener {
        /// <summary>
        /// Token type signalling an included file that could not be found.
        /// </summary>
        private const int IncludeNotFoundTokenType = 232;

        /// <summary>
        /// Receives every message text; it is not checked for null, so a null receiver throws on
        /// the first syntax error.
        /// </summary>
        private Action<string> addMessage;

        /// <summary>
        /// Constract a new instance.
        /// </summary>
        /// <param name="onError">The receiver of the error messages.</param>
        public ASAP2ErrorListener(Action<string> onError) {
            addMessage = onError;
        }

        /// <summary>
        /// Respond to syntax notification.
        /// </summary>
        /// <param name="recognizer">The parser.</param>
        /// <param name="offendingSymbol">The token related to the error condition.</param>
        /// <param name="line">The offending line.</param>
        /// <param name="charPositionInLine">The character postion of the offense on the line.</param>
        /// <param name="msg">The error message.</param>
        /// <param name="e">A recognition exception, if any.</param>
        public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e) {
            // A missing include is marked by a special token type from the lexer and is reported
            // by the token text instead of by position.
            if (offendingSymbol.Type == IncludeNotFoundTokenType) {
                addMessage($"Parsing fault : Included file {offendingSymbol.Text} not found.");
            } else {
                string sourceName = recognizer.InputStream.SourceName;
                // The source name is included only when the input stream has one, keeping messages
                // for unnamed input short.
                addMessage(!string.IsNullOrEmpty(sourceName) ? $"Parsing fault in {sourceName} at {line:d}:{charPositionInLine:d} - {msg}" : $"Parsing fault at {line:d}:{charPositionInLine:d} - {msg}");
            } // if
        }
    }
}
