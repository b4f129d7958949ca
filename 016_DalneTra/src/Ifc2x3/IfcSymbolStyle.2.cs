/*
 * Adds one required select attribute, the symbol's style, to IfcPresentationStyle and prints it
 * after the base output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSymbolStyle : IfcPresentationStyle
    {
        // From: IfcSymbolStyle : IFCSYMBOLSTYLE
        // Attributes
        private IfcSymbolStyleSelect styleOfSymbol;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(styleOfSymbol, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSYMBOLSTYLE";
        }

        public IfcSymbolStyleSelect StyleOfSymbol { get { return styleOfSymbol; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so IfcPresentationStyle's last attribute ends with a comma.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // styleOfSymbol is the only attribute of this class, so it takes KommaParen at top
            // level. The returned IfcBase is wrapped in an IfcSymbolStyleSelect only if reading
            // succeeded.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out IfcBase selectOrWrappedValue)) styleOfSymbol = new IfcSymbolStyleSelect(selectOrWrappedValue);
        }
    }
}
