/*
 * Floating-point value that is parsed and printed with the invariant culture, so STEP text reads
 * the same under any machine locale, and is transferred through AddTypeReal.
 */
using System;
using System.Globalization;

namespace DalneTra.Core
{
    public class IfcRealType : IfcType
    {
        // -----------------------------------------------------------------------------
        // Debug-Informationen
        // -----------------------------------------------------------------------------
        public override void DoDebug()
        {
            // Invariant formatting keeps '.' as the decimal separator, so 2.5 prints as 2.5 even
            // where the locale would write 2,5.
            Console.Write("{0}", Convert.ToString(val, CultureInfo.InvariantCulture));
        }

        public override string TypeString()
        {
            return "REAL";
        }

        // -----------------------------------------------------------------------------
        // Konstruktoren
        // -----------------------------------------------------------------------------
        public IfcRealType(string s)
        {
            SetVal(s);
        }

        protected override void SetVal(string s)
        {
            // NumberStyles.Float accepts a sign, a decimal point and an exponent, so "-1.5E3"
            // gives -1500. Text that does not parse leaves val at 0.
            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out val);
        }

        #region Transfer
        public override void AddData(IfcTransfer ts, string name)
        {
            ts.AddTypeReal(name, val);
        }
        #endregion

        // -----------------------------------------------------------------------------
        //   Private Variables
        // -----------------------------------------------------------------------------
        private double val;
    }
}
