/*
 * Holds a required, ordered list of references to surface textures, read after the inherited
 * IfcPresentationItem attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationItem 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationItem); )
// +- IfcSurfaceStyleWithTextures 	x 	...  ( own attr: Textures (P_LIST_IfcSurfaceTexture_1_n))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceStyleWithTextures: IfcPresentationItem {

		private ListOf_IfcSurfaceTexture_1_n textures;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool first = true;
			if (DebugListOpen(Textures, ref ds.firstAttrib)) {
				foreach (var attrib in Textures) {
					DebugIfcId(attrib, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return "IFCSURFACESTYLEWITHTEXTURES";
		}

		public ListOf_IfcSurfaceTexture_1_n Textures { get { return textures; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			bool endOfAttribs = false;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// The list is this class's only attribute, so its closing delimiter is chosen before
			// the list is opened. It is KommaParen when this class is outermost, and otherwise a
			// comma so the subclass's attributes can follow.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
				textures = new ListOf_IfcSurfaceTexture_1_n();
				while (!endOfAttribs) {
					// Each element is read as an entity reference and stored as an IfcId without
					// being resolved. The loop ends when ReadIfcId sets endOfAttribs at the list's
					// closing parenthesis.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId val, ref endOfAttribs))
						textures.Add(val);
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

	} // class IfcSurfaceStyleWithTextures


} // namespace
