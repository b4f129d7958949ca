/*
 * Models a predefined presentation item identified by a required name label. ReadStep reads the
 * base attributes with nesting raised, then the name. The name ends at the closing parenthesis
 * only when this is the outermost read.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPreDefinedItem: IfcPresentationItem
    {
        private IfcLabel name;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);

            // At the top level the debug line ends with " ... " instead of a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPREDEFINEDITEM";
        }

        public IfcLabel Name
        {
            get { return name; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string s;
            // The name is required, but if the read fails, name keeps its previous value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
                name = new IfcLabel(s);
        }
        #endregion
    }
}
