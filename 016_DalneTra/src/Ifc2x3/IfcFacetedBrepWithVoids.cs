/*
 * Brep solid that adds a set of closed-shell references, stored as voids, after the inherited
 * attributes. ReadStep parses the base attributes first and then the set, and DoDebug prints them
 * in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFacetedBrepWithVoids : IfcManifoldSolidBrep								// entity definition
	{
		private SetOf_IfcClosedShell_1_n voids;											// attribute 'Voids'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			bool first = true;
			if(DebugListOpen(Voids, ref ds.firstAttrib)) {
				foreach(IfcId x in Voids) DebugIfcId(x, ref first);
				Console.Write(")");
			}
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFACETEDBREPWITHVOIDS");
		}

		public SetOf_IfcClosedShell_1_n Voids { get { return voids; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised so the base reads its last attribute with Komma, because Voids
			// still follows it.
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {	voids = new SetOf_IfcClosedShell_1_n();
				bool error = false;
				while(!error) {	IfcId x;
					if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out x, ref error)) voids.Add(x);
				}
				rs.reader.ReadListEnd(delim);
			}
		}

	}
}
