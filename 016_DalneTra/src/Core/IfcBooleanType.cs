/*
 * Three-state boolean value. Text like .T. or .F. from the STEP reader becomes TRUE or FALSE, and
 * null or empty text becomes not_set. DoDebug prints the state back in STEP notation, and AddData
 * sends it to IfcTransfer as a bool or as not set.
 */
using System;

namespace DalneTra.Core
{

    public class IfcBooleanType : IfcType
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public override void DoDebug()
        {
            if (val == IfcBooleanEnum.TRUE)
                Console.Write(".T.");
            else if (val == IfcBooleanEnum.FALSE)
                Console.Write(".F.");
            else
                Console.Write("$");       // not_set
        }

        public override string TypeString()
        {
            return "IFCBOOLEAN";
        }

        // -----------------------------------------------------------------------------
        // Konstruktoren
        // -----------------------------------------------------------------------------
        public IfcBooleanType(string s)
        {
            SetVal(s);
        }

        protected override void SetVal(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                val = IfcBooleanEnum.not_set;
                return;
            }
            // Dots are removed and only the first remaining letter, uppercased, decides: ".T.",
            // "t" and "TRUE" all give TRUE. Any other letter leaves val as it was.
            char ch = Char.ToUpper(s.Replace(".", "")[0]);
            if (ch == 'T')
                val = IfcBooleanEnum.TRUE;
            else if (ch == 'F')
                val = IfcBooleanEnum.FALSE;
        }

        #region Transfer
        public override void AddData(IfcTransfer ts, string name)
        {
            // Only TRUE and FALSE become bool entries; not_set, and any value left by an
            // unrecognised letter, goes through AddTypeNotSet.
            if (val == IfcBooleanEnum.TRUE)
                ts.AddTypeBoolean(name, true);
            else if (val == IfcBooleanEnum.FALSE)
                ts.AddTypeBoolean(name, false);
            else
                ts.AddTypeNotSet(name);
        }
        #endregion

        // -----------------------------------------------------------------------------
        //   Private Variables
        // -----------------------------------------------------------------------------
        private IfcBooleanEnum val;
    }
}
