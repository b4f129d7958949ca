/*
 * Holds the surface or face surface on the relating element and an optional one on the related
 * element, read after the base attributes and printed by DoDebug. Raising the nesting counter
 * around each base call keeps the base part from closing the record. Only the call at nesting zero
 * writes the closing paren or reads the closing delimiter.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
	public class IfcConnectionSurfaceGeometry : IfcConnectionGeometry
	{
		private IfcSurfaceOrFaceSurface surfaceOnRelatingElement;
		private IfcSurfaceOrFaceSurface surfaceOnRelatedElement;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugSelect(surfaceOnRelatingElement, ref ds.firstAttrib);
			DebugSelect(surfaceOnRelatedElement, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCCONNECTIONSURFACEGEOMETRY";
		}

		public IfcSurfaceOrFaceSurface SurfaceOnRelatingElement
		{
			get { return surfaceOnRelatingElement; }
		}

		public IfcSurfaceOrFaceSurface SurfaceOnRelatedElement
		{
			get { return surfaceOnRelatedElement; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter endDelimiter = RStepDelimiter.Komma;
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, endDelimiter, out IfcBase ifcBase))
			{
				surfaceOnRelatingElement = new IfcSurfaceOrFaceSurface(ifcBase);
			}
			// Only the second surface may end the record, and only when no subclass reads further
			// attributes after it.
			if (rs.reader.nesting == 0)
			{
				endDelimiter = RStepDelimiter.KommaParen;
			}
			if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, endDelimiter, out ifcBase))
			{
				surfaceOnRelatedElement = new IfcSurfaceOrFaceSurface(ifcBase);
			}
		}


    }
}
