/*
 * Represents a spiral described by quadratic, linear and constant length terms on top of the
 * inherited spiral attributes. Reading and debugging first pass to the base with the nesting
 * counter raised, then handle the three terms in STEP order. The terms are exposed as read, and an
 * absent optional term is null.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSecondOrderPolynomialSpiral: IfcSpiral
    {
        private IfcLengthMeasure quadraticTerm = null;
        private IfcLengthMeasure linearTerm = null;
        private IfcLengthMeasure constantTerm = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugType(quadraticTerm, ref ds.firstAttrib);
	        DebugType(linearTerm, ref ds.firstAttrib);
	        DebugType(constantTerm, ref ds.firstAttrib);
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	}


        public override string TypeString()
        {
            return "IFCSECONDORDERPOLYNOMIALSPIRAL";
        }


        // Getters
        public IfcLengthMeasure QuadraticTerm { get { return this.quadraticTerm; } }
        public IfcLengthMeasure LinearTerm { get { return this.linearTerm; } }
        public IfcLengthMeasure ConstantTerm { get { return this.constantTerm; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        String localString;

	        // QuadraticTerm is required, while LinearTerm and ConstantTerm are optional. A term
	        // whose read returns false stays null.
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out localString))
	            this.quadraticTerm = new IfcLengthMeasure (localString);
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out localString))
	            this.linearTerm = new IfcLengthMeasure (localString);
            // Only the final term switches to KommaParen, and only at nesting 0, so the switch
            // happens only when this class is the outermost reader.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out localString))
	            this.constantTerm = new IfcLengthMeasure (localString);
        }
    }

    

}
