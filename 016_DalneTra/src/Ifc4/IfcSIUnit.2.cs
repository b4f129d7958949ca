/*
 * Holds the optional SI prefix and the unit-name enum of an SI unit on top of the named-unit
 * attributes. ReadStep and DoDebug each run the base class first with nesting raised, then handle
 * these two values. Only the call at nesting zero closes the record or the debug line.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSIUnit: IfcNamedUnit 
    {
        private Enums.IfcSIPrefix prefix; // 	:	OPTIONAL IfcSIPrefix; 
        private Enums.IfcSIUnitName name; // 	: 	IfcSIUnitName; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(prefix.ToString("G"), ref ds.firstAttrib);
            DebugEnum(name.ToString("G"), ref ds.firstAttrib);

            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSIUNIT";
        }
  
        public Enums.IfcSIPrefix Prefix
        {
            get { return this.prefix;  }
        }

        public Enums.IfcSIUnitName Name
        {
            get { return this.name;  }
        }
   
        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting during the base read keeps the base's last attribute on a plain
            // comma, since Prefix and Name still follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out s))
            {
                // Enum.TryParse sets the field to the enum's default value when the text matches
                // no member.
                Enum.TryParse(s, out prefix);
            }

            // Name is the final attribute, so in a top-level read it may end at the record's
            // closing parenthesis.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                Enum.TryParse(s, out name);
            }
        }
   }
}
