/*
 * Reads, prints and transfers an optional measurement-method label and a required list of
 * references to quantity entities. References are stored as IfcId values and resolved through
 * ifcDB only at transfer time. On transfer, each resolved quantity entity transfers itself inside
 * this property definition.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElementQuantity : IfcPropertySetDefinition
	{
		IfcLabel	methodOfMeasurement;
		SetOf_IfcPhysicalQuantity_1_n	quantities = null;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			IfcType.DebugType(methodOfMeasurement, ref ds.firstAttrib);
			bool first= true;
			// DebugListOpen decides whether the list is printed. Only then is the matching ")"
			// written after the ids.
			if (DebugListOpen(Quantities, ref ds.firstAttrib)) 
			{
				foreach (IfcId val in Quantities) 
					DebugIfcId(val, ref first);
				Console.Write(")");
			}
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() 
		{
			return "IFCELEMENTQUANTITY";
		} 

		public IfcLabel		 MethodOfMeasurement { get { return methodOfMeasurement; } }
		public SetOf_IfcPhysicalQuantity_1_n		 Quantities { get { return quantities; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attr;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	methodOfMeasurement = new IfcLabel(attr);
			}
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			// When no list is read, quantities stays null, and both DebugListOpen and the transfer
			// loop meet the null.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) 
			{
				quantities = new SetOf_IfcPhysicalQuantity_1_n();
				bool EOL = false;
				while (!EOL)
				{	IfcId temp;
					// Each element is read with KommaParen, because the last id in the list is
					// followed by the list's closing parenthesis. ReadIfcId sets EOL to stop the
					// loop there. Elements it does not return true for are not added.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out temp, ref EOL)) 
						quantities.Add(temp);
				}
				// The delimiter after the whole list is the outer one. At the top level this lets
				// the list close the record too.
				rs.reader.ReadListEnd(delim);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			if (!ts.TransferPropertyDefinition()) return;
			if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			TypeTransferData(ts, methodOfMeasurement, "MethodOfMeasurement");

			if (Quantities != null) 
			{	ts.nestingProperty= 0;
				foreach (IfcId val in Quantities) 
				{	var ifcEntity= ifcDB.GetEntity(val.DbId);
					if (ifcEntity != null) 
						ifcEntity.TransferData(ts);
				}
				ts.nestingProperty= -1;			
			}

			if (ts.nesting == 0) ts.PropertyDefinitionEnd();
		}
	}
}
