/*
 * Reads and prints a representation: a required context id, two optional labels and a required
 * list of item ids. ReadStep reads them without calling a base reader and ends with the list.
 * DoDebug prints them in that order, with the list in parentheses. GetContextOfItems resolves the
 * context id through ifcDB when called.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRepresentation : IfcEntity
    {
        IfcId contextOfItems;
        IfcLabel representationIdentifier;
        IfcLabel representationType;
        SetOf_IfcRepresentationItem_1_n items;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(contextOfItems, ref ds.firstAttrib);
            IfcType.DebugType(representationIdentifier, ref ds.firstAttrib);
            IfcType.DebugType(representationType, ref ds.firstAttrib);
            // The items get their own separator flag, starting at true, apart from ds.firstAttrib.
            bool ready = true;
            if (DebugListOpen(Items, ref ds.firstAttrib))
            {
                foreach (IfcId id in Items)
                    DebugIfcId(id, ref ready);
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREPRESENTATION";
        }
        public IfcId ContextOfItems { get { return contextOfItems; } }

        /// <summary>
        /// IdRef is resolved with key "ContextOfItems"
        /// </summary>
        public IfcRepresentationContext GetContextOfItems()
        {
            // Null when no id was read or when the entity is not an IfcRepresentationContext.
            if (contextOfItems != null) return ifcDB.GetEntity(contextOfItems.DbId) as IfcRepresentationContext;
            return null;
        }
        public IfcLabel RepresentationIdentifier { get { return representationIdentifier; } }
        public IfcLabel RepresentationType { get { return representationType; } }
        public SetOf_IfcRepresentationItem_1_n Items { get { return items; } }

        //Constructor
        public IfcRepresentation() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref contextOfItems);
            // An IfcLabel is created only when the reader reports a value. Otherwise the field is
            // not assigned.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string representationIdentifierText))
                representationIdentifier = new IfcLabel(representationIdentifierText);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, deli, out string representationTypeText))
                representationType = new IfcLabel(representationTypeText);
            // The item list ends the record, so at nesting 0 both the list start and the list end
            // use KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, deli))
            {
                // The set is created only when ReadListBegin returns true. Otherwise items stays
                // null, and so does Items.
                items = new SetOf_IfcRepresentationItem_1_n();
                bool nullList = false;
                // Reads item ids until ReadIfcId sets nullList, adding each one it returns.
                while (!nullList)
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId itemId, ref nullList))
                        items.Add(itemId);
                rs.reader.ReadListEnd(deli);
            }
        }
    }
}
