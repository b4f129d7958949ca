/*
 * Adds an optional predefined silencer type to the IfcFlowTreatmentDevice attributes, reading it
 * from STEP after the inherited ones, printing it for debugging and transferring it. The nesting
 * counters on the debug struct, the reader and the transfer object are raised around each base
 * call, so only the outermost call closes the output.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    public class IfcDuctSilencer : IfcFlowTreatmentDevice
    {
		IfcDuctSilencerTypeEnum predefinedType;
		public IfcDuctSilencerTypeEnum PredefinedType { get { return predefinedType; } }

		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCDUCTSILENCER";
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
			// Read remaining attributes:
			RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			string enumAttrib;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out enumAttrib))
				Enum.TryParse(enumAttrib, out predefinedType);		}
        public override void TransferData(IfcTransfer ts)
        {
            // At top level the whole entity is skipped when EntityBegin returns false. Otherwise
            // the base writes first, and this method adds attached data and EntityEnd only as the
            // outermost call.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

		#endregion boilerplate
	}

}
