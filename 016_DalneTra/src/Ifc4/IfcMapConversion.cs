/*
 * Map conversion coordinate operation with eastings, northings and orthogonal height offsets, plus
 * an optional x-axis abscissa, x-axis ordinate and scale. All six are plain measure values built
 * directly from attribute text rather than references, so no database lookups happen.
 * IfcMapConversionScaled derives from this class and reads three more factors after these.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcMapConversion : IfcCoordinateOperation {
		private IfcLengthMeasure eastings;
		private IfcLengthMeasure northings;
		private IfcLengthMeasure orthogonalHeight;
		private IfcReal xAxisAbscissa;
		private IfcReal xAxisOrdinate;
		private IfcReal scale;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(eastings, ref ds.firstAttrib);
			IfcType.DebugType(northings, ref ds.firstAttrib);
			IfcType.DebugType(orthogonalHeight, ref ds.firstAttrib);
			IfcType.DebugType(xAxisAbscissa, ref ds.firstAttrib);
			IfcType.DebugType(xAxisOrdinate, ref ds.firstAttrib);
			IfcType.DebugType(scale, ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCMAPCONVERSION"; 
		}

		public IfcLengthMeasure Eastings { 
			get { return eastings; }
		}

		public IfcLengthMeasure Northings { 
			get { return northings; }
		}

		public IfcLengthMeasure OrthogonalHeight { 
			get { return orthogonalHeight; }
		}

		public IfcReal XAxisAbscissa { 
			get { return xAxisAbscissa; }
		}

		public IfcReal XAxisOrdinate { 
			get { return xAxisOrdinate; }
		}

		public IfcReal Scale { 
			get { return scale; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			// The three offsets are required. Each field is set only when the reader returns text,
			// and stays null otherwise.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string eastingsText)) { 
				eastings = new IfcLengthMeasure(eastingsText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string northingsText)) { 
				northings = new IfcLengthMeasure(northingsText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, 
				del, out string orthogonalHeightText)) { 
				orthogonalHeight = 
					new IfcLengthMeasure(orthogonalHeightText);
			}
			// The x-axis pair and the scale are optional. An omitted value leaves its field null,
			// because no substitute value is assigned.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, 
				del, out string xAxisAbscissaText)) { 
				xAxisAbscissa = new IfcReal(xAxisAbscissaText);
			}
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, 
				del, out string xAxisOrdinateText)) { 
				xAxisOrdinate = new IfcReal(xAxisOrdinateText);
			}
			// scale ends the record only when this is the outermost reader. Under
			// IfcMapConversionScaled, nesting is 1 here, so a comma is expected before factorX.
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, 
				del, out string scaleText)) { 
				scale = new IfcReal(scaleText);
			}
		}


	}
}
