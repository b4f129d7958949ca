/*
 * Holds one set of shells, each read as either an entity id or a named type and wrapped as
 * IfcShell. Reading and printing handle the base attributes first under a raised nesting counter,
 * and only the outermost call closes the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcShellBasedSurfaceModel), "DalneTra.Ifc2x3.IfcShellBasedSurfaceModel")]
	public class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem 
	{
		private SetOf_IfcShell_1_n	sbsmBoundary;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(sbsmBoundary,   ref ds.firstAttrib))
			{
				foreach (IfcShell  t in sbsmBoundary) DebugSelect(t,   ref first);
				Console.Write(")");
			}
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSHELLBASEDSURFACEMODEL"; }
		public SetOf_IfcShell_1_n SbsmBoundary { get { return sbsmBoundary; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The set is this type's only attribute and therefore the last one, so the delimiter
			// is decided before it is read.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute SbsmBoundary
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				sbsmBoundary = new SetOf_IfcShell_1_n();
				bool eol = false;
				while(!eol)
				{
					IfcBase ifcBase;
					// Items are read until the reader sets eol. Each returned value is wrapped as
					// IfcShell before it is added, and items that are not returned are skipped.
					if(this.ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen,  out ifcBase, ref eol))
						sbsmBoundary.Add(new IfcShell(ifcBase));
				}
				rs.reader.ReadListEnd(delimiter);
			}
		} //ReadStep()
	} // IfcShellBasedSurfaceModel
} // Ifc2x3
