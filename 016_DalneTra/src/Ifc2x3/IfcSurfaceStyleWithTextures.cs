/*
 * Holds one ordered list of texture references, stored as ids and never resolved here. ReadStep
 * fills the list, and DoDebug prints it as a parenthesised group.
 */
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	public class IfcSurfaceStyleWithTextures : IfcEntity {
		private ListOf_IfcSurfaceTexture_1_n textures;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			bool first;
			first = true;
			// Entries are separated by the local first flag.
			if (IfcEntity.DebugListOpen(Textures, ref ds.firstAttrib)) {
				foreach (IfcId item in Textures) {
					DebugIfcId(item, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) {
				Console.WriteLine(")");
			}
		}

		public override string TypeString() {
			return "IFCSURFACESTYLEWITHTEXTURES";
		}

		/// <summary>
		/// The set of textures to be used in the interpolation.
		/// </summary>
		public ListOf_IfcSurfaceTexture_1_n Textures { get { return textures; } }

		public override void ReadStep(IfcReadStruct rs) {
			// Textures is the only attribute and ReadStep calls no base reader, so at top level it
			// also ends the entity.
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, del)) {
				textures = new ListOf_IfcSurfaceTexture_1_n();
				bool last = false;
				while (!last) {
					IfcId id;
					// last turns true once the list's closing parenthesis is read, which ends the
					// loop.
					if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref last)) {
						textures.Add(id);
					}
				}
				rs.reader.ReadListEnd(del);
			}
		}

	}

}
