/*
 * Reads, debug-prints and transfers a quantity that groups other physical quantities, with a
 * required discrimination label and optional quality and usage labels. The member quantities are
 * kept as ids; during transfer each is looked up in the entity database and asked to transfer
 * itself. Transfer uses the property nesting counter rather than the entity one. It is gated by
 * TransferProperty, and only the outermost call opens the block with PropertyBegin and closes it
 * with PropertyEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcPhysicalComplexQuantity : IfcPhysicalQuantity 
    {
		private SetOf_IfcPhysicalQuantity_1_n hasQuantities;
		private IfcLabel discrimination;
		private IfcLabel quality;
		private IfcLabel usage;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstItem = true;
			if (IfcEntity.DebugListOpen(HasQuantities, ref ds.firstAttrib))
            {
				foreach (IfcId id in HasQuantities)
					DebugIfcId(id, ref firstItem);
				System.Console.Write(")");
			}
			IfcType.DebugType(discrimination, ref ds.firstAttrib);
			IfcType.DebugType(quality, ref ds.firstAttrib);
			IfcType.DebugType(usage, ref ds.firstAttrib);

            if (ds.nesting==0)
            {
				System.Console.WriteLine(")");
            }
		}

		public override string TypeString()
        {
			return "IFCPHYSICALCOMPLEXQUANTITY";
		}

		public SetOf_IfcPhysicalQuantity_1_n HasQuantities { get { return hasQuantities; } }
		public IfcLabel Discrimination { get { return discrimination; } }
		public IfcLabel Quality { get { return quality; } }
		public IfcLabel Usage { get { return usage; } }

		public override void ReadStep(IfcReadStruct rs)
        {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
			string sbuf;
			// The member list is required. Its items are read with the list-item delimiter until
			// ReadIfcId reports the last one, and ReadListEnd consumes the comma after the list,
			// since more attributes follow.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
				hasQuantities = new SetOf_IfcPhysicalQuantity_1_n();
				bool lastattrib = false;
				while (!lastattrib)
                {
					IfcId tmpid;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out tmpid, ref lastattrib))
						hasQuantities.Add(tmpid);
				}
				rs.reader.ReadListEnd(delim);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out sbuf))
				discrimination = new IfcLabel(sbuf);

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				quality = new IfcLabel(sbuf);

			// Usage is the last attribute, so only usage may end at the closing parenthesis.
			if (rs.reader.nesting==0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out sbuf))
				usage = new IfcLabel(sbuf);

		}

		public override void TransferData(IfcTransfer ts)
        {
            if(!ts.TransferProperty())
            {
                return;
            }

            if (ts.nestingProperty==0)
            {
                if (!ts.PropertyBegin(TypeString(), this.Name.Val))
                {
                    return;
                }
            }

			ts.nestingProperty++;
			base.TransferData(ts);
			ts.nestingProperty--;
            if (hasQuantities != null)
            {
				// Zeroing the counter makes each member transfer as if it were outermost, so a
				// member that checks nestingProperty opens and closes its own property block. For
				// example, a nested complex quantity would call PropertyBegin itself.
				int nestingBefore = ts.nestingProperty;
				ts.nestingProperty = 0;
                foreach (IfcId oneId in HasQuantities)
                {
                    Core.IfcEntity pe = ifcDB.GetEntity(oneId.DbId);
                    if (pe != null)
                    {
                        pe.TransferData(ts);
                    }
                }
				// Restored to its earlier value; a member without a matching entity in the database
				// is skipped.
				ts.nestingProperty = nestingBefore;
			}
			IfcBase.TypeTransferData(ts, discrimination, "Discrimination");
			IfcBase.TypeTransferData(ts, quality, "Quality");
			IfcBase.TypeTransferData(ts, usage, "Usage");

            if (ts.nestingProperty==0)
            {
				ts.PropertyEnd();
			}
		}
    }
}
