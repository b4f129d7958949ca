/*
 * Rebuilds an expression's text from the lexer's token stream, passing parameter names and Z(n)
 * line references through an optional IReplaceParameter so they can be rewritten. Without a
 * replacer, names stay as they are and line references come out as Z(n). Replace drives the loop,
 * OutputToken turns each token back into text, and OutputName inserts a separating space where two
 * word-like tokens would otherwise run together. DoLineRef looks ahead up to three tokens and
 * pushes them back when they do not form Z(n). The builder is never cleared, so a second Replace
 * call returns text that still contains the first result.
 */
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.Logics.ExpressionHandler
{
    internal class ParameterReplacer
    {
        private Lexer _lexer;
        private MbType _type;
        private IReplaceParameter? _replaceParameter;
        private readonly System.Text.StringBuilder _sb;

        public ParameterReplacer(Lexer lexer, MbType type, IReplaceParameter? rep = null)
        {
            _lexer = lexer;
            _type = type;
            _replaceParameter = rep;
            _sb = new System.Text.StringBuilder();
        }

        private string ReplaceParameter(string parameter)
        {
            if(_replaceParameter != null)
            {
                return _replaceParameter.ReplaceParameter(parameter);
            }
            return parameter;
        }

        private string ReplaceLineRef(int lineNr, MbType mType)
        {
            if(_replaceParameter != null)
            {
                return _replaceParameter.ReplaceLineRef(lineNr, mType);
            }
            return $"Z({lineNr})";
        }

        /// <summary>
        /// A space is considered only when the lexer's GetCommentAndWhitespace returns false,
        /// because otherwise whitespace tokens are copied as they come. It is then added only after
        /// And, Or, Not, a number, a parameter or a comment; for example, parameter a followed by
        /// And yields a, then a space, then the And text.
        /// </summary>
        private void OutputName(string name, TokenType last)
        {
            if(!_lexer.GetCommentAndWhitespace())
            {
                switch(last)
                {
                    case TokenType.And:
                    case TokenType.Or:
                    case TokenType.Not:
                    case TokenType.DecNumber:
                    case TokenType.IntNumber:
                    case TokenType.Parameter:
                    case TokenType.Comment:
                        {
                            _sb.Append(' ');
                            break;
                        }
                }
            }

            _sb.Append(name);
        }

        /// <summary>
        /// Operators and parentheses are appended directly and never spaced. Keywords, literals and
        /// names go through OutputName so they get spacing. Strings and comments are wrapped again
        /// in double and single quotes. A LineRef token that reaches this method prints just Z, and
        /// token types not listed here produce no text.
        /// </summary>
        private void OutputToken(Token token, TokenType last)
        {
            switch(token.type)
            {
                case TokenType.Colon:
                case TokenType.Semicolon:
                case TokenType.Plus:
                case TokenType.Minus:
                case TokenType.Mult:
                case TokenType.Div:
                case TokenType.Power:
                case TokenType.Equal:
                case TokenType.Unequal:
                case TokenType.Greater:
                case TokenType.GreaterEqual:
                case TokenType.Less:
                case TokenType.LessEqual:
                case TokenType.LeftParen:
                case TokenType.RightParen:
                    {
                        _sb.Append(Token.TypeToString(token.type));
                        break;
                    }
                case TokenType.And:
                case TokenType.Or:
                case TokenType.Not:
                case TokenType.If:
                case TokenType.Select:
                case TokenType.Contains:
                case TokenType.Timespan:
                case TokenType.ExistsInList:
                case TokenType.Exists:
                    {
                        OutputName(Token.TypeToString(token.type), last);
                        break;
                    }
                case TokenType.DecNumber:
                case TokenType.IntNumber:
                case TokenType.Constant:
                case TokenType.Function:
                    {
                        OutputName(token.name, last);
                        break;
                    }
                case TokenType.Parameter:
                    {
                        OutputName(ReplaceParameter(token.name), last);
                        break;
                    }
                case TokenType.LineRef:
                    {
                        OutputName("Z", last);
                        break;
                    }
                case TokenType.String:
                    {
                        OutputName('\"' + token.name + '\"', last);
                        break;
                    }
                case TokenType.Comment:
                    {
                        OutputName('\'' + token.name + '\'', last);
                        break;
                    }
                case TokenType.Whitespace:
                    {
                        _sb.Append(token.name);
                        break;
                    }
            }
        }

        /// <summary>
        /// On the sequence Z ( integer ), the whole reference is emitted through ReplaceLineRef and
        /// tokenCnt is reset to 0; with no replacer, Z(12) yields Z(12). Otherwise every token read
        /// so far is pushed back in reverse order, so the lexer returns them in their original
        /// order. The first token is relabelled as a Parameter named Z, so Replace then outputs it
        /// through ReplaceParameter.
        /// </summary>
        private void DoLineRef(ref Token lookahead, TokenType last)
        {
            int tokenCnt = 0;
            // Four slots cover the longest match: Z, (, the integer and ).
            Token[] tokens = new Token[4];

            // save Token (has to be LineRef)
            tokens[tokenCnt++] = lookahead;
            tokens[0].type = TokenType.Parameter;
            tokens[0].name = "Z";

            // match 'Z'
            tokens[tokenCnt++] = lookahead = _lexer.NextToken();
            if(lookahead.Is(TokenType.LeftParen))
            {
                tokens[tokenCnt++] = lookahead = _lexer.NextToken();
                if(lookahead.Is(TokenType.IntNumber))
                {
                    int value = (int)lookahead.value;
                    tokens[tokenCnt++] = lookahead = _lexer.NextToken();
                    if(lookahead.Is(TokenType.RightParen))
                    {
                        OutputName(ReplaceLineRef(value, _type), last);
                        tokenCnt = 0;
                    }
                }
            }
            if(tokenCnt > 0)
            {
                for(int i = tokenCnt - 1; i >= 0; --i)
                {
                    _lexer.UngetToken(tokens[i]);
                }
                // Replace copies lookahead.type into last after this call returns; setting it to
                // last means the spacing for the pushed-back Z still depends on the token that
                // came before it.
                lookahead.type = last;
            }
        }

        public string Replace()
        {
            Token lookahead;

            // Starting from Done means the first token never gets a leading space, because Done is
            // not among the types OutputName spaces after.
            TokenType last = TokenType.Done;
            while(!(lookahead = _lexer.NextToken()).Is(TokenType.Done))
            {
                if(lookahead.Is(TokenType.LineRef))
                {
                    DoLineRef(ref lookahead, last);
                }
                else
                {
                    OutputToken(lookahead, last);
                }

                last = lookahead.type;
            }

            return _sb.ToString();
        }
    }
}
