/*
 * Adds a required predefined-type enum to a flow-terminal type and reads, prints and transfers it
 * after the base attributes. The nesting counter is raised around each base call, so the base
 * never closes the record. This class's call at nesting zero writes the closing delimiter, the
 * attached data and the entity end.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSanitaryTerminalType: IfcFlowTerminalType 
    {
        private Enums.IfcSanitaryTerminalTypeEnum predefinedType; // 	:	IfcSanitaryTerminalTypeEnum; 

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
          return "IFCSANITARYTERMINALTYPE";
        }
  
        public Enums.IfcSanitaryTerminalTypeEnum PredefinedType
        {
            get { return this.predefinedType;  }
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            // With nesting back at zero this enum ends the record, so the reader may meet the
            // closing parenthesis instead of a comma.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                // A name that does not parse leaves the default enum value, which TransferData
                // then treats as unset.
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // A false EntityBegin at top level skips every attribute, the base ones as well.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // The enum is written unless it is zero and the target ignores unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            if(ts.nesting==0) 
            {
                // TransferAttached runs only for the outermost call, just before the entity is
                // closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
