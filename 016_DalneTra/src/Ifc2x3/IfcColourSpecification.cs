/*
 * Colour base entity that stores one optional label, read from STEP and printed for debugging.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcColourSpecification : IfcEntity
    {
        private IfcLabel name;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);

            // When this class is printed directly rather than through a subclass, it ends with "
            // ... " instead of a closing parenthesis.
            if(ds.nesting == 0) { Console.WriteLine(" ... ");}
        }






        public override string TypeString()
        {
            return "IFCCOLOURSPECIFICATION";
        }

        public IfcLabel Name => name;

        public override void ReadStep(IfcReadStruct rs)
        {
            // The name is the only attribute read here; when this class is outermost it is also
            // the entity's last attribute and takes the closing delimiter.
            RStepDelimiter delim = RStepDelimiter.Komma;
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            string val;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val)) { name = new IfcLabel(val); }
        }
        }





}
