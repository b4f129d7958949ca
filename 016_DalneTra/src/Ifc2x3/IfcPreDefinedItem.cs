/*
 * Base of the predefined items: it holds one required name label, read and printed after the
 * entity base.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPreDefinedItem : IfcEntity
    {
        private IfcLabel name; public IfcLabel Name { get { return name; } }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCPREDEFINEDITEM"; }

        /// <summary>
        /// Neither nesting is raised nor the base read called here; name is the only attribute
        /// read, and it takes KommaParen when nesting is zero.
        /// </summary>
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            string valueAsString;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                name = new IfcLabel(valueAsString);
        }
    } // end of class
}
