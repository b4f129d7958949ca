/*
 * Curve with a select-valued placement, read as either a reference or a typed value after the
 * inherited curve attributes, and printed for debugging.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcConic : IfcCurve
    {
		private IfcAxis2Placement position;




		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
            DebugSelect(position, ref ds.firstAttrib);
			// When this class is printed directly, it ends with " ... " instead of a closing
			// parenthesis.
			if(ds.nesting == 0) { Console.WriteLine(" ... ");}
		}





		public override string TypeString()
        {
            return "IFCCONIC";
        }

		public IfcAxis2Placement Position => position;

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// The position is the only attribute of its own, so it takes the closing delimiter
			// whenever this class is outermost.
			if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection)) { position = new IfcAxis2Placement(selection); }

		}




		}





}
