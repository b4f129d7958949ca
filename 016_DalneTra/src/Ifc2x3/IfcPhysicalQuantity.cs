/*
 * Base for physical quantities: reads a required name and an optional description, prints both for
 * debugging, and transfers the description. Its TransferData writes nothing when called at entity
 * nesting 0, so it contributes only when reached from an enclosing transfer.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPhysicalQuantity : IfcEntity 
    {
		private IfcLabel name;
		private IfcText description;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(name, ref ds.firstAttrib);
			IfcType.DebugType(description, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(" ... ");
            }
		}

		public override string TypeString()
        {
			return "IFCPHYSICALQUANTITY";
		}

		public IfcLabel Name { get { return name; } }
		public IfcText Description { get { return description; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			RStepDelimiter delim = RStepDelimiter.Komma;
			string sbuf;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
				name = new IfcLabel(sbuf);

			// Description ends the record when this class is read as the outermost entity.
			// Subclasses raise nesting before calling in, so for them it stays a comma-terminated
			// attribute.
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				description = new IfcText(sbuf);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting==0)
            {
                return;
            }

			base.TransferData(ts);
			IfcBase.TypeTransferData(ts, description, "Description");
		}
    }
}
