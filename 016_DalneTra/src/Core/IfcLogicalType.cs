/*
 * Four-state logical value. Text such as .T., .F. or .U. becomes TRUE, FALSE or UNKNOWN, and null
 * or empty text becomes not_set. DoDebug prints the STEP form back, and AddData maps the state
 * onto IfcTransfer.LogicalEnum or a not-set entry.
 */
using System;

namespace DalneTra.Core
{
    public class IfcLogicalType : IfcType
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public override void DoDebug()
        {
            if (val == IfcLogicalEnum.TRUE)
                Console.Write(".T.");
            else if (val == IfcLogicalEnum.FALSE)
                Console.Write(".F.");
            else if (val == IfcLogicalEnum.UNKNOWN)
                Console.Write(".U.");
            else
                Console.Write("$");       // not_set
        }

        public override string TypeString()
        {
            return "IFCLOGICAL";
        }

        // -----------------------------------------------------------------------------
        // Konstruktoren
        // -----------------------------------------------------------------------------
        public IfcLogicalType(string s)
        {
            SetVal(s);
        }

        protected override void SetVal(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                val = IfcLogicalEnum.not_set;
                return;
            }
            // Only the first letter left after removing the dots counts, uppercased: ".u." and
            // "UNKNOWN" give UNKNOWN, and ".f." gives FALSE. Any other letter leaves val
            // unchanged.
            char ch = Char.ToUpper(s.Replace(".", "")[0]);
            if (ch == 'T')
                val = IfcLogicalEnum.TRUE;
            else if (ch == 'F')
                val = IfcLogicalEnum.FALSE;
            else if (ch == 'U')
                val = IfcLogicalEnum.UNKNOWN;
        }

        #region Transfer
        public override void AddData(IfcTransfer ts, string name)
        {
            // Each of the three set states maps to the IfcTransfer.LogicalEnum member of the same
            // name. not_set and any other value go through AddTypeNotSet, so UNKNOWN and a missing
            // value stay distinct in the output.
            if (val == IfcLogicalEnum.TRUE)
                ts.AddTypeLogical(name, IfcTransfer.LogicalEnum.TRUE);
            else if (val == IfcLogicalEnum.FALSE)
                ts.AddTypeLogical(name, IfcTransfer.LogicalEnum.FALSE);
            else if (val == IfcLogicalEnum.UNKNOWN)
                ts.AddTypeLogical(name, IfcTransfer.LogicalEnum.UNKNOWN);
            else
                ts.AddTypeNotSet(name);
        }
        #endregion

        // -----------------------------------------------------------------------------
        //   Private Variables
        // -----------------------------------------------------------------------------
        private IfcLogicalEnum val;
    }
}
