/*
 * Holds the currency enumeration of a monetary unit. It reads that value directly from a STEP
 * record without calling a base reader and prints it after the inherited debug output.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMonetaryUnit : IfcEntity
    {
        private IfcCurrencyEnum currency;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(currency.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMONETARYUNIT"; }

        #region Getter_Setter
        public IfcCurrencyEnum Currency { 
            get { return currency; } 
        }
        #endregion Getter_Setter

        /// <summary>
        /// Calls no base reader and leaves nesting unchanged. Currency is the only attribute, so it
        /// is read with KommaParen at top level, and an unparsable name leaves the enum's zero
        /// value.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string str;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out currency);
        }
    }
}
