/*
 * Adds three required lengths, XLength, YLength and Height, to the data of IfcCsgPrimitive3D for a
 * rectangular pyramid. ReadStep reads them in that order after the base attributes. DoDebug prints
 * them in the same order after the base output. In both passes a depth counter is raised around
 * the base call, so only the outermost call switches to the record-closing delimiter and prints
 * the closing parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRectangularPyramid  
    public class IfcRectangularPyramid : IfcCsgPrimitive3D
    {
        // ATTRIBUTE XLength : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure xLength;
        // ATTRIBUTE YLength : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure yLength;
        // ATTRIBUTE Height : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure height;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The base prints one level deeper and skips the closing parenthesis. With an entry
            // depth of 0, the base sees 1.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // xLength : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.xLength, ref ds.firstAttrib);

            // yLength : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.yLength, ref ds.firstAttrib);

            // height : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.height, ref ds.firstAttrib);

            // The closing parenthesis is printed once, at depth zero, after Height.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRECTANGULARPYRAMID";
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure XLength
        {
            get { return this.xLength; }
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure YLength
        {
            get { return this.yLength; }
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure Height
        {
            get { return this.height; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // The base reads at a raised depth, so its last attribute keeps the comma delimiter
            // and the record stays open.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            string attrib;
            // xLength : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // XLength and YLength are not last, so both use the comma delimiter whatever the
                // depth.
                this.xLength = new IfcPositiveLengthMeasure(attrib);
            }

            // yLength : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.yLength = new IfcPositiveLengthMeasure(attrib);
            }

            // The switch sits just before Height, the last attribute, so only Height may be
            // followed by the record's closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // height : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // If Height is not read, the field keeps its previous value.
                this.height = new IfcPositiveLengthMeasure(attrib);
            }

        }
    }
}  // DalneTra.Ifc4
