/*
 * Reads, debug-prints and transfers a pipe fitting type, adding one predefined-type enumeration to
 * the flow fitting type it extends. The base handles inherited attributes with the nesting counter
 * raised. The enum is the final attribute, and transfer writes it between the outermost
 * EntityBegin and the TransferAttached and EntityEnd pair.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPipeFittingType : IfcFlowFittingType 
    {
		private IfcPipeFittingTypeEnum predefinedType;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPIPEFITTINGTYPE";
		}

		public IfcPipeFittingTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;

			string sbuf;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out sbuf))
            {
                // Parsing into a local and then assigning behaves like parsing into the field: on
                // failure the local holds the enum's default value, which still replaces
                // predefinedType.
                System.Enum.TryParse(sbuf, out IfcPipeFittingTypeEnum pfte);
                predefinedType = pfte;
            }
		}

		public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting==0)
            {
                if(!ts.EntityBegin(TypeString())) return;
            }

			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
            if ((!ts.IgnoreEnumsNotSet())||(predefinedType!=IfcPipeFittingTypeEnum.NOTDEFINED))
            {
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting==0)
            {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
    }
}
