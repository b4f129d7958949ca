/*
 * Adds the optional Tag identifier after the product attributes. TransferData here writes no
 * record of its own: it runs only as part of a subclass's transfer, where the nesting is above
 * zero.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElement : IfcProduct
	{
		IfcIdentifier tag;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			IfcType.DebugType(tag, ref ds.firstAttrib);
			// Printing " ... " instead of ")" at the top level marks an object whose own class
			// closes no record.
			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString() 
		{
			return "IFCELEMENT";
		} 

		public IfcIdentifier		 Tag { get { return tag; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// Tag is this class's last attribute, so at the top level it may be followed by the
			// closing parenthesis.
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			string attr;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
			{	tag = new IfcIdentifier(attr);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			// do not use EntityBegin() / EntityEnd() for subclasses
			if (ts.nesting == 0) return;
			base.TransferData(ts);

			TypeTransferData(ts, tag, "Tag");
		}
	}
}
