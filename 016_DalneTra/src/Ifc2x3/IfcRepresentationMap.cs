/*
 * Reads and prints a map that pairs a placement select value with the id of a mapped
 * representation. The placement is read as either an id or a named type and wrapped in
 * IfcAxis2Placement. GetMappedRepresentation resolves the second id through ifcDB on demand.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRepresentationMap : IfcEntity
    {
        IfcAxis2Placement mappingOrigin;
        IfcId mappedRepresentation;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugSelect(mappingOrigin, ref ds.firstAttrib);
            DebugIfcId(mappedRepresentation, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREPRESENTATIONMAP";
        }
        public IfcAxis2Placement MappingOrigin { get { return mappingOrigin; } }
        public IfcId MappedRepresentation { get { return mappedRepresentation; } }

        /// <summary>
        /// IdRef is resolved with key "MappedRepresentation"
        /// </summary>
        public IfcRepresentation GetMappedRepresentation()
        {
            if (mappedRepresentation != null) return ifcDB.GetEntity(mappedRepresentation.DbId) as IfcRepresentation;
            return null;
        }

        //Constructor
        public IfcRepresentationMap() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma;
            // ReadNextIfcIdOrNamedType accepts either an entity reference or a typed value. The
            // IfcAxis2Placement is built only when the call returns true, so MappingOrigin can be
            // null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, deli, out IfcBase mappingOriginValue))
                mappingOrigin = new IfcAxis2Placement(mappingOriginValue);
            // The representation id is the last attribute, so at nesting 0 it is read with
            // KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref mappedRepresentation);
        }
    }
}
