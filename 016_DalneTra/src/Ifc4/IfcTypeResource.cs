/*
 * Reads, prints and transfers the three optional text attributes IfcTypeResource adds after those
 * of IfcTypeObject. ReadStep and DoDebug raise the shared nesting counter around the base call, so
 * the base treats itself as nested, and then handle the own attributes. The outermost call closes
 * the record. TransferData writes only when reached from a subclass, which has then already opened
 * the entity and will close it.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcTypeResource ABSTRACT SUPERTYPE OF (ONEOF (IfcConstructionEquipmentResourceType, IfcConstructionMaterialResourceType, IfcConstructionProductResourceType, IfcCrewResourceType, IfcLaborResourceType, IfcSubContractResourceType))
    public class IfcTypeResource : IfcTypeObject
    {
        // IfcIdentifier [0:1]
        private IfcIdentifier identification;

        // IfcText [0:1]
        private IfcText longDescription;

        // IfcLabel [0:1]
        private IfcLabel resourceType;

        /// <summary>
        /// Prints the base attributes, then identification, longDescription and resourceType, in
        /// the order ReadStep reads them.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(identification, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);
            IfcType.DebugType(resourceType, ref ds.firstAttrib);
            // The outermost call ends the line with an ellipsis rather than a closing parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCTYPERESOURCE";
        }

        public IfcIdentifier Identification
        { get { return identification; } }

        public IfcText LongDescription
        { get { return longDescription; } }

        public IfcLabel ResourceType
        { get { return resourceType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The first two attributes always have another after them, so they end with a comma.
            RStepDelimiter d = RStepDelimiter.Komma;

            // IfcIdentifier [0:1]
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string s))
                identification = new IfcIdentifier(s);

            // IfcText [0:1]
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                longDescription = new IfcText(s);

            // resourceType is last. Read directly at nesting 0 its delimiter becomes KommaParen;
            // read from a subclass, nesting is 1 and Komma stays.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcLabel [0:1]
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                resourceType = new IfcLabel(s);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Called directly at nesting 0 it returns without writing. From a subclass, nesting is
            // already above 0 and is passed to the base as is, followed by the three own
            // attributes.
            if (ts.nesting == 0)
                return;
            base.TransferData(ts);
            IfcType.TypeTransferData(ts, identification, "Identification");
            IfcType.TypeTransferData(ts, longDescription, "LongDescription");
            IfcType.TypeTransferData(ts, resourceType, "ResourceType");
        }

        public IfcTypeResource() : base()
        {
        }
    }
}
