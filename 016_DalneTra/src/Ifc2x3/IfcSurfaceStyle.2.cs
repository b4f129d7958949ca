/*
 * Holds a surface style: a side enum and a set of style elements, each a select wrapping an id or
 * named type. ReadStep parses the side, then the parenthesised set, after the presentation style
 * attributes. DoDebug prints the side and then the set inside its own parentheses. Set members are
 * stored as selects and are not resolved.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSurfaceStyle : IfcPresentationStyle
    {
        /// <summary>
        /// Zero when the value is absent or TryParse finds no matching name.
        /// </summary>
        private DalneTra.Ifc2x3.Enums.IfcSurfaceSide side;
        private SetOf_IfcSurfaceStyleElementSelect_1_5 styles;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(side.ToString("G"), ref ds.firstAttrib);
            // Tracks separators between set members separately from the attribute-level flag.
            bool first = true;
            if (DebugListOpen(this.Styles, ref ds.firstAttrib))
            {
                foreach (IfcSurfaceStyleElementSelect field in this.Styles)
                {
                    DebugSelect(field, ref first);
                }
                System.Console.Write(")");
            }
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLE";
        }

        public DalneTra.Ifc2x3.Enums.IfcSurfaceSide Side
        {
            get
            {
                return this.side;
            }
        }

        public SetOf_IfcSurfaceStyleElementSelect_1_5 Styles
        {
            get
            {
                return this.styles;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string attrib;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out attrib)) System.Enum.TryParse(attrib, out this.side);

            // Here the set itself is the last attribute, so at nesting zero ReadListEnd receives
            // KommaParen and takes the record's closing parenthesis after the list's own.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                this.styles = new SetOf_IfcSurfaceStyleElementSelect_1_5();
                Core.IfcBase temp;
                bool last = false;
                while (!last)
                {
                    // Each member is read as an id or named type and wrapped in a select; the loop
                    // stops when the reader flags the last member, and a member for which the read
                    // returns false is skipped.
                    if (ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out temp, ref last)) this.styles.Add(new IfcSurfaceStyleElementSelect(temp));
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

    }
}
