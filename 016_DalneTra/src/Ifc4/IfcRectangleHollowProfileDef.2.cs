/*
 * Extends the rectangle profile of IfcRectangleProfileDef with a required wall thickness and
 * optional inner and outer fillet radii. ReadStep reads the three values in schema order after the
 * base dimensions. DoDebug prints them after the base output, continuing the same separator flag.
 * A depth counter raised around each base call lets only the outermost class switch to the closing
 * delimiter and print the closing parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRectangleHollowProfileDef  
    public class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        // ATTRIBUTE WallThickness : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure wallThickness;
        // ATTRIBUTE InnerFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure
        private IfcNonNegativeLengthMeasure innerFilletRadius;
        // ATTRIBUTE OuterFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure
        private IfcNonNegativeLengthMeasure outerFilletRadius;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The base prints at a raised depth, so it skips the closing parenthesis that this
            // level prints at depth zero.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // wallThickness : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.wallThickness, ref ds.firstAttrib);

            // innerFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure (typedef real)
            IfcType.DebugType(this.innerFilletRadius, ref ds.firstAttrib);

            // outerFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure (typedef real)
            IfcType.DebugType(this.outerFilletRadius, ref ds.firstAttrib);

            // The record is closed once, after outerFilletRadius, the last attribute of the most
            // derived class.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRECTANGLEHOLLOWPROFILEDEF";
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure WallThickness
        {
            get { return this.wallThickness; }
        }

        //-----------------------------------------------------------

        public IfcNonNegativeLengthMeasure InnerFilletRadius
        {
            get { return this.innerFilletRadius; }
        }

        //-----------------------------------------------------------

        public IfcNonNegativeLengthMeasure OuterFilletRadius
        {
            get { return this.outerFilletRadius; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // Reading the base at a raised depth keeps its last dimension on the comma delimiter,
            // so the three values here can follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            string attrib;
            // wallThickness : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // If the required thickness is not read, the field keeps its prior value.
                this.wallThickness = new IfcPositiveLengthMeasure(attrib);
            }

            // innerFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                // The inner radius is not last, so the comma delimiter stays even at depth zero.
                this.innerFilletRadius = new IfcNonNegativeLengthMeasure(attrib);
            }

            // The switch comes only before outerFilletRadius. At depth zero the record may then
            // end with a closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // outerFilletRadius : OPTIONAL IfcNonNegativeLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                // An omitted optional radius leaves the field unchanged.
                this.outerFilletRadius = new IfcNonNegativeLengthMeasure(attrib);
            }

        }
    }
}  // DalneTra.Ifc4
