/*
 * Holds three optional slippage lengths along X, Y and Z for a structural connection condition.
 * They are read from a STEP record after the inherited attributes, and each field stays unassigned
 * when its attribute is absent. They are printed in the same order in debug output. No transfer
 * override exists, so transfer is left to the base class.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSlippageConnectionCondition : IfcStructuralConnectionCondition
    {
        //attribute fields:
        private IfcLengthMeasure? slippageX;
        private IfcLengthMeasure? slippageY;
        private IfcLengthMeasure? slippageZ;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raised nesting keeps the base from closing the debug line, so the outermost call
            // prints the parenthesis after the three lengths.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType(slippageX, ref ds.firstAttrib);
            DebugType(slippageY, ref ds.firstAttrib);
            DebugType(slippageZ, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSLIPPAGECONNECTIONCONDITION";
        }

        //******************************************************************

        public IfcLengthMeasure? SlippageX
        { get { return slippageX; } }

        public IfcLengthMeasure? SlippageY
        { get { return slippageY; } }

        public IfcLengthMeasure? SlippageZ
        { get { return slippageZ; } }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base ends its inherited attributes on a comma, because the
            // slippage values follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Each length is optional; a missing value leaves its field as it was.
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out string? s))
                slippageX = new IfcLengthMeasure(s);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                slippageY = new IfcLengthMeasure(s);
            // slippageZ is the last attribute, so at top level it may be followed by the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                slippageZ = new IfcLengthMeasure(s);
        }
    }
}
