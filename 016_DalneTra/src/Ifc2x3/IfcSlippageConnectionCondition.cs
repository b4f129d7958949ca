/*
 * Adds three optional lengths, SlippageX, SlippageY and SlippageZ, to a structural connection
 * condition. They are read after the inherited attributes and printed after the base output. Each
 * length stays unset when the reader returns no value for it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	[IfcPersistentClass(typeof(IfcSlippageConnectionCondition), "DalneTra.Ifc2x3.IfcSlippageConnectionCondition")]
	public class IfcSlippageConnectionCondition : IfcStructuralConnectionCondition 
	{
		private IfcLengthMeasure	slippageX;
		private IfcLengthMeasure	slippageY;
		private IfcLengthMeasure	slippageZ;
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(slippageX, ref ds.firstAttrib);
			IfcType.DebugType(slippageY, ref ds.firstAttrib);
			IfcType.DebugType(slippageZ, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		public override string TypeString() { return "IFCSLIPPAGECONNECTIONCONDITION"; }
		public IfcLengthMeasure SlippageX { get { return slippageX; } }
		public IfcLengthMeasure SlippageY { get { return slippageY; } }
		public IfcLengthMeasure SlippageZ { get { return slippageZ; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// Nesting is raised around the base call so that the base keeps Komma for its own last
			// attribute, since the three lengths follow.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter =RStepDelimiter.Komma;
			string theString;
			// Attribute SlippageX 
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
				slippageX = new IfcLengthMeasure(theString);
			// Attribute SlippageY
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
				slippageY = new IfcLengthMeasure(theString);
			// SlippageZ is the last attribute, so only the outermost call reads it with the
			// closing parenthesis accepted.
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			// Attribute SlippageZ
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,  out theString)) 
				slippageZ = new IfcLengthMeasure(theString);
		} //ReadStep()
	} // IfcSlippageConnectionCondition
} // Ifc2x3
