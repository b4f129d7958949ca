/*
 * Entity classes for a group of relationship records: each one reads its own attributes from a
 * STEP instance after its base class has read the inherited ones, prints them to the console in
 * the same order for debugging, and exposes them as ids, id sets or wrapped values. ReadStep and
 * DoDebug both raise a shared nesting counter around the base call, so only the class running at
 * nesting zero treats its last attribute as the record's final one and ends the printed line. The
 * typed Get methods resolve a stored id through ifcDB each time they are called, and return null
 * when the id is absent or the entity found has another type. Two classes also override Prepare to
 * push back-references onto the entities they name, which relies on ReadStep having filled their
 * fields first.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc4
{
    //
    // IFC type: IfcRelConnectsWithRealizingElements
    //

    public class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements
    {
        /// <summary>
        /// Ids of the listed elements; stays null when ReadStep finds no list to begin, otherwise a
        /// new set is built on each read.
        /// </summary>
        private SetOf_IfcElement_1_n realizingElements;
        /// <summary>
        /// Optional label; left null when ReadNextAttrib reports no value.
        /// </summary>
        private IfcLabel connectionType;

        /// <summary>
        /// Prints the inherited attributes first, then the element list and the connection type, in
        /// the same order ReadStep consumes them.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting before the base call stops the base from ending the line, since each
            // class does that only at nesting zero; the decrement restores the caller's level
            // before this class prints its own attributes.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            // Separator state for the items inside the list, kept apart from ds.firstAttrib, which
            // tracks separators between attributes, so the first item gets no leading separator.
            first = true;
            // The closing parenthesis below is written only when DebugListOpen has opened a list,
            // so the two always stay paired.
            if (DebugListOpen(RealizingElements, ref ds.firstAttrib))
            {
                foreach (IfcId value in RealizingElements) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            // Given ds.firstAttrib so its separator depends on whether an attribute was printed
            // before it.
            DalneTra.Core.IfcType.DebugType(connectionType, ref ds.firstAttrib);

            // Only the outermost call, back at nesting zero after the decrement, ends the record's
            // line; a subclass calling in with a raised level skips this and appends its own
            // attributes.
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSWITHREALIZINGELEMENTS"; }

        public SetOf_IfcElement_1_n RealizingElements => realizingElements;

        public IfcLabel ConnectionType => connectionType;

        /// <summary>
        /// Reads this class's two attributes after the inherited ones: the element list, which here
        /// is always followed by another attribute, and then the label, which is the last.
        /// </summary>
        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            // Same scheme as DoDebug: with the counter raised, the base reads its final attribute
            // with the plain Komma delimiter because attributes of this class still follow it.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Delimiter expected after each attribute; it stays Komma for every attribute except
            // the last one of the outermost class.
            RStepDelimiter sc = RStepDelimiter.Komma;

            // The list's begin and end are read with the same sc, while each item inside uses
            // KommaParen so the reader can accept either another item or the list's close.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                realizingElements = new SetOf_IfcElement_1_n();
                bool lastParam = false;
                // ReadIfcId sets lastParam once it reaches the item that ends the list; an item it
                // reports as absent is not added, and the loop goes on.
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        realizingElements.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // Switches to KommaParen for the last attribute only at nesting zero, when no subclass
            // called this; the braces after it form an unconditional block that only scopes
            // valueTxt.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            {
                string valueTxt;
                if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sc, out valueTxt))
                    connectionType = new IfcLabel(valueTxt);
            }
        }
    }


    //
    // IFC type: IfcRelContainedInSpatialStructure
    //

    public class IfcRelContainedInSpatialStructure : IfcRelConnects
    {
        /// <summary>
        /// Ids of the contained products from the first attribute of this class; null when no list
        /// began.
        /// </summary>
        private SetOf_IfcProduct_1_n relatedElements;
        /// <summary>
        /// Reference to the containing structure, stored as an id and resolved only by
        /// GetRelatingStructure.
        /// </summary>
        private IfcId relatingStructure;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedElements) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            // Printed after the list because the structure reference follows the product list in
            // the record.
            DebugIfcId(relatingStructure, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONTAINEDINSPATIALSTRUCTURE"; }

        public SetOf_IfcProduct_1_n RelatedElements => relatedElements;

        public IfcId RelatingStructure => relatingStructure;
        /// <summary>
        /// The as-cast yields null when the entity stored under DbId is not an IfcSpatialElement,
        /// so a null result can mean either a missing id or a type mismatch.
        /// </summary>
        public IfcSpatialElement GetRelatingStructure() { return ((relatingStructure == null) ? null : ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialElement); }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // If no list begins, relatedElements stays null and the reader moves straight on to
            // the structure reference.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedElements = new SetOf_IfcProduct_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedElements.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // The structure reference is this class's last attribute, so at nesting zero it is
            // read with KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            // Required reference written into the field by ref.
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingStructure);
        }
    }


    //
    // IFC type: IfcRelCoversBldgElements
    //

    public class IfcRelCoversBldgElements : IfcRelConnects
    {
        /// <summary>
        /// Id of the covered element, read first and printed first.
        /// </summary>
        private IfcId relatingBuildingElement;
        /// <summary>
        /// Ids of the coverings; null when no list began.
        /// </summary>
        private SetOf_IfcCovering_1_n relatedCoverings;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Here the single reference comes before the list, the reverse order of the
            // containment class above, and debug output follows the same order as reading.
            DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
            bool first;
            first = true;
            if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedCoverings) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCOVERSBLDGELEMENTS"; }

        public IfcId RelatingBuildingElement => relatingBuildingElement;
        /// <summary>
        /// Resolves on each call; returns null for a missing id or when the entity is not an
        /// IfcElement.
        /// </summary>
        public IfcElement GetRelatingBuildingElement() { return ((relatingBuildingElement == null) ? null : ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement); }

        public SetOf_IfcCovering_1_n RelatedCoverings => relatedCoverings;

        /// <summary>
        /// Reads the element reference with Komma, then the coverings list, which is this class's
        /// last attribute.
        /// </summary>
        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingBuildingElement);
            // The switch comes before ReadListBegin because the list is the final attribute: sc
            // then sets the delimiter ReadListEnd expects after the list closes, while items keep
            // KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedCoverings = new SetOf_IfcCovering_1_n();
                bool lastParam = false;
                // Runs until the call that sets lastParam; ids read before that are added in file
                // order.
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedCoverings.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
        }
    }


    //
    // IFC type: IfcRelCoversSpaces
    //

    public class IfcRelCoversSpaces : IfcRelConnects
    {
        /// <summary>
        /// Id of the covered space, the first attribute of this class.
        /// </summary>
        private IfcId relatingSpace;
        /// <summary>
        /// Ids of the coverings, the last attribute; null when no list began.
        /// </summary>
        private SetOf_IfcCovering_1_n relatedCoverings;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingSpace, ref ds.firstAttrib);
            bool first;
            first = true;
            if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedCoverings) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCOVERSSPACES"; }

        public IfcId RelatingSpace => relatingSpace;
        /// <summary>
        /// Returns null when relatingSpace is unset or the entity found is not an IfcSpace.
        /// </summary>
        public IfcSpace GetRelatingSpace() { return ((relatingSpace == null) ? null : ifcDB.GetEntity(relatingSpace.DbId) as IfcSpace); }

        public SetOf_IfcCovering_1_n RelatedCoverings => relatedCoverings;

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // Read with Komma in every case, since the coverings list always follows it.
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingSpace);
            // As in IfcRelCoversBldgElements, the list is the final attribute, so the delimiter
            // changes before the list is opened.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedCoverings = new SetOf_IfcCovering_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedCoverings.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
        }

    }


    //
    // IFC type: IfcRelDeclares
    //

    public class IfcRelDeclares : IfcRelationship
    {
        /// <summary>
        /// Id of the declaring context, read before the definitions list.
        /// </summary>
        private IfcId relatingContext;
        /// <summary>
        /// Unlike the other lists here, its items are select wrappers rather than bare ids, because
        /// each entry may be an id or a named typed value.
        /// </summary>
        private SetOf_IfcDefinitionSelect_1_n relatedDefinitions;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingContext, ref ds.firstAttrib);
            bool first;
            first = true;
            if (DebugListOpen(RelatedDefinitions, ref ds.firstAttrib))
            {
                // Items go through DebugSelect because each one wraps a select value, not an id.
                foreach (IfcDefinitionSelect value in RelatedDefinitions) { DebugSelect(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELDECLARES"; }

        public IfcId RelatingContext => relatingContext;
        /// <summary>
        /// Returns null when relatingContext is unset or the entity is not an IfcContext.
        /// </summary>
        public IfcContext GetRelatingContext() { return ((relatingContext == null) ? null : ifcDB.GetEntity(relatingContext.DbId) as IfcContext); }

        public SetOf_IfcDefinitionSelect_1_n RelatedDefinitions => relatedDefinitions;

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;
            // Always read with Komma because the definitions list follows it.
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingContext);
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            // The list is the last attribute, so sc may already be KommaParen here and is used
            // again for ReadListEnd.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedDefinitions = new SetOf_IfcDefinitionSelect_1_n();
                // Declared once outside the loop; each iteration wraps the value just read in a
                // new IfcDefinitionSelect, so earlier entries are not affected when it changes.
                IfcBase selValue;
                bool lastParam = false;
                while (!lastParam)
                {
                    // Accepts either an entity id or a named typed value, so one list can hold
                    // both kinds.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out selValue, ref lastParam))
                    {
                        relatedDefinitions.Add(new IfcDefinitionSelect(selValue));
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
        }
    }


    //
    // IFC type: IfcRelDecomposes
    //

    public class IfcRelDecomposes : IfcRelationship
    {
        /// <summary>
        /// Adds no attributes; when this is the outermost type it ends the line with " ... "
        /// instead of a closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCRELDECOMPOSES"; }

        /// <summary>
        /// Unlike the classes with their own attributes, this does not raise nesting, so the base
        /// runs at the caller's level and, at nesting zero, reads its own last attribute as the
        /// record's last.
        /// </summary>
        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }


    //
    // IFC type: IfcRelDefines
    //

    public class IfcRelDefines : IfcRelationship
    {
        /// <summary>
        /// Adds no attributes of its own; at nesting zero it ends the line with " ... " instead of
        /// a closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCRELDEFINES"; }

        /// <summary>
        /// Passes the nesting level through unchanged: when a subclass calls this with nesting
        /// raised, IfcRelationship still sees a non-zero level and keeps Komma after its last
        /// attribute.
        /// </summary>
        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }


    //
    // IFC type: IfcRelDefinesByObject
    //

    public class IfcRelDefinesByObject : IfcRelDefines
    {
        /// <summary>
        /// Ids of the objects defined by the relating object; null when no list began.
        /// </summary>
        private SetOf_IfcObject_1_n relatedObjects;
        /// <summary>
        /// Reference to the defining object, the last attribute of this class.
        /// </summary>
        private IfcId relatingObject;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedObjects) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            DebugIfcId(relatingObject, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELDEFINESBYOBJECT"; }

        public SetOf_IfcObject_1_n RelatedObjects => relatedObjects;

        public IfcId RelatingObject => relatingObject;
        /// <summary>
        /// Returns null when relatingObject is unset or the entity is not an IfcObject.
        /// </summary>
        public IfcObject GetRelatingObject() { return ((relatingObject == null) ? null : ifcDB.GetEntity(relatingObject.DbId) as IfcObject); }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // The list is the first attribute of this class and is always followed by the relating
            // object, so it stays on Komma.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedObjects = new SetOf_IfcObject_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedObjects.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // The relating object is the final attribute, so at nesting zero it is read with
            // KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingObject);
        }
    }


    //
    // IFC type: IfcRelDefinesByProperties
    //

    public class IfcRelDefinesByProperties : IfcRelDefines
    {
        /// <summary>
        /// Ids of the objects the property definition applies to; Prepare walks them to attach the
        /// definition.
        /// </summary>
        private SetOf_IfcObjectDefinition_1_n relatedObjects;
        /// <summary>
        /// Select value whose wrapped IfcBase is either a single IfcId or an
        /// IfcPropertySetDefinitionSet, as Prepare tests.
        /// </summary>
        private IfcPropertySetDefinitionSelect relatingPropertyDefinition;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedObjects) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            // Printed through DebugSelect since the value is a select wrapper rather than a bare
            // id.
            DebugSelect(relatingPropertyDefinition, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELDEFINESBYPROPERTIES"; }

        public SetOf_IfcObjectDefinition_1_n RelatedObjects => relatedObjects;

        public IfcPropertySetDefinitionSelect RelatingPropertyDefinition => relatingPropertyDefinition;

        /// <summary>
        /// Adds the property definition ids to every related object's attached definitions, so each
        /// object can reach its definitions without searching relationships. Needs ReadStep to have
        /// run, as both fields come from it.
        /// </summary>
        public override void Prepare(DalneTra.Core.IfcPrepareStruct ps)
        {
            DalneTra.Core.IfcId defId = null;
            IfcPropertySetDefinitionSet defIdSet = null;
            // When no definition was read, defId and defIdSet stay null, and the loop below
            // attaches nothing.
            if (relatingPropertyDefinition != null)
            {
                DalneTra.Core.IfcBase attr = relatingPropertyDefinition.Ifcb;
                DalneTra.Core.IfcId ifcDefId = attr as DalneTra.Core.IfcId;
                // An id is attached as is; anything else is tried as a set, and if that cast also
                // fails both stay null.
                if (ifcDefId != null) defId = ifcDefId;
                else defIdSet = attr as IfcPropertySetDefinitionSet;
            }

            // Skipped entirely when no related list was read.
            if (relatedObjects != null)
            {
                foreach (IfcId relObjId in RelatedObjects)
                {
                    // Resolves each related id to its entity in ifcDB; the attachment is stored on
                    // that entity, not on this relationship.
                    DalneTra.Core.IfcEntity relObjE = ifcDB.GetEntity(relObjId.DbId);
                    // At most one of defId and defIdSet is non-null, so each object gets either
                    // the single id or the ids of the set.
                    if (defId != null) relObjE.AddToAttachedPropertySetDefinitions(defId);
                    if (defIdSet != null)
                    {
                        // Example: with 2 related objects and a set of 3 definitions,
                        // AddToAttachedPropertySetDefinitions is called 6 times, 3 per object.
                        foreach (DalneTra.Core.IfcId defIdInSet in defIdSet.Liste)
                        {
                            relObjE.AddToAttachedPropertySetDefinitions(defIdInSet);
                        }
                    }
                }
            }
        }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;
            // The related list comes first and is always followed by the definition, so it stays
            // on Komma.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedObjects = new SetOf_IfcObjectDefinition_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedObjects.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // The definition is the last attribute; at nesting zero it is read with KommaParen,
            // and the braces below form an unconditional block that scopes att.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            {
                DalneTra.Core.IfcBase att;
                // Accepts either an id or a named typed value; the field is set only when a value
                // was read, otherwise it stays null.
                if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, sc, out att))
                    relatingPropertyDefinition = new IfcPropertySetDefinitionSelect(att);
            }
        }
    }


    //
    // IFC type: IfcRelDefinesByTemplate
    //

    public class IfcRelDefinesByTemplate : IfcRelDefines
    {
        /// <summary>
        /// Ids of the property sets tied to the template; null when no list began.
        /// </summary>
        private SetOf_IfcPropertySetDefinition_1_n relatedPropertySets;
        /// <summary>
        /// Reference to the template, the last attribute of this class.
        /// </summary>
        private IfcId relatingTemplate;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedPropertySets, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedPropertySets) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            DebugIfcId(relatingTemplate, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELDEFINESBYTEMPLATE"; }

        public SetOf_IfcPropertySetDefinition_1_n RelatedPropertySets => relatedPropertySets;

        public IfcId RelatingTemplate => relatingTemplate;
        /// <summary>
        /// Returns null when relatingTemplate is unset or the entity is not an
        /// IfcPropertySetTemplate.
        /// </summary>
        public IfcPropertySetTemplate GetRelatingTemplate() { return ((relatingTemplate == null) ? null : ifcDB.GetEntity(relatingTemplate.DbId) as IfcPropertySetTemplate); }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // First attribute of this class, read with Komma because the template reference
            // follows.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedPropertySets = new SetOf_IfcPropertySetDefinition_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedPropertySets.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // The template reference ends the record at nesting zero, so it takes KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingTemplate);
        }
    }


    //
    // IFC type: IfcRelDefinesByType
    //

    public class IfcRelDefinesByType : IfcRelDefines
    {
        /// <summary>
        /// Ids of the objects typed by the relating type; null when no list began.
        /// </summary>
        private SetOf_IfcObject_1_n relatedObjects;
        /// <summary>
        /// Reference to the type object, the last attribute of this class.
        /// </summary>
        private IfcId relatingType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedObjects) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            DebugIfcId(relatingType, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELDEFINESBYTYPE"; }

        public SetOf_IfcObject_1_n RelatedObjects => relatedObjects;

        public IfcId RelatingType => relatingType;
        /// <summary>
        /// Returns null when relatingType is unset or the entity is not an IfcTypeObject.
        /// </summary>
        public IfcTypeObject GetRelatingType() { return ((relatingType == null) ? null : ifcDB.GetEntity(relatingType.DbId) as IfcTypeObject); }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // Same layout as IfcRelDefinesByObject: list first on Komma, single reference last.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedObjects = new SetOf_IfcObject_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedObjects.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // The type reference is the last attribute, so only here may the delimiter change.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingType);
        }
    }


    //
    // IFC type: IfcRelFillsElement
    //

    public class IfcRelFillsElement : IfcRelConnects
    {
        /// <summary>
        /// Id of the opening being filled; Prepare uses it to find the entity that receives the
        /// filling.
        /// </summary>
        private IfcId relatingOpeningElement;
        /// <summary>
        /// Id of the filling element, added to the opening's fillings by Prepare.
        /// </summary>
        private IfcId relatedBuildingElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Both references are printed in read order, opening first.
            DebugIfcId(relatingOpeningElement, ref ds.firstAttrib);
            DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELFILLSELEMENT"; }

        public IfcId RelatingOpeningElement => relatingOpeningElement;
        public IfcOpeningElement GetRelatingOpeningElement() { return ((relatingOpeningElement == null) ? null : ifcDB.GetEntity(relatingOpeningElement.DbId) as IfcOpeningElement); }

        public IfcId RelatedBuildingElement => relatedBuildingElement;
        public IfcElement GetRelatedBuildingElement() { return ((relatedBuildingElement == null) ? null : ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement); }

        /// <summary>
        /// Records the filling element on the opening's entity, giving the opening a link to what
        /// fills it; runs only after ReadStep has set both ids.
        /// </summary>
        public override void Prepare(DalneTra.Core.IfcPrepareStruct ps)
        {
            // With no opening id there is no entity to attach to, so nothing is recorded.
            if (relatingOpeningElement != null)
            {
                DalneTra.Core.IfcEntity relObjE = ifcDB.GetEntity(relatingOpeningElement.DbId);
                // Stores the id itself rather than a resolved element.
                relObjE.AddToAttachedFillings(relatedBuildingElement);
            }
        }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;
            // The opening reference is always followed by the filling reference, so it keeps
            // Komma.
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingOpeningElement);
            // Last attribute of this class, so at nesting zero it takes KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatedBuildingElement);
        }
    }


    //
    // IFC type: IfcRelFlowControlElements
    //

    public class IfcRelFlowControlElements : IfcRelConnects
    {
        /// <summary>
        /// Ids of the control elements; null when no list began.
        /// </summary>
        private SetOf_IfcDistributionControlElement_1_n relatedControlElements;
        /// <summary>
        /// Reference to the flow element, the last attribute of this class.
        /// </summary>
        private IfcId relatingFlowElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first;
            first = true;
            if (DebugListOpen(RelatedControlElements, ref ds.firstAttrib))
            {
                foreach (IfcId value in RelatedControlElements) { DebugIfcId(value, ref first); }
                Console.Write(")"); // close parenthesis of list
            }
            DebugIfcId(relatingFlowElement, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELFLOWCONTROLELEMENTS"; }

        public SetOf_IfcDistributionControlElement_1_n RelatedControlElements => relatedControlElements;

        public IfcId RelatingFlowElement => relatingFlowElement;
        /// <summary>
        /// Returns null when relatingFlowElement is unset or the entity is not an
        /// IfcDistributionFlowElement.
        /// </summary>
        public IfcDistributionFlowElement GetRelatingFlowElement() { return ((relatingFlowElement == null) ? null : ifcDB.GetEntity(relatingFlowElement.DbId) as IfcDistributionFlowElement); }

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // Control element list first, read on Komma since the flow element follows.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, sc))
            {
                relatedControlElements = new SetOf_IfcDistributionControlElement_1_n();
                bool lastParam = false;
                while (!lastParam)
                {
                    IfcId value;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref lastParam))
                    {
                        relatedControlElements.Add(value);
                    }
                }
                rs.reader.ReadListEnd(sc);
            }
            // Only the final flow element reference may switch to KommaParen.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingFlowElement);
        }
    }


    //
    // IFC type: IfcRelInterferesElements
    //

    public class IfcRelInterferesElements : IfcRelConnects
    {
        /// <summary>
        /// Required reference read first; resolved by GetRelatingElement.
        /// </summary>
        private IfcId relatingElement;
        /// <summary>
        /// Required reference read second; resolved by GetRelatedElement.
        /// </summary>
        private IfcId relatedElement;
        /// <summary>
        /// Optional reference; stays null when the record gives none.
        /// </summary>
        private IfcId interferenceGeometry;
        /// <summary>
        /// Optional identifier; stays null when ReadNextAttrib reports no value.
        /// </summary>
        private IfcIdentifier interferenceType;
        /// <summary>
        /// Required logical and the last attribute of this class.
        /// </summary>
        private IfcLogical impliedOrder;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Printed in the same five-attribute order ReadStep reads them; the two typed values
            // go through IfcType.DebugType instead of DebugIfcId.
            DebugIfcId(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedElement, ref ds.firstAttrib);
            DebugIfcId(interferenceGeometry, ref ds.firstAttrib);
            DalneTra.Core.IfcType.DebugType(interferenceType, ref ds.firstAttrib);
            DalneTra.Core.IfcType.DebugType(impliedOrder, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELINTERFERESELEMENTS"; }

        public IfcId RelatingElement => relatingElement;
        public IfcElement GetRelatingElement() { return ((relatingElement == null) ? null : ifcDB.GetEntity(relatingElement.DbId) as IfcElement); }

        public IfcId RelatedElement => relatedElement;
        public IfcElement GetRelatedElement() { return ((relatedElement == null) ? null : ifcDB.GetEntity(relatedElement.DbId) as IfcElement); }

        public IfcId InterferenceGeometry => interferenceGeometry;
        /// <summary>
        /// Returns null when no geometry was given or the entity is not an IfcConnectionGeometry.
        /// </summary>
        public IfcConnectionGeometry GetInterferenceGeometry() { return ((interferenceGeometry == null) ? null : ifcDB.GetEntity(interferenceGeometry.DbId) as IfcConnectionGeometry); }

        public IfcIdentifier InterferenceType => interferenceType;
        public IfcLogical ImpliedOrder => impliedOrder;

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter sc = RStepDelimiter.Komma;

            // The first four attributes are read with Komma in every case, because impliedOrder
            // always follows them.
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatingElement);
            ReadNextIfcId(rs, RStepOccurrence.Required, sc, ref relatedElement);
            // Optional, so a missing value is accepted and the field keeps its previous value.
            ReadNextIfcId(rs, RStepOccurrence.Optional, sc, ref interferenceGeometry);
            {
                // Braces scope valueTxt so the same name can be reused for the last attribute.
                string valueTxt;
                if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, sc, out valueTxt))
                    interferenceType = new IfcIdentifier(valueTxt);
            }

            // The switch comes only before impliedOrder, the last attribute, and only at nesting
            // zero.
            if (rs.reader.nesting == 0) sc = RStepDelimiter.KommaParen;
            {
                string valueTxt;
                // Read as Required; the IfcLogical is built from the raw text only when a value
                // was read.
                if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, sc, out valueTxt))
                    impliedOrder = new IfcLogical(valueTxt);
            }
        }
    }

}
