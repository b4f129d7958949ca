/*
 * Reads and prints a relationship from one system id to a list of spatial structure element ids.
 * Here the single id comes first and the list comes last. That makes the list read the attribute
 * that switches to KommaParen at nesting 0. DoDebug prints the system id and then the id list in
 * parentheses, in the order they were read.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelServicesBuildings : IfcRelConnects
    {
        IfcId relatingSystem;
        SetOf_IfcSpatialStructureElement_1_n relatedBuildings;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingSystem, ref ds.firstAttrib);
            // The list items use their own separator flag, starting at true, apart from
            // ds.firstAttrib.
            bool ready = true;
            if (DebugListOpen(RelatedBuildings, ref ds.firstAttrib))
            {
                foreach (IfcId id in RelatedBuildings)
                    DebugIfcId(id, ref ready);
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELSERVICESBUILDINGS";
        }
        public IfcId RelatingSystem { get { return relatingSystem; } }

        /// <summary>
        /// IdRef is resolved with key "RelatingSystem"
        /// </summary>
        public IfcSystem GetRelatingSystem()
        {
            // Null when no id was read or when the entity is not an IfcSystem.
            if (relatingSystem != null) return ifcDB.GetEntity(relatingSystem.DbId) as IfcSystem;
            return null;
        }
        public SetOf_IfcSpatialStructureElement_1_n RelatedBuildings { get { return relatedBuildings; } }

        //Constructor
        public IfcRelServicesBuildings() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatingSystem);
            // The list ends the record, so at the outermost level both ReadListBegin and
            // ReadListEnd get KommaParen. The items inside always use KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, deli))
            {
                relatedBuildings = new SetOf_IfcSpatialStructureElement_1_n();
                bool nullList = false;
                // Loops until ReadIfcId sets nullList. Only ids that were actually read are added
                // to the set.
                while (!nullList)
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId buildingId, ref nullList))
                        relatedBuildings.Add(buildingId);
                rs.reader.ReadListEnd(deli);
            }
        }
    }
}
