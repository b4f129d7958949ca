/*
 * Adds an optional sensor-type enum to a distribution control element and reads, prints and
 * transfers it after the base attributes. The nesting counter is raised around every base call, so
 * only this class's top-level call closes the record, writes attached data and ends the entity.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSensor: IfcDistributionControlElement 
    {
        private Enums.IfcSensorTypeEnum predefinedType; // 	:	OPTIONAL IfcSensorTypeEnum; 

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
          return "IFCSENSOR";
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

            // Example: a top-level read starts at nesting 0, raises it to 1 for the base and
            // returns to 0 here. The single enum then uses KommaParen, because it ends the record.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out s))
            {
                // A value that fails to parse leaves the default enum value, which transfer may
                // then skip as unset.
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin refuses the entity, nothing of it is written.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // A zero enum is omitted only when the target asks to ignore unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            // Closing happens once, after base and own attributes, in the outermost call.
            if(ts.nesting==0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
