/*
 * Adds the two required side lengths of a rectangle profile to the data of
 * IfcParameterizedProfileDef. ReadStep reads XDim and then YDim after the base attributes, and
 * DoDebug prints them in that order. Both passes raise a depth counter around the base call. That
 * lets this class, or a subclass such as IfcRectangleHollowProfileDef that calls it at a raised
 * depth, decide which level ends the record.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRectangleProfileDef  
    public class IfcRectangleProfileDef : IfcParameterizedProfileDef
    {
        // ATTRIBUTE XDim : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure xDim;
        // ATTRIBUTE YDim : IfcPositiveLengthMeasure
        private IfcPositiveLengthMeasure yDim;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            // The base runs one level deeper, so it leaves the closing parenthesis to this level.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // xDim : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.xDim, ref ds.firstAttrib);

            // yDim : IfcPositiveLengthMeasure (typedef real)
            IfcType.DebugType(this.yDim, ref ds.firstAttrib);

            // Only the outermost level closes the record. When a subclass calls in, the depth is
            // nonzero and the subclass prints it instead.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRECTANGLEPROFILEDEF";
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure XDim
        {
            get { return this.xDim; }
        }

        //-----------------------------------------------------------

        public IfcPositiveLengthMeasure YDim
        {
            get { return this.yDim; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // The raised depth keeps the base's last attribute on the comma delimiter.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            string attrib;
            // xDim : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                this.xDim = new IfcPositiveLengthMeasure(attrib);
            }

            // YDim is last here. At depth zero it may end the record, but when a subclass reads
            // more attributes the depth is nonzero and the comma stays.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // yDim : IfcPositiveLengthMeasure (typedef real)
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib))
            {
                // If the value is not read, yDim keeps whatever it held before.
                this.yDim = new IfcPositiveLengthMeasure(attrib);
            }

        }
    }
}  // DalneTra.Ifc4
