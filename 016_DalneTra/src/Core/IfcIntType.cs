/*
 * Integer value: attribute text is parsed with Int32.TryParse, printed as a plain number by
 * DoDebug and transferred through AddTypeInt.
 */
using System;

namespace DalneTra.Core
{
    public class IfcIntType : IfcType
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public override void DoDebug()
        {
            Console.Write("{0}", val);
        }

        public override string TypeString()
        {
            return "INTEGER";
        }

        // -----------------------------------------------------------------------------
        // Konstruktoren
        // -----------------------------------------------------------------------------
        public IfcIntType(string s)
        {
            SetVal(s);
        }

        protected override void SetVal(string s)
        {
            // A failed parse leaves val at 0, so "abc", "2.5" or an out-of-range "3000000000" all
            // become 0 and look the same as a real zero. No format provider is given, so the
            // current culture applies.
            Int32.TryParse(s, out val);
        }

        #region Transfer
        public override void AddData(IfcTransfer ts, string name)
        {
            ts.AddTypeInt(name, val);
        }
        #endregion

        // -----------------------------------------------------------------------------
        //   Private Variables
        // -----------------------------------------------------------------------------
        private int val;
    }
}
