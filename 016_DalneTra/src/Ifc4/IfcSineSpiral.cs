/*
 * Reads a sine spiral's three length terms from a STEP record after the attributes inherited from
 * IfcSpiral, keeps them for read-only access and prints them in debug output. Only the sine term
 * is read as required. The linear and constant terms are assigned only when present in the record.
 * No transfer override exists here, so transfer falls to the base class.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSineSpiral : IfcSpiral
    {
        //attribute fields:
        private IfcLengthMeasure sineTerm;
        private IfcLengthMeasure? linearTerm;
        private IfcLengthMeasure? constantTerm;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting stops the base from printing the closing parenthesis; this call
            // prints it when it is the outermost one.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugType(sineTerm, ref ds.firstAttrib);
            DebugType(linearTerm, ref ds.firstAttrib);
            DebugType(constantTerm, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSINESPIRAL";
        }

        //******************************************************************

        public IfcLengthMeasure SineTerm
        { get { return sineTerm; } }

        public IfcLengthMeasure? LinearTerm
        { get { return linearTerm; } }

        public IfcLengthMeasure? ConstantTerm
        { get { return constantTerm; } }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads the inherited spiral attributes first and, with nesting raised, ends
            // them on a comma, since the three terms follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The sine term is marked Required for the reader; the field is set only if the read
            // succeeds.
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Required, delim, out string? s))
                sineTerm = new IfcLengthMeasure(s);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                linearTerm = new IfcLengthMeasure(s);
            // constantTerm is the last attribute, so a top-level read accepts the record's closing
            // parenthesis after it.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                constantTerm = new IfcLengthMeasure(s);
        }
    }
}
