using Antlr4.Runtime;
using FenvoVex.Asam.Asap2.Parser;
using FenvoVex.UserMessages;
using System;
using System.IO;

namespace FenvoVex.Asam.Asap2 {
    /// <summary>
    /// Creates instances of <see cref="Asap2Document"/>.
    /// </summary>
    public class Asap2Reader : Asap2Process {
        /// <summary>
        /// Parse the given <paramref name="stream"/> into an <see cref="Asap2Document"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to be parsed.</param>
        /// <param name="path">The path to the stream data.</param>
        /// <returns>The new <see cref="Asap2Document"/> instance.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="stream"/> is null.</exception>
        public Asap2Document Parse(Stream stream, string path = "") {
            if (stream == null) {
                throw new ArgumentNullException(nameof(stream));
            } // if

            AddInformationMessage(@"Parsing ASAP2 file");

            // The whole stream is read into the input stream here, before parsing starts.
            AntlrInputStream inputStream = new AntlrInputStream(stream);
            ASAP2LexerInclude lexer = new ASAP2LexerInclude(inputStream);
            // The path is given to the lexer so it can resolve included files and name the source
            // in messages.
            lexer.Path = path;
            try {
                CommonTokenStream commonTokenStream = new CommonTokenStream(lexer);
                ASAP2Parser parser = new ASAP2Parser(commonTokenStream);

                // Replace the default error listeners by one that forwards syntax errors as warnings.
                parser.RemoveErrorListeners();
                // Syntax faults become warnings, so parsing recovers and still returns a document;
                // only an exception counts as an error.
                ASAP2ErrorListener errorListener = new ASAP2ErrorListener(AddWarningMessage);
                parser.AddErrorListener(errorListener);

                return parser.document().ret;
            } catch (Exception ex) {
                // The position is read from the lexer, so it is where tokenising had got to when
                // the exception arose.
                AddErrorMessage(string.IsNullOrEmpty(path) ? $"Unrecoverable parser error at {lexer.Line}:{lexer.Column}" : $"Unrecoverable parser error at {lexer.Line}:{lexer.Column} in file {Path.GetFileName(path)}");

                // Any exception is wrapped, with the original kept as the inner cause, after the
                // error message has been sent.
                throw new Asap2Error(ex, path, lexer.Line, lexer.Column);
            } // try
        }
    }
}
