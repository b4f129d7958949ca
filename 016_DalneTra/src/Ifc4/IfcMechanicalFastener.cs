/*
 * A fastener element with optional nominal diameter and length and an optional predefined type
 * enum. ReadStep, DoDebug and TransferData each run the base class first under a raised nesting
 * counter, then handle these attributes in record order, so only the outermost call closes the
 * record, the debug line or the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMechanicalFastener : IfcElementComponent
    {
        private IfcPositiveLengthMeasure nominalDiameter;
        private IfcPositiveLengthMeasure nominalLength;
        private IfcMechanicalFastenerTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(nominalLength, ref ds.firstAttrib);
            // PredefinedType Enum
            DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMECHANICALFASTENER"; }
        public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
        public IfcPositiveLengthMeasure NominalLength { get { return nominalLength; } }
        public IfcMechanicalFastenerTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
                nominalDiameter = new IfcPositiveLengthMeasure(attrib);
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                nominalLength = new IfcPositiveLengthMeasure(attrib);
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // Enum.TryParse stores the zero member when the token matches no member; when no value
            // is read the field keeps its default.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out attrib))
                Enum.TryParse(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call begins the entity; if EntityBegin returns false the whole
            // transfer, base data included, is skipped.
            if(ts.nesting == 0)
                if(ts.EntityBegin(TypeString()) == false)
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Measures go first, then the enum, which is added unless IgnoreEnumsNotSet is true
            // and the value is 0, so a zero type is dropped only when that option is on.
            TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            TypeTransferData(ts, nominalLength, "NominalLength");
            // PredefinedType Enum
            if(ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            if(ts.nesting == 0)
            {
                // Attached data is written once, after every attribute of the whole hierarchy and
                // just before the entity is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
