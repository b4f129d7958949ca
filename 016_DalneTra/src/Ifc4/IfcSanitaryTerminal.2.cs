/*
 * Adds an optional predefined-type enum to a flow terminal and handles it in three passes: debug
 * printing, STEP reading and transfer to an IfcTransfer target. Each pass runs the base class
 * first with the nesting counter raised, then handles this attribute. Only the call at nesting
 * zero opens or closes the record, so the most derived class owns the begin and the end.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSanitaryTerminal: IfcFlowTerminal 
    {
        private Enums.IfcSanitaryTerminalTypeEnum predefinedType; // 	:	OPTIONAL IfcSanitaryTerminalTypeEnum; 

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
          return "IFCSANITARYTERMINAL";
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

            // PredefinedType is the only attribute here, so in a top-level read it is the last
            // one. Example: nesting goes 0 to 1 for the base, back to 0, and the delimiter becomes
            // KommaParen.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out s))
            {
                Enum.TryParse(s, out predefinedType);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // At top level the whole transfer stops, base attributes included, if EntityBegin
            // returns false.
            if ( ts.nesting == 0 && ! ts.EntityBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // The zero enum value counts as unset and is skipped when the target asks to ignore
            // unset enums.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            

            // Attached data and the entity end are written once, by the outermost call, after
            // every attribute.
            if(ts.nesting==0) 
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
