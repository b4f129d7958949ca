/*
 * Holds the optional name and data-origin attributes of scheduling time records. It derives
 * directly from IfcEntity and reads its three attributes in STEP order without a base call, so it
 * never raises the reader's nesting counter. Only the final attribute's delimiter depends on the
 * nesting level set by the caller.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSchedulingTime: IfcEntity
    {
        private IfcLabel name = null;
        /// <summary>
        /// Ends up as value 0 when the attribute is absent, or when Enum.TryParse fails on its
        /// text.
        /// </summary>
        private IfcDataOriginEnum dataOrigin;
        private IfcLabel userDefinedDataOrigin = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugType(name, ref ds.firstAttrib);
	        DebugEnum(dataOrigin.ToString("G"), ref ds.firstAttrib);
	        DebugType(userDefinedDataOrigin, ref ds.firstAttrib);
	        if (ds.nesting == 0) {
   	            Console.WriteLine(" ... ");
	        }
	}


        public override string TypeString()
        {
            return "IFCSCHEDULINGTIME";
        }


        // Getters
        public IfcLabel Name { get { return this.name; } }
        public IfcDataOriginEnum DataOrigin { get { return this.dataOrigin; } }
        public IfcLabel UserDefinedDataOrigin { get { return this.userDefinedDataOrigin; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        var delim = RStepDelimiter.Komma;
	        String localString;

	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out localString))
	            this.name = new IfcLabel (localString);
	        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out localString))
	            Enum.TryParse<IfcDataOriginEnum>(localString, out this.dataOrigin);
            // Only the third attribute may take KommaParen, and only when the reader's nesting
            // counter is 0; the first two always use Komma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out localString))
	            this.userDefinedDataOrigin = new IfcLabel (localString);
        }
    }

    

}
