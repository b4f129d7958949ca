using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The objectified relationship between the IfcLibraryInformation as defined by any particular standard and the object to which structure rules or normative definitions are attached.
    /// </remarks>
    public class IfcRelAssociatesLibrary : IfcRelAssociates
    {
        /// <remarks>
        /// Definition from IFC2x3: Reference to underlying structure rules that define product parts and their assembly to create a product.
        /// </remarks>
        private IfcLibrarySelect relatingLibrary;

        /// <summary>
        /// The base is printed first at raised nesting, so only the outermost class writes the
        /// closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(relatingLibrary, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESLIBRARY";
        }
        public IfcLibrarySelect RelatingLibrary
        {
            get { return relatingLibrary; }
        }
        /// <summary>
        /// The library select is the only own attribute, so it is also the one that ends the entity
        /// at top level.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase ifcBase;
            // Either an entity reference or a named value is accepted; on failure the field stays
            // null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                relatingLibrary = new IfcLibrarySelect(ifcBase);
        }
    }
}
