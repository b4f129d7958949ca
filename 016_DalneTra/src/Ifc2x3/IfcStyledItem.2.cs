/*
 * Holds a styled item: an optional reference to the representation item being styled, a required
 * set of presentation style assignment ids and an optional name. ReadStep reads them in that order
 * after the inherited attributes. DoDebug prints them in the same order, with the set inside its
 * own parentheses. Style ids stay unresolved; only the item reference has a resolving accessor.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcStyledItem : IfcRepresentationItem
    {
        private IfcId item;
        /// <summary>
        /// Stays null if ReadListBegin fails; otherwise a new set is created on each read.
        /// </summary>
        private SetOf_IfcPresentationStyleAssignment_1_n styles;
        private IfcLabel name;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(item, ref ds.firstAttrib);
            // A separate flag for separators between set members, so the first id is printed
            // without one.
            bool first = true;
            if (DebugListOpen(this.Styles, ref ds.firstAttrib))
            {
                foreach (IfcId field in this.Styles)
                {
                    DebugIfcId(field, ref first);
                }
                System.Console.Write(")");
            }
            Core.IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTYLEDITEM";
        }

        public IfcId Item
        {
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Resolves the item id in ifcDB; the result is null when the id is unset or the stored
        /// entity is not a representation item.
        /// </summary>
        public IfcRepresentationItem GetItem()
        {
            if (this.item != null)
                return ifcDB.GetEntity(this.item.DbId) as IfcRepresentationItem;
            else
                return null;
        }

        public SetOf_IfcPresentationStyleAssignment_1_n Styles
        {
            get
            {
                return this.styles;
            }
        }

        public IfcLabel Name
        {
            get
            {
                return this.name;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            ReadNextIfcId(rs, Step.RStepOccurrence.Optional, delimiter, ref this.item);
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                this.styles = new SetOf_IfcPresentationStyleAssignment_1_n();
                bool last = false;
                while (!last)
                {
                    IfcId temp;
                    // ReadIfcId fills temp and reports through last whether this was the final
                    // member; an id for which it returns false is not added.
                    if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out temp, ref last)) this.styles.Add(temp);
                }
                // Reads the comma after the set, because the name still follows.
                rs.reader.ReadListEnd(delimiter);
            }

            // The name closes the record at nesting zero, so only then does it take KommaParen.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            string attrib;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.name = new IfcLabel(attrib);
        }
    }
}
