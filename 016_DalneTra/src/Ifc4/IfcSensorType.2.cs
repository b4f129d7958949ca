/*
 * Adds a required sensor-type enum to a distribution control element type. It is read, printed and
 * transferred after the base attributes, with nesting raised around each base call. The call at
 * nesting zero therefore writes the closing delimiter, the attached data and the entity end.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSensorType: IfcDistributionControlElementType 
    {
        private Enums.IfcSensorTypeEnum predefinedType; // 	:	IfcSensorTypeEnum; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSENSORTYPE";
        }
  
        public Enums.IfcSensorTypeEnum PredefinedType
        {
            get { return this.predefinedType;  }
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            // The enum is the only attribute here, so at top level it is the one that meets the
            // closing parenthesis.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                // A name that does not parse leaves the default value, which transfer may skip as
                // unset.
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // A top-level transfer stops before any attribute when EntityBegin returns false.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // The enum is written unless it is zero and the target ignores unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            if(ts.nesting==0) 
            {
                // Attached data is written only by the outermost call, before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
