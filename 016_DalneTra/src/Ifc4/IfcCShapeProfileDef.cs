/*
 * Describes a parameterized profile by four required positive length measures and an optional
 * non-negative fillet radius. ReadStep reads the five values in declared order after the base
 * attributes, and only the fillet radius, being last, may take the closing delimiter. DoDebug
 * prints them in the same order after the base. Each value is built from the raw attribute text
 * returned by the reader.
 */
using System;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifccshapeprofiledef.htm
    /// </summary>
    public class IfcCShapeProfileDef : IfcParameterizedProfileDef
    {
        IfcPositiveLengthMeasure depth; // : IfcPositiveLengthMeasure;		
        IfcPositiveLengthMeasure width; // : IfcPositiveLengthMeasure;		
        IfcPositiveLengthMeasure wallThickness; // : IfcPositiveLengthMeasure;		
        IfcPositiveLengthMeasure girth; // : IfcPositiveLengthMeasure;		
        /// <summary>
        /// Optional: stays at its default when the reader finds no value.
        /// </summary>
        IfcNonNegativeLengthMeasure internalFilletRadius; // : OPTIONAL IfcNonNegativeLengthMeasure;		

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(depth, ref ds.firstAttrib);
            IfcType.DebugType(width, ref ds.firstAttrib);
            IfcType.DebugType(wallThickness, ref ds.firstAttrib);
            IfcType.DebugType(girth, ref ds.firstAttrib);
            IfcType.DebugType(internalFilletRadius, ref ds.firstAttrib);
            // The closing parenthesis comes after the fillet radius, and only for the outermost
            // call.
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCCSHAPEPROFILEDEF"; }

		public IfcPositiveLengthMeasure Depth { get { return depth; } }
		public IfcPositiveLengthMeasure Width { get { return width; } }
		public IfcPositiveLengthMeasure WallThickness { get { return wallThickness; } }
		public IfcPositiveLengthMeasure Girth { get { return girth; } }
		public IfcNonNegativeLengthMeasure InternalFilletRadius { get { return internalFilletRadius; } }

		public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Komma stays for the four required measures, which never end the entity.
            Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
            string attribVal;
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out attribVal) )
			{
				depth = new IfcPositiveLengthMeasure(attribVal);
			}
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out attribVal) )
			{
				width = new IfcPositiveLengthMeasure(attribVal);
			}
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out attribVal) )
			{
				wallThickness = new IfcPositiveLengthMeasure(attribVal);
			}
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delim, out attribVal) )
			{
				girth = new IfcPositiveLengthMeasure(attribVal);
			}
			// At nesting 0, as when an IfcCShapeProfileDef is read directly, the radius is the
			// final attribute and uses KommaParen; a subclass reading through here keeps Komma.
			if (rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				internalFilletRadius = new IfcNonNegativeLengthMeasure(attribVal);
			}
        }
    }
}
