/*
 * Models a layer assignment: a required name, an optional description, a required set of layered
 * items and an optional identifier, read in that order. ReadStep neither calls the base nor
 * changes nesting, so the name is the record's first attribute. Each set element is read by
 * ReadIfcIdOrNamedType as an IfcBase and wrapped in IfcLayeredItem. DoDebug prints the elements
 * through DebugSelect inside their own parentheses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPresentationLayerAssignment: IfcEntity
    {
        private IfcLabel name;
        private IfcText description;
        private SetOf_IfcLayeredItem_1_n assignedItems;
        private IfcIdentifier identifier;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(AssignedItems, ref ds.firstAttrib))
            {
                foreach (IfcLayeredItem oneValue in AssignedItems)
                    DebugSelect(oneValue, ref first);
                Console.Write(")");
            }
            IfcType.DebugType(identifier, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPRESENTATIONLAYERASSIGNMENT";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public SetOf_IfcLayeredItem_1_n AssignedItems
        {
            get { return assignedItems; }
        }

        public IfcIdentifier Identifier
        {
            get { return identifier; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            // Every attribute but the identifier ends at a comma; the delimiter is switched only
            // before the last one.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
                name = new IfcLabel(s);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                description = new IfcText(s);
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                assignedItems = new SetOf_IfcLayeredItem_1_n();
                IfcBase newRepr;
                bool nolist = false;
                while (!nolist)
                {
                    // Each set element ends at a comma or at the closing parenthesis. Reading
                    // stops once nolist is set, and only elements reported as read are added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out newRepr, ref nolist))
                        AssignedItems.Add(new IfcLayeredItem(newRepr));
                }

                rs.reader.ReadListEnd(delimiter);
            }

            // This method never raises nesting itself, so the check uses whatever level the caller
            // set.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
                identifier = new IfcIdentifier(s);
        }
        #endregion
    }
}
