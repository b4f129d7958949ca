using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>The section profile type IfcUShapeProfileDef describes a profile with a U shape.</p>
    /// </summary>

    public class IfcUShapeProfileDef : IfcParameterizedProfileDef
    {
        
        private IfcPositiveLengthMeasure	            depth;
        private IfcPositiveLengthMeasure	            flangeWidth;
        private IfcPositiveLengthMeasure	            webThickness;
        private IfcPositiveLengthMeasure	            flangeThickness;
        private IfcPositiveLengthMeasure	            filletRadius;
        private IfcPositiveLengthMeasure	            edgeRadius;
        private IfcPlaneAngleMeasure	                flangeSlope;
        private IfcPositiveLengthMeasure	            centreOfGravityInX;

        /// <summary>
        /// Attributes print in the STEP attribute order, after the supertype's, so the dump reads
        /// like the source record.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call stops the supertype from closing the
            // parenthesis; only the outermost class at nesting zero writes it.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
    		IfcType.DebugType(depth, ref ds.firstAttrib);
    		IfcType.DebugType(flangeWidth, ref ds.firstAttrib);
    		IfcType.DebugType(webThickness, ref ds.firstAttrib);
    		IfcType.DebugType(flangeThickness, ref ds.firstAttrib);
    		IfcType.DebugType(filletRadius, ref ds.firstAttrib);
    		IfcType.DebugType(edgeRadius, ref ds.firstAttrib);
    		IfcType.DebugType(flangeSlope, ref ds.firstAttrib);
    		IfcType.DebugType(centreOfGravityInX, ref ds.firstAttrib);
    		// Only the most derived class sees nesting zero here and closes the record line.
    		if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCUSHAPEPROFILEDEF"; }

        // SELECT list for attributes

        public IfcPositiveLengthMeasure Depth {
            get { return depth; }
        }
        public IfcPositiveLengthMeasure FlangeWidth {
            get { return flangeWidth; }
        }
        public IfcPositiveLengthMeasure WebThickness {
            get { return webThickness; }
        }
        public IfcPositiveLengthMeasure FlangeThickness {
            get { return flangeThickness; }
        }
        public IfcPositiveLengthMeasure FilletRadius {
            get { return filletRadius; }
        }
        public IfcPositiveLengthMeasure EdgeRadius {
            get { return edgeRadius; }
        }
        public IfcPlaneAngleMeasure FlangeSlope {
            get { return flangeSlope; }
        }
        public IfcPositiveLengthMeasure CentreOfGravityInX {
            get { return centreOfGravityInX; }
        }
        /// <summary>
        /// The supertype reads its attributes first because STEP lists inherited attributes before
        /// the subtype's own, so this order must follow the schema.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // While the base reads, nesting is above zero, so the base ends its last attribute on
            // a comma instead of the closing parenthesis.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            String s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                depth = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
		        flangeWidth = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
		        webThickness = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
		        flangeThickness = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    // Optional attributes may be given as $ in the file; when nothing is read the field
		    // stays null.
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
		        filletRadius = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
		        edgeRadius = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
		        flangeSlope = new IfcPlaneAngleMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
		    // Only the last attribute of the outermost record ends with a comma followed by the
		    // closing parenthesis, so the delimiter switches just before it.
		    if (rs.reader.nesting == 0)
    		    d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
		        centreOfGravityInX = new IfcPositiveLengthMeasure(s);        // For SET, instead read List and call base.Add(value) for each simple or list item
        }
    }
}
