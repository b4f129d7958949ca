/*
 * Extends the construction resource with an optional set of suppliers and an optional usage ratio.
 * ReadStep reads the base attributes at raised nesting, then the supplier list and the ratio,
 * giving the closing delimiter to the ratio at nesting zero. DoDebug prints the same attributes.
 * TransferData opens the entity at nesting zero, transfers the base part and the usage ratio, then
 * adds attached data and closes the entity.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConstructionMaterialResource : IfcConstructionResource
    {
        private SetOf_IfcActorSelect_1_n suppliers;
        private IfcRatioMeasure usageRatio;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool firstItem = true;
            if (DebugListOpen(Suppliers, ref ds.firstAttrib))
            {
                foreach (IfcActorSelect select in Suppliers)
                {
                    DebugSelect(select, ref firstItem);
                }
                Console.Write(")");
            }
            IfcType.DebugType(usageRatio, ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCCONSTRUCTIONMATERIALRESOURCE";
        }

        public SetOf_IfcActorSelect_1_n Suppliers
        {
            get { return suppliers; }
        }

        public IfcRatioMeasure UsageRatio
        {
            get { return usageRatio; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The supplier list is optional; when ReadListBegin returns false the field stays
            // null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                suppliers = new SetOf_IfcActorSelect_1_n();
                IfcBase ifcBase;
                bool hadError = false;
                // Each supplier is an id or named type wrapped as an actor select. Items are read
                // with comma-or-paren so the last can meet the list's closing paren, and the loop
                // ends only when hadError is set.
                while (!hadError)
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref hadError))
                        suppliers.Add(new IfcActorSelect(ifcBase));
                }
                // The ratio follows the list, so the list ends on the plain comma.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
            {
                usageRatio = new IfcRatioMeasure(attrib);
            }
        }

        public override void TransferData(IfcTransfer ts)
		{
			// At nesting zero this is the outermost call and owns the entity; a false EntityBegin
			// skips the transfer entirely.
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			TypeTransferData(ts, usageRatio, "UsageRatio");

			// Only the outermost call adds attached data and closes the entity, after every level
			// has added its fields.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
    }
}
