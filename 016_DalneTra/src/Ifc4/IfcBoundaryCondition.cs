/*
 * Reads and prints the optional name that the boundary condition subclasses share.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    public class IfcBoundaryCondition : IfcEntity
    {
        private IfcLabel name;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.name, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCBOUNDARYCONDITION"; }
        public IfcLabel Name { get { return name; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            // No base attributes are read and nesting is not raised here. At nesting zero the name
            // is the whole record and so takes comma-or-paren, but subclasses raise nesting first
            // and read it with a plain comma.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string dummy))
                this.name = new IfcLabel(dummy);
        }

    }
}
