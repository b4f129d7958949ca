/*
 * Adds a radius to the constructive solid geometry primitive it extends, reading it from STEP and
 * printing it for debugging.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSphere : IfcCsgPrimitive3D
    {
        /*
         ENTITY IfcSphere 
      SUBTYPE OF ( IfcCsgPrimitive3D );   
         Radius : IfcPositiveLengthMeasure;
		*/
        IfcPositiveLengthMeasure radius;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The radius is printed after every inherited attribute, in record order.
            IfcType.DebugType(radius, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSPHERE";
        }

        public IfcPositiveLengthMeasure Radius { get { return radius; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            // Radius is the only attribute of its own, so at the outermost level it is read with
            // the closing-parenthesis delimiter. Under a subclass a comma follows.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string sbuf))
                radius = new IfcPositiveLengthMeasure(sbuf);
        }
    }
}
