/*
 * Reads, prints and transfers the one enumerated attribute IfcUnitaryControlElement adds after
 * those of IfcDistributionControlElement. Every method raises the shared nesting counter around
 * the base call and then handles the enum. Because the enum is the only own attribute, it is
 * always the last one read or written. The outermost call closes the record and opens and closes
 * the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcUnitaryControlElement
    //   Attributes from IfcUnitaryControlElement:
    //   IfcUnitaryControlElementTypeEnum : PredefinedType
    public class IfcUnitaryControlElement : IfcDistributionControlElement
    {
        // IfcUnitaryControlElementTypeEnum [1:1]
        private IfcUnitaryControlElementTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The enum is printed by its name, or by its number if the value has no name.
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCUNITARYCONTROLELEMENT";
        }

        public IfcUnitaryControlElementTypeEnum PredefinedType
        { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // predefinedType is the only own attribute, so an outermost read ends it with
            // KommaParen; a subclass call sees nesting 1 and keeps Komma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcUnitaryControlElementTypeEnum [1:1]
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string s))
                Enum.TryParse<IfcUnitaryControlElementTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; a false EntityBegin stops the transfer.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet true, the value 0 counts as not set and is left out; any
            // other value is written by name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data and EntityEnd come last, once, from the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcUnitaryControlElement() : base()
        {
        }
    }
}
