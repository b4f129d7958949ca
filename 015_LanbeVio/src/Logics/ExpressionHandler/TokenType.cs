using System;

namespace LanbeVio.Logics.ExpressionHandler
{
    /// <summary>
    /// Tokentyp
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// Ende
        /// </summary>
        Done,
        /// <summary>
        /// : - Doppelpunkt
        /// </summary>
        Colon,
        /// <summary>
        /// ; - Semikolon
        /// </summary>
        Semicolon,
        /// <summary>
        /// Plus-Zeichen
        /// </summary>
        Plus,
        /// <summary>
        /// Minus-Zeichen
        /// </summary>
        Minus,
        /// <summary>
        /// Sternchen (Multiplikation)
        /// </summary>
        Mult,
        /// <summary>
        /// Slash (Division)
        /// </summary>
        Div,
        /// <summary>
        /// ** - Potenz
        /// </summary>
        Power,
        /// <summary>
        /// &amp; - logisch UND
        /// </summary>
        And,
        /// <summary>
        /// | - logisch ODER
        /// </summary>
        Or,
        /// <summary>
        /// ! - not
        /// </summary>
        Not,
        /// <summary>
        /// = - gleich
        /// </summary>
        Equal,
        /// <summary>
        /// ungleich
        /// </summary>
        Unequal,
        /// <summary>
        /// größer
        /// </summary>
        Greater,
        /// <summary>
        /// größer gleich
        /// </summary>
        GreaterEqual,
        /// <summary>
        /// kleiner
        /// </summary>
        Less,
        /// <summary>
        /// kleiner gleich
        /// </summary>
        LessEqual,
        /// <summary>
        /// linke Klammer
        /// </summary>
        LeftParen,
        /// <summary>
        /// rechte Klammer
        /// </summary>
        RightParen,
        /// <summary>
        /// 123.45
        /// </summary>
        DecNumber,
        /// <summary>
        /// 123
        /// </summary>
        IntNumber,
        /// <summary>
        /// Zeichenfolge in "
        /// </summary>
        String,
        /// <summary>
        /// SA_MIN
        /// </summary>
        Parameter,
        /// <summary>
        /// Sonstige Konstanten
        /// </summary>
        Constant,
        /// <summary>
        /// Funktion
        /// </summary>
        Function,
        /// <summary>
        /// If
        /// </summary>
        If,
        /// <summary>
        /// Select
        /// </summary>
        Select,
        /// <summary>
        /// Contains
        /// </summary>
        Contains,
        /// <summary>
        /// Timespan
        /// </summary>
        Timespan,
        /// <summary>
        /// ExistsInList()
        /// </summary>
        ExistsInList,
        /// <summary>
        /// Exists()
        /// </summary>
        Exists,
        /// <summary>
        /// LineRef()
        /// </summary>
        LineRef,
        /// <summary>
        /// Comment and Whitespace come last, after every other token kind. Inserting new kinds
        /// before them renumbers them, so append new kinds after Whitespace.
        /// </summary>
        Comment,
        Whitespace
    }
}
