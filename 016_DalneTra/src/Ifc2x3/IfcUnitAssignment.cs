/*
 * Stores the set of units given by one record. Each item is kept as an IfcUnit wrapping either a
 * reference or a named typed value. ReadStep reads that set as the only attribute, and DoDebug
 * prints it inside parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
	public class IfcUnitAssignment : IfcEntity
	{
		private SetOf_IfcUnit_1_n units;

		#region Debug
	
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(Units, ref ds.firstAttrib))
			{
				foreach (IfcUnit unit in Units)
					DebugSelect(unit, ref first);
				System.Console.Write(")");
			}
			if (ds.nesting == 0)
				System.Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCUNITASSIGNMENT"; }

		public SetOf_IfcUnit_1_n Units { get { return units; } }

		#region ReadStep

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter del = RStepDelimiter.Komma;
			// No base read happens here, so the units list is the only and last attribute and
			// closes the record when nesting is zero.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
			{
				units = new SetOf_IfcUnit_1_n();
				bool last = false;
				while (!last)
				{
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase selection, ref last))
						units.Add(new IfcUnit(selection));
				}
				rs.reader.ReadListEnd(del);
			}
		}
		#endregion
	}
}
