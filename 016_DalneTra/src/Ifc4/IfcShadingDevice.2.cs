/*
 * Adds an optional shading-device-type enum to a building element, handled after the base
 * attributes in each of DoDebug, ReadStep and TransferData. Raising nesting around each base call
 * leaves the record's opening and closing to this class's top-level call.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcShadingDevice: IfcBuildingElement 
    {
        private Enums.IfcShadingDeviceTypeEnum predefinedType; // 	:	OPTIONAL IfcShadingDeviceTypeEnum; 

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
          return "IFCSHADINGDEVICE";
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

            // At top level this enum is the last attribute and may end at the closing parenthesis;
            // under a subclass it is followed by a comma.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out s))
            {
                // Unparsed text leaves the default enum value, which counts as unset in transfer.
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // A refused EntityBegin at top level ends the transfer before any attribute.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // The zero value is skipped when the target ignores unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            // Only the outermost call writes attached data and ends the entity, after all
            // attributes.
            if(ts.nesting==0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
