/*
 * Extends the ASAP2 lexer so tokens waiting in the pendingTokens queue are returned before newly
 * lexed ones, in first-in, first-out order.
 */
namespace FenvoVex.Asam.Asap2.Parser
{
	using Antlr4.Runtime;
	using Antlr4.Runtime.Tree;
	using IOException = System.IO.IOException;

    public class ASAP2LexerInclude : ASAP2Lexer
    {
        public ASAP2LexerInclude(ICharStream input)
            : base(input)
        { }
        
        public override IToken NextToken()
        {
            if (pendingTokens.Count > 0)
                return pendingTokens.Dequeue();

            var t = base.NextToken();

            // If lexing t queued new tokens, t goes to the back, so those queued tokens come out
            // first and t later.
            if (pendingTokens.Count > 0)
            {
                pendingTokens.Enqueue(t);
                return pendingTokens.Dequeue();
            }

            return t;
        }
    }
}
