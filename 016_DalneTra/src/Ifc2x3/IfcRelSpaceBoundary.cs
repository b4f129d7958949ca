/*
 * Reads and prints a space boundary. It holds a required space id, optional building element and
 * connection geometry ids, and two required enums. ReadStep reads them in declaration order after
 * the inherited attributes, and DoDebug prints them in the same order. Three Get methods resolve
 * the ids through ifcDB on demand. Each returns null when its id is null or when the entity has a
 * different type.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelSpaceBoundary : IfcRelConnects
    {
        IfcId relatingSpace;
        IfcId relatedBuildingElement;
        IfcId connectionGeometry;
        IfcPhysicalOrVirtualEnum physicalOrVirtualBoundary;
        IfcInternalOrExternalEnum internalOrExternalBoundary;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingSpace, ref ds.firstAttrib);
            DebugIfcId(relatedBuildingElement, ref ds.firstAttrib);
            DebugIfcId(connectionGeometry, ref ds.firstAttrib);
            // The "G" format prints the enum member name for defined values.
            DebugEnum(physicalOrVirtualBoundary.ToString("G"), ref ds.firstAttrib);
            DebugEnum(internalOrExternalBoundary.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELSPACEBOUNDARY";
        }
        public IfcId RelatingSpace { get { return relatingSpace; } }

        /// <summary>
        /// IdRef is resolved with key "RelatingSpace"
        /// </summary>
        public IfcSpace GetRelatingSpace()
        {
            if (relatingSpace != null) return ifcDB.GetEntity(relatingSpace.DbId) as IfcSpace;
            return null;
        }
        public IfcId RelatedBuildingElement { get { return relatedBuildingElement; } }

        /// <summary>
        /// IdRef is resolved with key "RelatedBuildingElement"
        /// </summary>
        public IfcElement GetRelatedBuildingElement()
        {
            // This id is read as optional, so a null return can simply mean the record left it
            // out.
            if (relatedBuildingElement != null) return ifcDB.GetEntity(relatedBuildingElement.DbId) as IfcElement;
            return null;
        }
        public IfcId ConnectionGeometry { get { return connectionGeometry; } }

        /// <summary>
        /// IdRef is resolved with key "ConnectionGeometry"
        /// </summary>
        public IfcConnectionGeometry GetConnectionGeometry()
        {
            if (connectionGeometry != null) return ifcDB.GetEntity(connectionGeometry.DbId) as IfcConnectionGeometry;
            return null;
        }
        public IfcPhysicalOrVirtualEnum PhysicalOrVirtualBoundary { get { return physicalOrVirtualBoundary; } }
        public IfcInternalOrExternalEnum InternalOrExternalBoundary { get { return internalOrExternalBoundary; } }

        //Constructor
        public IfcRelSpaceBoundary() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatingSpace);
            // These two ids are read with RStepOccurrence.Optional, so the record may omit them.
            ReadNextIfcId(rs, RStepOccurrence.Optional, deli, ref relatedBuildingElement);
            ReadNextIfcId(rs, RStepOccurrence.Optional, deli, ref connectionGeometry);
            // The first enum still uses Komma because another attribute follows it.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, deli, out string physicalOrVirtualBoundaryText))
                Enum.TryParse(physicalOrVirtualBoundaryText, out physicalOrVirtualBoundary);
            // Only the second enum, the last attribute of the record, switches to KommaParen at
            // nesting 0.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            // Text that matches no member leaves internalOrExternalBoundary at the enum's default
            // value, because Enum.TryParse writes the default on failure.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, deli, out string internalOrExternalBoundaryText))
                Enum.TryParse(internalOrExternalBoundaryText, out internalOrExternalBoundary);
        }
    }
}
