/*
 * Reads and debug-prints a single optional name label directly on IfcEntity. Its ReadStep neither
 * calls the base nor changes nesting, so name is the first and only attribute it consumes. name
 * stays unassigned when the record omits it.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralConnectionCondition : IfcEntity
    {
        private IfcLabel name;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The label is printed after whatever the base DoDebug writes, with " ... " ending a
            // top-level print.
            IfcType.DebugType(name, ref (ds.firstAttrib));

            if (0 == ds.nesting)
            {
                Console.WriteLine(" ... ");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALCONNECTIONCONDITION";
        }

        public IfcLabel Name
        {
            get
            {
                return this.name;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delimiter = RStepDelimiter.Komma;

            // As the only attribute read, name ends the record when read at nesting 0 and so gets
            // KommaParen.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var attrib))
            {
                name = new IfcLabel(attrib);
            }
        }
    }
}
