/*
 * Represents the type object for sanitary terminals, extending a flow terminal type with a
 * PredefinedType enum. It follows the same debug, read and transfer pattern as the occurrence
 * class: base attributes first under a raised nesting counter, then the enum. Opening and closing
 * the record is left to the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSanitaryTerminalType: IfcFlowTerminalType
    {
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
            return "IFCSANITARYTERMINALTYPE";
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

	        // The enum is read as Required here. It is the last attribute, so at nesting 0 it
	        // takes the KommaParen delimiter that the outermost class uses for its final
	        // attribute.
	        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out localString))
	            Enum.TryParse<IfcSanitaryTerminalTypeEnum>(localString, out this.predefinedType);
        }


        public override void TransferData(IfcTransfer ts)
        {
	        if (ts.nesting == 0) { if (ts.EntityBegin(TypeString()) == false) return; }
	        ts.nesting++;
	        base.TransferData(ts);
	        ts.nesting--;

            // Enum value 0 is skipped when unset enums are to be ignored.
            if (ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
                ts.AddEnum ("PredefinedType", this.predefinedType.ToString("G"));

	        if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }

    

}
