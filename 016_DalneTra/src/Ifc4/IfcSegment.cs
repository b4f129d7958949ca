/*
 * Holds a geometric segment's transition code, read as the only attribute after those of the
 * representation-item base. Debugging and reading defer to the base with the nesting counter
 * raised, then handle the enum.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSegment: IfcGeometricRepresentationItem
    {
        private IfcTransitionCode transition;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugEnum(transition.ToString("G"), ref ds.firstAttrib);
	        if (ds.nesting == 0) {
   	            Console.WriteLine(" ... ");
	        }
	    }


        public override string TypeString()
        {
            return "IFCSEGMENT";
        }


        // Getters
        public IfcTransitionCode Transition { get { return this.transition; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
            // The transition is the last and only attribute of this class, so the delimiter is
            // chosen before reading it. Text that does not parse leaves value 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        String localString;

	        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out localString))
	            Enum.TryParse<IfcTransitionCode>(localString, out this.transition);
        }
    }

    

}
