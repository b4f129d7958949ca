/*
 * Holds a geometric item whose single own attribute is a set of shells, read and printed after the
 * base attributes.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem
	{
		SetOf_IfcShell_1_n sbsmBoundary;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			bool firstItem = true;

			if (DebugListOpen(SbsmBoundary, ref ds.firstAttrib))
			{
				foreach (IfcShell item in SbsmBoundary)
				{
					DebugSelect(item, ref firstItem);
				}

				Console.Write(")");
			}

			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSHELLBASEDSURFACEMODEL";
		}

		public SetOf_IfcShell_1_n SbsmBoundary
		{
			get { return sbsmBoundary; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// With the reader's nesting raised, the base reads its attributes with plain Komma.
			// This set is the final attribute, so it gets KommaParen only at the outermost level.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter deli = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;

			if (rs.reader.ReadListBegin(RStepOccurrence.Required, deli))
			{
				sbsmBoundary = new SetOf_IfcShell_1_n();

				bool ready = false;
				while (!ready)
				{
					// Each element may be an id or a named type. It is wrapped in an IfcShell
					// before being stored, and the reader's ready flag ends the loop.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase item, ref ready))
					{
						sbsmBoundary.Add(new IfcShell(item));
					}
				}

				rs.reader.ReadListEnd(deli);
			}

		}

	}
}
