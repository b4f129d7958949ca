/*
 * Adds three optional length offsets, in X, Y and Z, to a connection point geometry. They are read
 * in that order after the base attributes and printed for debugging in the same order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcConnectionPointEccentricity : IfcConnectionPointGeometry
    {
        private IfcLengthMeasure eccentricityInX;
        private IfcLengthMeasure eccentricityInY;
        private IfcLengthMeasure eccentricityInZ;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(eccentricityInX, ref ds.firstAttrib);
            IfcType.DebugType(eccentricityInY, ref ds.firstAttrib);
            IfcType.DebugType(eccentricityInZ, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCONNECTIONPOINTECCENTRICITY";
        }

        public IfcLengthMeasure EccentricityInX => eccentricityInX;

        public IfcLengthMeasure EccentricityInY => eccentricityInY;

        public IfcLengthMeasure EccentricityInZ => eccentricityInZ;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            // Each offset is optional; when the read reports no value, its field stays unassigned.
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val)) { eccentricityInX = new IfcLengthMeasure(val); }
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val)) { eccentricityInY = new IfcLengthMeasure(val); }
            // Z is last and takes the closing delimiter only when this class is outermost. For
            // example, at nesting 0 the X and Y values end in commas and Z ends with the entity's
            // parenthesis.
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val)) { eccentricityInZ = new IfcLengthMeasure(val); }

        }
        }





}
