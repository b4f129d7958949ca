/*
 * Root of the external reference entities, with three optional attributes (location, item
 * reference, name) read straight from the STEP record and no base attributes before them. The
 * subclasses in this group add nothing and pass ReadStep through unchanged, so the name attribute
 * also closes their records.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcExternalReference : IfcEntity
    {
        private IfcLabel location;
        private IfcIdentifier itemReference;
        private IfcLabel name;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(location, ref ds.firstAttrib);
            IfcType.DebugType(itemReference, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(" ... ");
            }
        }

        public override string TypeString()
        {
            return "IFCEXTERNALREFERENCE";
        }

        public IfcLabel Location
        {
            get { return location; }
        }

        public IfcIdentifier ItemReference
        {
            get { return itemReference; }
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // There is no base call and no nesting change, because these are the first attributes.
            // Nesting only tells whether a subclass will read more after name.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                location = new IfcLabel(attrValue);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                itemReference = new IfcIdentifier(attrValue);
            }
            // For example, when the record is read as IfcExternallyDefinedTextFont, nesting is
            // still 0 because that subclass does not raise it, so name takes the delimiter that
            // accepts the closing parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                name = new IfcLabel(attrValue);
            }
        }
    }
}
