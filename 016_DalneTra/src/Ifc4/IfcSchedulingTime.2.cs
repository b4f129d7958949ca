/*
 * Reads and debug-prints three optional attributes: a label name, a data-origin enum and a
 * user-defined origin label. Unlike the other entities here, ReadStep calls no base reader, so
 * these are the first attributes of the record. A subclass that reads them with nesting raised
 * keeps the last one on a plain comma.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSchedulingTime: IfcEntity 
    {
        private IfcLabel name; // 	: 	OPTIONAL IfcLabel; 
        private Enums.IfcDataOriginEnum dataOrigin; // 	:	OPTIONAL IfcDataOriginEnum; 
        private IfcLabel userDefinedDataOrigin; // 	: 	OPTIONAL IfcLabel; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            DebugEnum(dataOrigin.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedDataOrigin, ref ds.firstAttrib);

            // The top-level debug line ends with " ... " rather than the ")" the other entities
            // print.
            if(ds.nesting==0) Console.WriteLine(" ... ");

        }
   
        public override string TypeString()
        {
          return "IFCSCHEDULINGTIME";
        }
  
        public IfcLabel Name
        {
            get { return this.name;  }
        }

        public Enums.IfcDataOriginEnum DataOrigin
        {
            get { return this.dataOrigin;  }
        }

        public IfcLabel UserDefinedDataOrigin
        {
            get { return this.userDefinedDataOrigin;  }
        }

   
        /// <summary>
        /// Nesting is left as the caller set it. A derived class that raised it makes the last read
        /// below use a comma, while a top-level read lets that attribute end the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d =  RStepDelimiter.Komma;

            string s;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
            {
                // A label is built only when the reader returns an attribute; otherwise the field
                // is left unchanged.
                name = new IfcLabel(s);
            }

            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out s))
            {
                Enum.TryParse(s, out dataOrigin);
            }

            // UserDefinedDataOrigin is the last attribute of this class.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
            {
                userDefinedDataOrigin = new IfcLabel(s);
            }
        }
   }
}
