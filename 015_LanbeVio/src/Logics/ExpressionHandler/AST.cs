/*
 * Represents a parsed expression as a tree of Node objects and evaluates it recursively. Each
 * node's Evaluate calls its children's Evaluate, checks the runtime types of their results, and
 * combines them into a decimal, bool, string or DateTime result. Parameter, Exists, ExistsInList
 * and LineRef nodes get outside data through the static ParamEvaluator, which one assignment
 * shares across every tree and which must be set before those nodes are evaluated. Each node keeps
 * its last result in Value, and Parameter nodes reuse that stored result. Type and arithmetic
 * errors become a ParserException raised through Node.Error, carrying the failing node's source
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace LanbeVio.Logics.ExpressionHandler
{
    /// <summary>
    /// Holds the operation and function enums, the shared parameter source and the nested node
    /// classes; AST itself has no instance state and no constructors.
    /// </summary>
    public class AST 
    {
        /// <summary>
        /// Tag set by each node's constructor. Binary.Evaluate switches on Add through GreaterEqual
        /// plus And and Or, Unary.Evaluate on UnaryMinus and Not; the other tags mark the node
        /// kind.
        /// </summary>
        public enum Operation
        {
            None, 
            Parameter, 
            UnaryMinus, 
            Add, 
            Subtract, 
            Mult, 
            Div, 
            Power, 
            And, 
            Or, 
            Not, 
            Equal, 
            Unequal, 
            Less, 
            LessEqual, 
            Greater, 
            GreaterEqual, 
            Function, 
            If, 
            Select, 
            Case, 
            Contains, 
            Timespan, 
            ExistsInList, 
            Exists, 
            LineRef
        };

        /// <summary>
        /// Functions a Function node can apply to one decimal argument; each member has a matching
        /// case in Function.Evaluate.
        /// </summary>
        public enum ImplementedFunction
        {
            SIN, 
            COS, 
            TAN, 
            COT, 
            ARCSIN, 
            ARCCOS, 
            ARCTAN, 
            ARCCOT, 
            EXP, 
            LG, 
            LN, 
            W, 
            ABS
        };

        /// <summary>
        /// Static, so a single parameter source serves all trees at once. While it is null,
        /// Parameter nodes without a stored value fail, Exists and ExistsInList yield false, and
        /// LineRef fails.
        /// </summary>
        public static IParameterEvaluator ParamEvaluator = null;

        #region Constructors
        #endregion //Constructors

        #region Methods


        #region Nested class Node
        /*********************************************************************************
        *   class AST.Node
        *********************************************************************************/
        public abstract class Node
        {
            /// <summary>
            /// Classifies an evaluated result so operators can check operand types before using the
            /// dynamic value.
            /// </summary>
            protected enum ExprType
            {
                None, 
                Unknown, 
                Decimal, 
                Bool, 
                String, 
                Date
            };

            #region Members
            /// <summary>
            /// Selects the behaviour inside Unary and Binary, which share one class for several
            /// operators.
            /// </summary>
            public Operation Op;
            /// <summary>
            /// Source offset passed to every error raised by this node, so messages point at the
            /// failing part of the expression.
            /// </summary>
            public int Position;
            /// <summary>
            /// Holds the node's most recent result; Primary sets it at construction and Parameter
            /// treats a non-null Value as already resolved.
            /// </summary>
            public dynamic Value;
            #endregion //Members

            #region Constructors
            protected Node(Operation o, int pos)
            {
                Op = o;
                Position = pos;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Only decimal counts as numeric: an int or double result maps to Unknown, so a
            /// Primary built with 5 instead of 5m is rejected by Binary as incompatible.
            /// </summary>
            protected static ExprType GetExprType(object expr)
            {
                if (expr is decimal)
                    return ExprType.Decimal;
                else if (expr is bool)
                    return ExprType.Bool;
                else if (expr is string)
                    return ExprType.String;
                else if (expr is DateTime)
                    return ExprType.Date;
                else if (expr == null)
                    return ExprType.None;
                else
                    return ExprType.Unknown;
            }
            /// <summary>
            /// Always throws, so none of the helpers below return normally and code after a call to
            /// them in an if branch does not run.
            /// </summary>
            protected static void Error(int pos, string message)
            {
                throw new ParserException("Evaluator", pos, message);
            }
            protected static void ExpectedNumeric(int pos)
            {
                Error (pos, "Numerischer Ausdruck erwartet!");
            }
            protected static void ExpectedBool(int pos)
            {
                Error (pos, "Logischer Ausdruck erwartet!");
            }
            protected static void InvalidArgument(int pos, ImplementedFunction func)
            {
                Error (pos, $"Ungültiges Argument für {func}!");
            }
            protected static void MissingFunction(int pos, string func)
            {
                Error (pos, "Funktion " + func + " nicht definiert!");
            }
            protected static void UndefinedParameter(int pos, string parameter)
            {
                Error (pos, "Parameter " + parameter + " nicht definiert!");
            }
            protected static void IncompatibleTypes(int pos)
            {
                Error(pos, "Inkompatible Typen in Operation");
            }
            protected static void ParameterTypeError(int pos, string parameter, string expected)
            {
                Error (pos, $"Parameter {parameter} ist kein {expected}!");
            }
            /// <summary>
            /// Returns the node's result; implementations store it in Value as well before
            /// returning it.
            /// </summary>
            public abstract dynamic Evaluate();
            #endregion //Methods
        }
        #endregion //Nested class Node

        #region Nested class Unary
        /*********************************************************************************
        *  Class AST.Unary
        *********************************************************************************/
        public class Unary : Node
        {
            #region Members
            /// <summary>
            /// Single operand; evaluated on every call before the operator is applied.
            /// </summary>
            public Node Child;
            #endregion //Members

            #region Constructors
            public Unary(Operation op, int position, Node child)
                : base(op, position)
            {
                Child = child;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Evaluates the child, then negates a decimal or inverts a bool. Example: a child
            /// yielding 4m under UnaryMinus gives -4m; the same child under Not throws the
            /// bool-expected error.
            /// </summary>
            public override object Evaluate()
            {
                Value = Child.Evaluate ();
                ExprType exprType = GetExprType(Value);
                switch (Op)
                {
                    case Operation.UnaryMinus: 
                        // A bool under minus, or a null or string, fails here rather than reaching
                        // the dynamic negation.
                        if (exprType == ExprType.Decimal)
                            Value = -Value;
                        else
                            ExpectedNumeric (Position);
                        break;
                    // Value still holds the child's result here, so the negation is applied to
                    // that result in place.
                    case Operation.Not: 
                        if (exprType == ExprType.Bool)
                            Value = !Value;
                        else
                            ExpectedBool (Position);
                        break;
                }

                return Value;
            }
            #endregion //Methods
        }

        #endregion //Nested class Unnary

        #region Nested class Binary
        /*********************************************************************************
        *  Class AST.Binary
        *********************************************************************************/
        public class Binary : Node
        {
            #region Members
            public Node Left;
            public Node Right;
            #endregion //Members

            #region Constructors
            public Binary(Operation op, int position, Node left, Node right)
                : base(op, position)
            {
                Left = left;
                Right = right;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Evaluates both operands first, then checks that they share one type, decimal or
            /// bool, before applying Op. Strings and dates therefore cannot be compared with Equal,
            /// and mixed operands such as 3m == true fail as incompatible.
            /// </summary>
            public override object Evaluate()
            {
                // Both sides are always evaluated, so an error in the right operand is raised even
                // when the left one already decides an And or Or.
                var left = Left.Evaluate();
                var right = Right.Evaluate();
                ExprType leftType = GetExprType(left);
                ExprType rightType = GetExprType(right);
                // Two null operands both map to None and pass the equality test, but fail the
                // decimal-or-bool test in the second half.
                if ((leftType != rightType)
                || (leftType != ExprType.Decimal && leftType != ExprType.Bool))
                    IncompatibleTypes(Position);
                else
                {
                    // Decimal division by zero and decimal overflow throw DivideByZeroException
                    // and OverflowException, both ArithmeticException, which the catch below turns
                    // into a positioned ParserException.
                    try
                    {
                        switch (Op)
                        {
                            case Operation.Add:
                                if (leftType == ExprType.Decimal)
                                    Value = left + right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.Subtract:
                                if (leftType == ExprType.Decimal)
                                    Value = left - right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.Mult:
                                if (leftType == ExprType.Decimal)
                                    Value = left * right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.Div:
                                if (leftType == ExprType.Decimal)
                                    Value = left / right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            // Computed in double and cast back. Example: 2m and 10m give 1024.0,
                            // stored as 1024m. A NaN, infinite or out-of-range double makes the
                            // decimal cast throw OverflowException, handled by the catch below.
                            case Operation.Power: 
                                if (leftType == ExprType.Decimal)
                                    Value = (decimal)Math.Pow((double)left, (double)right);
                                else
                                    IncompatibleTypes(Position);
                                break;
                            // Reached only with two decimals or two bools after the type check, so
                            // the dynamic comparison is always value equality on those types.
                            case Operation.Equal:
                                Value = left == right;
                                break;
                            case Operation.Unequal:
                                Value = left != right;
                                break;
                            case Operation.Less:
                                if (leftType == ExprType.Decimal)
                                    Value = left < right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.LessEqual:
                                if (leftType == ExprType.Decimal)
                                    Value = left <= right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.Greater:
                                if (leftType == ExprType.Decimal)
                                    Value = left > right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            case Operation.GreaterEqual:
                                if (leftType == ExprType.Decimal)
                                    Value = left >= right;
                                else
                                    IncompatibleTypes(Position);
                                break;
                            // Returns right when left is true, otherwise left (false). Example:
                            // true And false gives false from the right operand; right is already
                            // known to be bool from the type check.
                            case Operation.And: 
                                if (leftType != ExprType.Bool)
                                    IncompatibleTypes(Position);
                                else if ((bool)left)
                                    Value = right;
                                else
                                    Value = left;
                                break;
                            // This case handles Operation.Or. Like And, it does not short-circuit.
                            case Operation.Or: 
                                // Returns left (true) when it holds, otherwise right, so false Or
                                // true gives the right operand's true.
                                if (leftType != ExprType.Bool)
                                    IncompatibleTypes(Position);
                                else if ((bool)left)
                                    Value = left; 
                                else
                                    Value = right;
                                break;
                        }
                    }
                    catch (ArithmeticException ex)
                    {
                        // Replaces the arithmetic exception with a ParserException at this node's
                        // position, keeping the runtime's message text.
                        Error (Position, ex.Message);
                    }
                }
                
                // Only the listed operators set Value here; any other Op leaves Value as it was
                // before this call.
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Binary

        #region Nested class Primary
        /*********************************************************************************
        *  Class AST.Primary
        *********************************************************************************/
        public class Primary : Node
        {
            #region Constructors
            /// <summary>
            /// The literal is stored once and returned unchanged by every Evaluate, so a literal
            /// should be passed as decimal, bool, string or DateTime to be usable by the operators.
            /// </summary>
            public Primary(int position, object value)
                : base(Operation.None, position)
            {
                Value = value;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// No checks here: even a null literal is returned as is and only rejected by the node
            /// that consumes it.
            /// </summary>
            public override object Evaluate()
            {
                return Value;
            }
            #endregion //Methods
        }
        #endregion //NestedClass Primary

        #region Nested class Parameter
        /*********************************************************************************
        *  Class AST.Parameter (Node)
        *********************************************************************************/
        public class Parameter : Node
        {
            #region Members
            public string Name;
            #endregion //Members

            #region Constructors
            public Parameter(int position, string name)
                : base(Operation.Parameter, position)
            {
                Name = name;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Resolves the parameter through ParamEvaluator on first use and keeps the result in
            /// Value, so later evaluations of the same tree return the first value even if the
            /// source has changed.
            /// </summary>
            public override object Evaluate()
            {
                // The lookup happens only when nothing is stored, a source is assigned and it
                // reports the name as existing.
                if (Value == null && ParamEvaluator != null && ParamEvaluator.Exists(Name))
                    Value = ParamEvaluator.ParameterValue(Name);
                // Covers an unknown name, a missing source and a source that yields null; all of
                // them raise the undefined-parameter error.
                if (Value == null)
                    UndefinedParameter(Position, Name);
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Parameter

        #region Nested class Function
        /*********************************************************************************
        *  Class AST.Function
        *********************************************************************************/
        public class Function : Node
        {
            #region Members
            /// <summary>
            /// Evaluated anew on every call; must produce a decimal.
            /// </summary>
            public Node Argument;
            public ImplementedFunction ImplFunction;
            #endregion //Members

            #region Constructors
            public Function(int position, ImplementedFunction func, Node arg)
                : base(Operation.Function, position)
            {
                Argument = arg;
                ImplFunction = func;
            }
            #endregion //Constructors

            #region Methods
            public override object Evaluate()
            {
                // Evaluated before any function is chosen, so argument errors surface first.
                dynamic argument = Argument.Evaluate();
                // A bool, string, date or null argument stops evaluation here, since
                // InvalidArgument throws.
                if (GetExprType(argument) != ExprType.Decimal)
                    InvalidArgument (Position, ImplFunction);

                try
                {
                    // Every function except ABS works in double and converts back to decimal at
                    // the end.
                    double arg = (double)argument;
                        switch (ImplFunction)
                        {
                            case ImplementedFunction.SIN:
                                arg = Math.Sin(arg);
                                break;
                            case ImplementedFunction.COS:
                                arg = Math.Cos(arg);
                                break;
                            case ImplementedFunction.TAN:
                                arg = Math.Tan(arg);
                                break;
                            // Computed as 1 / tan, so an argument of 0 gives infinity and is
                            // rejected by the check below.
                            case ImplementedFunction.COT:
                                arg = 1.0 / Math.Tan(arg);
                                break;
                            case ImplementedFunction.ARCSIN:
                                arg = Math.Asin(arg);
                                break;
                            case ImplementedFunction.ARCCOS:
                                arg = Math.Acos(arg);
                                break;
                            case ImplementedFunction.ARCTAN:
                                arg = Math.Atan(arg);
                                break;
                            // Atan2(1, x) gives results between 0 and pi for every finite x.
                            // Example: 0 gives pi/2, about 1.5708, and 1 gives pi/4, about 0.7854.
                            case ImplementedFunction.ARCCOT:
                                arg = Math.Atan2(1.0, arg);
                                break;
                            case ImplementedFunction.EXP:
                                arg = Math.Exp(arg);
                                break;
                            case ImplementedFunction.LG:
                                arg = Math.Log10(arg);
                                break;
                            case ImplementedFunction.LN:
                                arg = Math.Log(arg);
                                break;
                            // Square root; 9 gives 3, while a negative argument yields NaN and is
                            // rejected below.
                            case ImplementedFunction.W:
                                arg = Math.Sqrt(arg);
                                break;
                            // Works directly on the decimal argument and returns at once, skipping
                            // the double conversion and the NaN check. Example: -2.5m gives 2.5m.
                            case ImplementedFunction.ABS: 
                                return Value = Math.Abs(argument);

                            // Reached only for an ImplementedFunction value that has no case
                            // above, since every listed member has one.
                            default: 
                                MissingFunction (Position, ImplFunction.ToString());
                                break;
                        }


                        // Catches results with no value, such as LN of -1 (NaN), LN of 0 (negative
                        // infinity) or ARCSIN of 2 (NaN).
                        if (double.IsNaN(arg) || double.IsInfinity (arg))
                            InvalidArgument (Position, ImplFunction);

                        // A finite double beyond the decimal range throws OverflowException.
                        // Example: EXP of 100 is about 2.7e43, above the decimal maximum of about
                        // 7.9e28, so the catch below reports it.
                        Value = (decimal)arg;
                }
                catch (ArithmeticException e)
                {
                    // Turns the overflow into a ParserException at the function's position with
                    // the runtime's message.
                    Error (Position, e.Message);
                }
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Function

        #region Nested class IfStatement
        /*********************************************************************************
        *  Class AST.IfStatement
        *********************************************************************************/
        public class IfStatement : Node
        {
            #region Members
            public Node Condition;
            public Node IfClause;
            public Node ElseClause;
            #endregion //Members

            #region Constructors
            public IfStatement(int position, Node cond, Node ifCl, Node elseCl)
                : base(Operation.If, position)
            {
                Condition = cond;
                IfClause = ifCl;
                ElseClause = elseCl;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Only the branch chosen by the condition is evaluated, so errors or undefined
            /// parameters in the other branch are never raised.
            /// </summary>
            public override object Evaluate()
            {
                var cond = Condition.Evaluate();
                // Any non-bool condition, including a decimal such as 1m, is rejected at the
                // condition's own position rather than at the If.
                if (GetExprType(cond) == ExprType.Bool)
                {
                    if ((bool)cond)
                        Value = IfClause.Evaluate();
                    else Value = ElseClause.Evaluate();
                }
                else AST.Node.ExpectedBool (Condition.Position);

                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class IfStatement

        #region Nested class Case
        /*********************************************************************************
        *  Class AST.Case
        *********************************************************************************/
        public class Case : Node
        {
            #region Members
            public Node Condition;
            public Node Action;
            #endregion //Members

            #region Constructors
            public Case(int position, Node cond, Node act)
                : base(Operation.Case, position)
            {
                Condition = cond;
                Action = act;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Returns the action's result when the condition is true and null when it is false;
            /// Select relies on that null to move on to the next case.
            /// </summary>
            public override object Evaluate()
            {
                var cond = Condition.Evaluate();
                if (GetExprType(cond) == ExprType.Bool)
                {
                    // If the condition is false, Value is reset to null.
                    if ((bool)cond)
                        Value = Action.Evaluate();
                    else
                        Value = null;
                }
                else AST.Node.ExpectedBool (Condition.Position);

                // An action that itself yields null also returns null here, which Select cannot
                // tell apart from a false condition.
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Case

        #region Nested class Select
        /*********************************************************************************
        *  Class AST.Select
        *********************************************************************************/
        public class Select : Node
        {
            #region Members
            /// <summary>
            /// Evaluated in list order; may be null, in which case only the default action runs.
            /// </summary>
            public List<Case> Cases;

            /// <summary>
            /// Result used when no case produces a non-null value.
            /// </summary>
            public Node DefAction;
            #endregion //Members

            #region Constructors
            public Select(int position, List<Case> cs, Node defAct)
                : base	(Operation.Select, position)
            {
                Cases = cs;
                DefAction = defAct;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Example: with x = 3 and cases "x &gt; 5" and "x &gt; 2", the first case returns null
            /// and the second returns its action's value, which becomes the result without
            /// evaluating later cases.
            /// </summary>
            public override object Evaluate()
            {
                if (Cases != null)
                {
                    // Cases are evaluated in order, and the first case whose condition is true
                    // gives the result. DefAction runs when no case matches.
                    foreach (var item in Cases)
                    {
                        // Each case evaluates its own condition, so conditions after the first
                        // match are never evaluated.
                        Value = item.Evaluate ();
                        if (Value != null)
                            return Value;
                    }
                }
                // DefAction must be non-null when no case matches, because it is evaluated
                // unconditionally here.
                Value = DefAction.Evaluate();
                return Value;
            }			
            #endregion //Methods
        }
        #endregion //Nested class Select

        #region Nested class Contains
        /*********************************************************************************
        *  Class AST.Contains
        *********************************************************************************/
        public class Contains : Node
        {
            /// <summary>
            /// Typed as Parameter, so the text to search always comes from a resolved parameter and
            /// must be a string.
            /// </summary>
            public Parameter Text;
            public Node Subtext;

            #region Constructors
            public Contains(int position, Parameter text, Node subtext)
                : base (Operation.Contains, position)
            {
                Text = text;
                Subtext = subtext;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Checks the parameter first and evaluates the subtext only when the parameter is a
            /// string. The test uses string.Contains, which is ordinal and case-sensitive: "Abc"
            /// contains "bc" but not "BC".
            /// </summary>
            public override object Evaluate()
            {
                var text = Text.Evaluate();
                if (GetExprType(text) != ExprType.String)
                    ParameterTypeError (Text.Position, Text.Name, "String");
                else
                {
                    var subtext = Subtext.Evaluate();
                    // Any non-string subtext, including a number literal, is rejected at the
                    // subtext's own position.
                    if (GetExprType(subtext) != ExprType.String)
                        Error (Subtext.Position, "Text oder Textparameter erwartet!");
                    else
                        Value = ((string)text).Contains ((string)subtext);
                }
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Contains

        #region Nested class Timespan
        /*********************************************************************************
        *  Class AST.Timespan
        *********************************************************************************/
        public class Timespan : Node
        {
            /// <summary>
            /// Both bounds are Parameters whose resolved values must be DateTime.
            /// </summary>
            public Parameter Start;
            public Parameter End;

            #region Constructors
            public Timespan(int position, Parameter start, Parameter end)
                : base(Operation.Timespan, position)
            {
                Start = start;
                End = end;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Yields End minus Start in whole days as a decimal; End is evaluated only after Start
            /// has passed its type check.
            /// </summary>
            public override object Evaluate()
            {
                var start = Start.Evaluate();
                if (GetExprType(start) != ExprType.Date)
                    ParameterTypeError (Start.Position, Start.Name, "Date");
                else
                {
                    var end = End.Evaluate();
                    if (GetExprType(end) != ExprType.Date)
                        ParameterTypeError (End.Position, End.Name, "Date");
                    else
                    {
                        DateTime e = (DateTime)end;
                        // Negative when End lies before Start.
                        TimeSpan s = e - (DateTime)start;
                        // Days keeps only the whole-day part, truncated toward zero. Example: 36
                        // hours apart gives 1, and End 36 hours before Start gives -1.
                        Value = (decimal) s.Days;
                    }
                }
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Timespan

        #region Nested class Exists
        /*********************************************************************************
        *  Class AST.Exists
        *********************************************************************************/
        public class Exists : Node
        {
            #region Members
            public Parameter Parameter;
            #endregion //Members

            #region Constructors
            public Exists(int position, Parameter parameter)
                : base (Operation.Exists, position)
            {
                Parameter = parameter;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// The parameter is resolved first and its string value is then used as the name to
            /// look up, so the node asks whether the parameter named by that value exists.
            /// </summary>
            public override object Evaluate()
            {
                // Default result, kept when no parameter source is assigned; the parameter is then
                // not evaluated at all.
                Value = false;
                if (ParamEvaluator != null)
                {
                    // Resolving the parameter needs it to exist itself, otherwise
                    // UndefinedParameter is thrown before the lookup.
                    var parameter = Parameter.Evaluate();
                    if ((GetExprType(parameter) != ExprType.String))
                        ParameterTypeError (Parameter.Position, Parameter.Name, "String");
                    else
                        Value = ParamEvaluator.Exists ((string)parameter);
                }
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class Exists

        #region Nested class ExistsInList
        /*********************************************************************************
        *  Class AST.ExistsInList
        *********************************************************************************/
        public class ExistsInList : Node
        {
            #region Members
            public Parameter Parameter;
            #endregion //Members

            #region Constructors
            public ExistsInList(int position, Parameter parameter)
                : base (Operation.ExistsInList, position)
            {
                Parameter = parameter;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Resolves the parameter to a string and asks ParamEvaluator.Exists about that string,
            /// the same lookup as in Exists.
            /// </summary>
            public override object Evaluate()
            {
                // Stays false when no parameter source is assigned.
                Value = false;
                if (ParamEvaluator != null)
                {
                    var parameter = Parameter.Evaluate();
                    if ((GetExprType(parameter) != ExprType.String))
                        ParameterTypeError (Parameter.Position, Parameter.Name, "String");
                    else
                        Value = ParamEvaluator.Exists ((string)parameter);
                }
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class ExistsInList

        #region Nested class LineRef
        /*********************************************************************************
        *  Class AST.LineRef
        *********************************************************************************/
        public class LineRef : Node
        {
            /// <summary>
            /// Line number handed to the parameter source for lookup.
            /// </summary>
            public int LineNr;

            #region Constructors
            public LineRef(int position, int lineNr)
                : base(Operation.LineRef, position)
            {
                LineNr = lineNr;
            }
            #endregion //Constructors

            #region Methods
            /// <summary>
            /// Asks the parameter source for the decimal stored under LineNr; unlike Parameter, it
            /// looks the value up again on every evaluation.
            /// </summary>
            public override object Evaluate()
            {
                // Reset so a result from an earlier evaluation cannot mask a failed lookup now.
                Value = null;
                decimal ldtMinuten;
                // The out value is used only when the source is assigned and reports success.
                if (ParamEvaluator != null && ParamEvaluator.LineReference(LineNr, out ldtMinuten))
                    Value = ldtMinuten;
                // Reached when there is no source or the lookup failed; raises a line-reference
                // error naming LineNr at this node's position.
                if (Value == null)
                    Error (Position, $"Zeilenreferenz {LineNr} nicht vorhanden!");
                return Value;
            }
            #endregion //Methods
        }
        #endregion //Nested class LineRef

        #endregion //Methods
    }
    /*********************************************************************************
    *  End of class AST
    *********************************************************************************/
}

/*********************************************************************************
* END OF FILE
*********************************************************************************/
