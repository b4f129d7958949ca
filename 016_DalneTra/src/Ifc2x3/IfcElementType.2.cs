/*
 * Adds the optional ElementType label after the type-product attributes. It prints " ... " at the
 * top level and transfers its attributes only as part of a subclass's record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElementType : IfcTypeProduct
	{
		IfcLabel	elementType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			IfcType.DebugType(elementType, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString() 
		{
			return "IFCELEMENTTYPE";
		} 

		public IfcLabel		 ElementType { get { return elementType; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// ElementType is this class's only attribute, so when this class is outermost it may
			// end the record.
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			string attr;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	elementType = new IfcLabel(attr);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			// do not use EntityBegin() / EntityEnd() for subclasses
			if (ts.nesting == 0) return;
			base.TransferData(ts);

			// Runs after the base attributes, so ElementType comes after them in the subclass's
			// transfer.
			TypeTransferData(ts, elementType, "ElementType");
		}
	}
}
