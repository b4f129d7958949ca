/*
 * Reads and prints a presentation style that carries only an optional name. Because the name is
 * the sole attribute, ReadStep picks KommaParen before reading it at nesting 0, while subclasses
 * that raise the nesting get the plain comma. At the outermost DoDebug call the line ends with "
 * ... ".
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcPresentationStyle : IfcEntity
    {
        private IfcLabel name; // OPTIONAL;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONSTYLE";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            var delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                name = new IfcLabel(r);
            }
        }
    }
}
