/*
 * Holds a relationship that links a set of product ids to one spatial structure id, read from a
 * STEP record and printed to the console for debugging. ReadStep first lets the base classes read
 * their attributes, then reads the element list, then the structure id. DoDebug prints them in the
 * same order. The ids are resolved to entities through ifcDB only when a Get method is called.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelReferencedInSpatialStructure : IfcRelConnects
    {
        SetOf_IfcProduct_1_n relatedElements;
        IfcId relatingStructure;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // While the base prints, nesting is above zero, so no base level prints the closing
            // parenthesis; only the outermost level does, at the end of this method.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool ready = true;
            // The list items use their own flag, started at true, so the separator state inside
            // the parentheses stays apart from ds.firstAttrib.
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib))
            {
                foreach (IfcId id in RelatedElements)
                    DebugIfcId(id, ref ready);
                Console.Write(")");
            }
            DebugIfcId(relatingStructure, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELREFERENCEDINSPATIALSTRUCTURE";
        }
        public SetOf_IfcProduct_1_n RelatedElements { get { return relatedElements; } }
        public IfcId RelatingStructure { get { return relatingStructure; } }

        /// <summary>
        /// IdRef is resolved with key "RelatingStructure"
        /// </summary>
        public IfcSpatialStructureElement GetRelatingStructure()
        {
            // Returns null when no id was read, and also when the entity found is not an
            // IfcSpatialStructureElement, because the as cast yields null.
            if (relatingStructure != null) return ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialStructureElement;
            return null;
        }


        //Constructor
        public IfcRelReferencedInSpatialStructure() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, deli))
            {
                relatedElements = new SetOf_IfcProduct_1_n();
                bool nullList = false;
                // Reads ids until ReadIfcId sets nullList. An id is added only when the call
                // returns true.
                while (!nullList)
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId elementId, ref nullList))
                        relatedElements.Add(elementId);
                rs.reader.ReadListEnd(deli);
            }
            // At nesting 0 no subclass reads after this class, so the record's last attribute is
            // read with KommaParen instead of Komma.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatingStructure);
        }
    }

}
