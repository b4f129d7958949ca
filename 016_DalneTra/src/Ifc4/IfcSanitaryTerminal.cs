/*
 * Represents a sanitary terminal entity that extends a flow terminal with one PredefinedType enum
 * attribute. DoDebug, ReadStep and TransferData each hand the inherited attributes to the base
 * class first, with a nesting counter raised. They then handle the enum, so only the outermost,
 * most derived call opens and closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSanitaryTerminal: IfcFlowTerminal
    {
        /// <summary>
        /// Stays at value 0 when the optional attribute is missing. It is also reset to 0 when its
        /// text fails to parse, because Enum.TryParse writes the default on failure.
        /// </summary>
        private IfcSanitaryTerminalTypeEnum predefinedType;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	}


        public override string TypeString()
        {
            return "IFCSANITARYTERMINAL";
        }


        // Getters
        public IfcSanitaryTerminalTypeEnum PredefinedType { get { return this.predefinedType; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
            	if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

	        String localString;

	        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out localString))
	            Enum.TryParse<IfcSanitaryTerminalTypeEnum>(localString, out this.predefinedType);
        }


        public override void TransferData(IfcTransfer ts)
        {
	        if (ts.nesting == 0) { if (ts.EntityBegin(TypeString()) == false) return; }
	        ts.nesting++;
	        base.TransferData(ts);
	        ts.nesting--;

            // With unset enums ignored, value 0 is left out, whether it came from a missing
            // attribute or from text that failed to parse.
            if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
                ts.AddEnum ("PredefinedType", this.predefinedType.ToString("G"));

	        if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }

    

}
