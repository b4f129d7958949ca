/*
 * Holds a structural connection condition with three optional length measures, SlippageX,
 * SlippageY and SlippageZ, read after the base attributes. DoDebug prints them in the same order.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcSlippageConnectionCondition : IfcStructuralConnectionCondition
	{
		IfcLengthMeasure slippageX;
		IfcLengthMeasure slippageY;
		IfcLengthMeasure slippageZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(slippageX, ref ds.firstAttrib);
			IfcType.DebugType(slippageY, ref ds.firstAttrib);
			IfcType.DebugType(slippageZ, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSLIPPAGECONNECTIONCONDITION";
		}

		public IfcLengthMeasure SlippageX
		{
			get { return slippageX; }
		}

		public IfcLengthMeasure SlippageY
		{
			get { return slippageY; }
		}

		public IfcLengthMeasure SlippageZ
		{
			get { return slippageZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// X and Y keep plain Komma because further attributes follow them. A measure that is
			// absent leaves its field unset.
			RStepDelimiter deli = RStepDelimiter.Komma;

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string a))
			{
				slippageX = new IfcLengthMeasure(a);
			}

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string b))
			{
				slippageY = new IfcLengthMeasure(b);
			}

			// Z is the last attribute, so it alone switches to KommaParen, and only when this
			// class is the outermost reader.
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string c))
			{
				slippageZ = new IfcLengthMeasure(c);
			}

		}

	}
}
