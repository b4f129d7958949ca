/*
 * Adds a required shading-device-type enum to a building element type, handled after the base
 * attributes when debugging, reading STEP and transferring. Each base call runs with nesting
 * raised, so this class's top-level call alone closes the record and writes the entity end.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcShadingDeviceType: IfcBuildingElementType 
    {
        private Enums.IfcShadingDeviceTypeEnum predefinedType; // 	:	IfcShadingDeviceTypeEnum; 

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
          return "IFCSHADINGDEVICETYPE";
        }
  
        public Enums.IfcShadingDeviceTypeEnum PredefinedType
        {
            get { return this.predefinedType;  }
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            // As the last attribute of a top-level record, the enum is read with the
            // comma-or-parenthesis delimiter.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                // Text that does not parse leaves the default enum value in place.
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin returns false at top level, no attribute is transferred.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // A zero enum is written only when the target does not ignore unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            // The attached data and the entity end follow all attributes and are written once, by
            // the outermost call.
            if(ts.nesting==0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
