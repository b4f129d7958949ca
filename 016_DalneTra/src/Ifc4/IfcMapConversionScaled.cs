/*
 * Map conversion that adds separate required scale factors for the x, y and z axes. These are read
 * after all the map-conversion attributes and printed after them in debug output, with this class
 * closing the line.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcMapConversionScaled : IfcMapConversion {
		private IfcReal factorX;
		private IfcReal factorY;
		private IfcReal factorZ;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(factorX, ref ds.firstAttrib);
			IfcType.DebugType(factorY, ref ds.firstAttrib);
			IfcType.DebugType(factorZ, ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCMAPCONVERSIONSCALED"; 
		}

		public IfcReal FactorX { 
			get { return factorX; }
		}

		public IfcReal FactorY { 
			get { return factorY; }
		}

		public IfcReal FactorZ { 
			get { return factorZ; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			// Reading a top-level entity: nesting rises to 1, so the base reads scale with a plain
			// comma. Back at 0 here, factorX and factorY use commas and factorZ closes the record.
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string factorXText)) { 
				factorX = new IfcReal(factorXText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string factorYText)) { 
				factorY = new IfcReal(factorYText);
			}
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string factorZText)) { 
				factorZ = new IfcReal(factorZText);
			}
		}


	}
}
