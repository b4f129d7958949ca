/*
 * Reads, prints and exports an element quantity set: an optional measurement-method label plus a
 * required list of references to physical quantity entities. Export is gated by the transfer's
 * property-definition switch and, at the top level, by PropertyDefinitionBegin. The referenced
 * quantities are then looked up in ifcDB and exported one by one, with nestingProperty set to 0.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementQuantity : IfcQuantitySet
{
    private IfcLabel methodOfMeasurement;
    private SetOf_IfcPhysicalQuantity_1_n quantities;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(methodOfMeasurement, ref ds.firstAttrib);
        bool first = true;
        if (IfcEntity.DebugListOpen(Quantities, ref ds.firstAttrib))
        {
            foreach (IfcId rep in Quantities)
                DebugIfcId(rep, ref first);
            Console.Write(")");
        }
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELEMENTQUANTITY";
	public IfcLabel MethodOfMeasurement { get { return methodOfMeasurement; } }
	public SetOf_IfcPhysicalQuantity_1_n Quantities { get { return quantities; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		string rawStr;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out rawStr))
			methodOfMeasurement = new(rawStr);
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		// quantities is created only when the list opens; otherwise it stays null, which
		// TransferData checks. The loop ends once ReadIfcId sets notFinished to true, and the
		// outer delimiter is checked only by ReadListEnd.
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
		{
			quantities = [];
			bool notFinished = false;
			while (!notFinished)
				if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref notFinished))
					quantities.Add(id);
			rs.reader.ReadListEnd(delimiter);
		}
	}
	public override void TransferData(IfcTransfer ts)
	{
		if (!ts.TransferPropertyDefinition())
			return;
		if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		IfcBase.TypeTransferData(ts, methodOfMeasurement, "MethodOfMeasurement");
		if (quantities != null)
		{
			ts.nestingProperty = 0;
			foreach (var rep in Quantities)
			{
				// An id that resolves to no entity is skipped by the null-conditional call.
				var e = ifcDB.GetEntity(rep.DbId);
				e?.TransferData(ts);
			}
			ts.nestingProperty = -1;
		}
		if (ts.nesting == 0)
			ts.PropertyDefinitionEnd();
	}
}
