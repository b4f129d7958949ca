/*
 * Turns an expression string into an AST by recursive descent over the lexer's tokens, keeping one
 * token of lookahead in _lookahead. Each precedence level calls the next tighter one: a single
 * optional comparison, then left-associative +, - and Or, then left-associative *, / and And, then
 * a unary sign, then Not and right-associative ^, then primaries. Primaries are numbers,
 * parameters, parentheses, functions and the keyword forms if, select, contains, timespan,
 * existsinlist, exists and Z line references. Any mismatch throws a ParserException carrying the
 * offending token's position, so no partial tree is handed back.
 */
using Microsoft.CSharp.RuntimeBinder;
using System.Diagnostics.CodeAnalysis;

namespace LanbeVio.Logics.ExpressionHandler
{
    // <summary>
    // Hand coded recursive descent expression parser
    // </summary>
    public class Parser
    {
        private readonly Lexer _lexer;
        /// <summary>
        /// The current token, not yet consumed: every production decides what to do by inspecting
        /// it, and Match advances it.
        /// </summary>
        private Token _lookahead;

        public Parser(Lexer lexer)
        {
            _lexer = lexer;
        }

        /// <summary>
        /// Leaves node null when the input has no tokens. Otherwise it parses one expression and
        /// then requires Done, so trailing tokens such as the second ) in (a)) raise a syntax error
        /// instead of being ignored.
        /// </summary>
        public void Parse(string expression, out AST.Node node)
        {
            node = null;

            _lexer.SetInput(expression);
            _lookahead = _lexer.NextToken();
            if(!_lookahead.Is(TokenType.Done))  // Do nothing if there's no input
            {
                node = Expression();
                Match(TokenType.Done);
            }
        }

        /// <summary>
        /// Marked DoesNotReturn so that code after SyntaxError needs no return path; the exception
        /// records the source position for the message.
        /// </summary>
        [DoesNotReturn]
        private static void Error(int position, string message)
        {
            throw new ParserException(nameof(Parser), position, message);
        }

        /// <summary>
        /// Builds the message from the found token's text, the word unerwartet, the expected types
        /// joined by | inside parentheses, and a closing !. When called without expected types, as
        /// Primary does, params passes an empty array, so the message ends in ()!.
        /// </summary>
        private static void SyntaxError(Token found, params TokenType[]? expected)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append($"{Token.TypeToString(found.type)} unerwartet");

            if(expected != null)
            {
                sb.Append(" (");
                bool first = true;
                foreach(TokenType tokType in expected)
                {
                    if(!first)
                    {
                        sb.Append("|");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(Token.TypeToString(tokType));
                }
                sb.Append(")");
            }
            sb.Append("!");

            Error(found.position, sb.ToString());
        }

        private void Match(Token token)
        {
            Match(token.type);
        }

        /// <summary>
        /// Consumes the lookahead only when it has the requested type; on a mismatch, SyntaxError
        /// throws and the lookahead is never advanced.
        /// </summary>
        private void Match(TokenType toktype)
        {
            if(_lookahead.Is(toktype))
            {
                _lookahead = _lexer.NextToken();
            }
            else
            {
                SyntaxError(_lookahead, toktype);
            }
        }

        /// <summary>
        /// Maps operator tokens to AST operations; any other token gives Operation.None.
        /// </summary>
        private static AST.Operation TokenToOperation(Token token)
        {
            switch(token.type)
            {
                case TokenType.Plus:
                    {
                        return AST.Operation.Add;
                    }
                case TokenType.Minus:
                    {
                        return AST.Operation.Subtract;
                    }
                case TokenType.Mult:
                    {
                        return AST.Operation.Mult;
                    }
                case TokenType.Div:
                    {
                        return AST.Operation.Div;
                    }
                case TokenType.Power:
                    {
                        return AST.Operation.Power;
                    }
                case TokenType.And:
                    {
                        return AST.Operation.And;
                    }
                case TokenType.Or:
                    {
                        return AST.Operation.Or;
                    }
                case TokenType.Not:
                    {
                        return AST.Operation.Not;
                    }
                case TokenType.Equal:
                    {
                        return AST.Operation.Equal;
                    }
                case TokenType.Unequal:
                    {
                        return AST.Operation.Unequal;
                    }
                case TokenType.Greater:
                    {
                        return AST.Operation.Greater;
                    }
                case TokenType.GreaterEqual:
                    {
                        return AST.Operation.GreaterEqual;
                    }
                case TokenType.Less:
                    {
                        return AST.Operation.Less;
                    }
                case TokenType.LessEqual:
                    {
                        return AST.Operation.LessEqual;
                    }
                default:
                    {
                        return AST.Operation.None;
                    }
            }
        }

        private AST.Node Expression()
        {  
            return Comparison();  // Level 1 operations
        }

        // <summary>
        // Level 1 operations
        // </summary>
        private AST.Node Comparison()
        {
            AST.Node node = Addition();  // Level 2 operations

            // Only one comparison is taken. In a < b < c the second < is left unconsumed, and
            // Parse's Match(Done), or an enclosing Match(RightParen), then rejects it.
            if(_lookahead.Is(TokenType.Equal, TokenType.Unequal, TokenType.Greater, TokenType.GreaterEqual, TokenType.Less, TokenType.LessEqual))
            {
                Token opToken = _lookahead;
                AST.Operation operation = TokenToOperation(_lookahead);
                Match(_lookahead);
                AST.Node left = node;
                AST.Node right = Addition();
                node = new AST.Binary(TokenToOperation(opToken), opToken.position, left, right);
            }

            return node;
        }

        // <summary>
        // Level 2 operations
        // </summary>
        private AST.Node Addition()
        {
            AST.Node node = Multiplication();  // Level 3 operations

            // The loop builds a left-leaning tree, so a - b - c becomes (a - b) - c. Or sits at
            // this level, so it binds like + and looser than And.
            while(_lookahead.Is(TokenType.Plus, TokenType.Minus, TokenType.Or))
            {
                Token opToken = _lookahead;
                
                Match(_lookahead);
                
                AST.Node left = node;
                AST.Node right = Multiplication();  // Level 3 operations
                node = new AST.Binary(TokenToOperation(opToken), opToken.position, left, right);
            }

            return node;
        }

        // <summary>
        // Level 3 operations
        // </summary>
        private AST.Node Multiplication()
        {
            AST.Node node = Signed();  // Level 4 operations

            // And binds like * and /, so a or b and c groups as a or (b and c).
            while(_lookahead.Is(TokenType.Mult, TokenType.Div, TokenType.And))
            {
                Token opToken = _lookahead;
                
                Match(_lookahead);

                AST.Node left = node;
                AST.Node right = Signed();  // Level 4 operations
                node = new AST.Binary(TokenToOperation(opToken), opToken.position, left, right);
            }

            return node;
        }

        // <summary>
        // Level 4 operations
        // </summary>
        private AST.Node Signed()
        {
            // Unary minus wraps the whole Power result, so -2^2 becomes -(2^2), which is -4. A
            // leading + is consumed and dropped. Only one sign is read here, so --a reaches
            // Primary with a Minus token and throws.
            Token? minToken = null;
            if(_lookahead.Is(TokenType.Minus))
            {
                minToken = _lookahead;
                Match(_lookahead);
            }
            else if(_lookahead.Is(TokenType.Plus))  // unary plus has no effect
            {
                Match(_lookahead);
            }

            AST.Node node = Power();  // Level 5 operations

            if(minToken != null)
            {
                node = new AST.Unary(AST.Operation.UnaryMinus, minToken.position, node);
            }

            return node;
        }

        // <summary>
        // Level 5 operations
        // </summary>
        private AST.Node Power()
        {
            // Not applies only to the primary that follows, and that result becomes the base of ^,
            // so not a ^ b is (not a) ^ b. The exponent is parsed by Signed, which calls Power
            // again, so 2^3^2 is 2^(3^2) and 2^-1 is accepted. notToken is reused to hold the ^
            // token's position.
            Token? notToken = null;
            if(_lookahead.Is(TokenType.Not))
            {
                notToken = _lookahead;
                Match(_lookahead);
            }

            AST.Node node = Primary();  // Level 6 operations

            if(notToken != null)
            {
                node = new AST.Unary(TokenToOperation(notToken), notToken.position, node);
            }

            if(_lookahead.Is(TokenType.Power))
            {
                notToken = _lookahead;
                Match(_lookahead);
                node = new AST.Binary(AST.Operation.Power, notToken.position, node, Signed());
            }

            return node;
        }

        // <summary>
        // Level 6 operations
        // </summary>
        private AST.Node Primary()
        {
            // node stays null only on the default branch, where SyntaxError throws before the
            // return is reached.
            AST.Node node = null;

            switch(_lookahead.type)
            {
                case TokenType.LeftParen:
                    {
                        Match(_lookahead);
                        node = Expression();
                        Match(TokenType.RightParen);
                        break;
                    }
                case TokenType.DecNumber:
                case TokenType.Constant:
                    {
                        node = new AST.Primary(_lookahead.position, _lookahead.value);
                        Match(_lookahead);
                        break;
                    }
                case TokenType.IntNumber:
                    {
                        int position = _lookahead.position;
                        // Integer literals are converted here, so they reach the AST as decimal
                        // values.
                        node = new AST.Primary(position, Convert.ToDecimal(_lookahead.value));
                        Match(_lookahead);
                        break;
                    }
                case TokenType.Parameter:
                    {
                        node = new AST.Parameter(_lookahead.position, _lookahead.name);
                        Match(_lookahead);
                        break;
                    }
                case TokenType.Function:
                    {
                        node = Function();
                        break;
                    }
                case TokenType.If:
                    {
                        // IfStatement is a property whose getter consumes tokens, so each read
                        // parses a fresh if expression from the current lookahead.
                        node = IfStatement;
                        break;
                    }
                case TokenType.Select:
                    {
                        node = Select();
                        break;
                    }
                case TokenType.Contains:
                    {
                        node = Contains();
                        break;
                    }
                case TokenType.Timespan:
                    {
                        node = Timespan();
                        break;
                    }
                case TokenType.ExistsInList:
                    {
                        node = ExistsInList();
                        break;
                    }
                case TokenType.Exists:
                    {
                        node = Exists();
                        break;
                    }
                case TokenType.LineRef:
                    {
                        node = LineRef();
                        break;
                    }

                default:
                    {
                        SyntaxError(_lookahead);
                        break;
                    }
            }
            return node;
        }

        /// <summary>
        /// Takes exactly one argument expression between the parentheses. The function token's
        /// value is cast to AST.ImplementedFunction to say which function the node calls.
        /// </summary>
        private AST.Node Function()
        {
            Token lookahead = _lookahead;
            Match(_lookahead);  // match function name
            Match(TokenType.LeftParen);
            AST.Node node = Expression();

            Match(TokenType.RightParen);

            node = new AST.Function(lookahead.position, (AST.ImplementedFunction)lookahead.value, node);

            return node;
        }

        /// <summary>
        /// Requires the form if(condition; whenTrue; whenFalse) with all three parts present, for
        /// example if(a &gt; 0; 1; 2).
        /// </summary>
        private AST.Node IfStatement
        {
            get
            {
                Token lookahead = _lookahead;
                // if(x;y;z)
                Match(_lookahead);  // match 'if'
                Match(TokenType.LeftParen);
                AST.Node condition = Expression();
                Match(TokenType.Semicolon);
                AST.Node exprTrue = Expression();
                Match(TokenType.Semicolon);
                AST.Node exprFalse = Expression();
                Match(TokenType.RightParen);

                return new AST.IfStatement(lookahead.position, condition, exprTrue, exprFalse);
            }
        }

        /// <summary>
        /// Each item is parsed as an expression. An item followed by : is a case value, and its
        /// result must end in ;. An item followed by ) is the default and ends the list. For
        /// example, select(1:a; 2:b; c) gives two cases and the default c, while select(c) gives a
        /// null case list.
        /// </summary>
        private AST.Node Select()
        {
            Token lookahead = _lookahead;
            // select( expr~val:result; val:result; val2:result2; defResult)
            Match(_lookahead);  // match 'select'
            Match(TokenType.LeftParen);

            bool parseDone = false;
            List<AST.Case>? caseList = null;
            AST.Node? expr = null;
            while(!parseDone)
            {
                AST.Node caseValue = Expression();
                if(_lookahead.Is(TokenType.Colon))
                {
                    Match(_lookahead);  // match :
                    AST.Case caseElem = new AST.Case(caseValue.Position, caseValue, Expression());
                    Match(TokenType.Semicolon);  // match ;
                    caseList ??= new List<AST.Case>();
                    caseList.Add(caseElem);
                }
                else if(_lookahead.Is(TokenType.RightParen))  // default expression - the last, w/o ':'
                {
                    Match(_lookahead);
                    expr = new AST.Select(lookahead.position, caseList, caseValue);
                    parseDone = true;
                }
            }
            return expr;
        }

        /// <summary>
        /// Accepts contains(parameter; parameter) or contains(parameter; "text"). A string as the
        /// second argument becomes a Primary holding the token's name text. Any other form throws,
        /// so a null statement is never returned.
        /// </summary>
        private AST.Node Contains()
        {
            AST.Node statement = null;

            Token lookahead = _lookahead;
            Match(_lookahead);  // match 'contains'
            Match(TokenType.LeftParen);

            if(_lookahead.Is(TokenType.Parameter))
            {
                AST.Parameter parameter = new AST.Parameter(_lookahead.position, _lookahead.name);
                Match(_lookahead);
                Match(TokenType.Semicolon);

                AST.Node value = null;
                if(_lookahead.Is(TokenType.Parameter))
                {
                    value = new AST.Parameter(_lookahead.position, _lookahead.name);
                }
                else if(_lookahead.Is(TokenType.String))
                {
                    value = new AST.Primary(_lookahead.position, _lookahead.name);
                }

                if(value != null)
                {
                    Match(_lookahead);
                    statement = new AST.Contains(lookahead.position, parameter, value);

                    Match(TokenType.RightParen);
                }
                else
                {
                    SyntaxError(_lookahead, TokenType.Parameter, TokenType.String);
                }
            }
            else
            {
                SyntaxError(_lookahead, TokenType.Parameter);
            }
            return statement;
        }

        /// <summary>
        /// Both bounds must be bare parameters in the form timespan(from; to); expressions in
        /// either position are rejected with a syntax error.
        /// </summary>
        private AST.Node Timespan()
        {
            AST.Node statement = null;

            Token lookahead = _lookahead;
            Match(_lookahead);  // match 'timespan'
            Match(TokenType.LeftParen);

            if(_lookahead.Is(TokenType.Parameter))  // from
            {
                AST.Parameter param = new AST.Parameter(_lookahead.position, _lookahead.name);
                Match(_lookahead);
                Match(TokenType.Semicolon);

                if(_lookahead.Is(TokenType.Parameter))  // to
                {
                    AST.Parameter paramEnd = new AST.Parameter(_lookahead.position, _lookahead.name);
                    Match(_lookahead);

                    statement = new AST.Timespan(lookahead.position, param, paramEnd);

                    Match(TokenType.RightParen);
                }
                else
                {
                    SyntaxError(_lookahead, TokenType.Parameter);
                }
            }
            else
            {
                SyntaxError(_lookahead, TokenType.Parameter);
            }
            return statement;
        }

        /// <summary>
        /// Only a single parameter is accepted inside the parentheses.
        /// </summary>
        private AST.Node ExistsInList()
        {
            AST.Node statement = null;

            Token lookahead = _lookahead;
            Match(_lookahead);  // match 'existsinlist'
            Match(TokenType.LeftParen);

            if(_lookahead.Is(TokenType.Parameter))
            {
                AST.Parameter param = new AST.Parameter(_lookahead.position, _lookahead.name);
                Match(_lookahead);

                statement = new AST.ExistsInList(lookahead.position, param);

                Match(TokenType.RightParen);
            }
            else
            {
                SyntaxError(_lookahead, TokenType.Parameter);
            }
            return statement;
        }

        /// <summary>
        /// Takes the same argument form as ExistsInList and builds the same AST.ExistsInList node.
        /// </summary>
        private AST.Node Exists()
        {
            AST.Node statement = null;

            Token lookahead = _lookahead;
            Match(_lookahead);  // match 'exists'
            Match(TokenType.LeftParen);

            if(_lookahead.Is(TokenType.Parameter))
            {
                AST.Parameter param = new AST.Parameter(_lookahead.position, _lookahead.name);
                Match(_lookahead);

                statement = new AST.ExistsInList(lookahead.position, param);

                Match(TokenType.RightParen);
            }
            else
            {
                SyntaxError(_lookahead, TokenType.Parameter);
            }
            return statement;
        }

        /// <summary>
        /// Z(n) with an integer literal becomes a LineRef for line n, for example Z(3). Z followed
        /// by ( and anything other than an integer throws. A bare Z becomes a Parameter named Z.
        /// </summary>
        private AST.Node LineRef()
        {
            AST.Node statement = null;

            Token lookahead = _lookahead;
            Match(_lookahead);  // match 'Z'
            if(_lookahead.Is(TokenType.LeftParen))
            {
                Match(TokenType.LeftParen);
                if(_lookahead.Is(TokenType.IntNumber))
                {
                    // The IntNumber value is cast straight to int here, whereas Primary converts
                    // the same kind of token to decimal.
                    int value = (int)_lookahead.value;
                    Match(_lookahead);  // match value
                    Match(TokenType.RightParen);

                    statement = new AST.LineRef(lookahead.position, value);
                }
                else
                {
                    SyntaxError(_lookahead, TokenType.IntNumber);
                }
            }
            else  // this reference
            {
                statement = new AST.Parameter(lookahead.position, "Z");
            }
            return statement;
        }
    }
}
