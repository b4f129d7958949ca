/*
 * Two reinforcing-element base classes read, print and transfer their STEP attributes by chaining
 * to their base classes under a shared nesting counter. Each override raises the counter before
 * calling its base and lowers it after, so a counter of 0 marks the outermost, concrete class,
 * which alone must expect the closing parenthesis after its last attribute. TransferData writes
 * nothing at nesting 0 and only adds attributes when a subclass has raised the counter.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using static DalneTra.Core.IfcType;

namespace DalneTra.Ifc4
{
	public class IfcReinforcingElement : IfcElementComponent
	{
		// Attributes

		private IfcLabel                    steelGrade;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;

			base.DoDebug(ref ds);

			ds.nesting--;

			DebugType(steelGrade, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string                  TypeString() {return "IFCREINFORCINGELEMENT";}

		public IfcLabel                         SteelGrade {get {return steelGrade;}}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;

			base.ReadStep(rs);

			rs.reader.nesting--;

			RStepDelimiter ed = RStepDelimiter.Komma;

			// SteelGrade is this class's last attribute, so it closes the record only when this
			// class is the one being read.
			if (rs.reader.nesting == 0) ed = RStepDelimiter.KommaParen;

			string v;

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, ed, out v)) steelGrade = new IfcLabel(v);


		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				return;
			base.TransferData(ts);
			TypeTransferData(ts, steelGrade, "SteelGrade");
		}
	}

	public class IfcReinforcingElementType : IfcElementComponentType
	{
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string                  TypeString() {return "IFCREINFORCINGELEMENTTYPE";}

		public override void ReadStep(IfcReadStruct rs)
		{
			base.ReadStep(rs);

		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				return;
			base.TransferData(ts);
		}
	}

}
