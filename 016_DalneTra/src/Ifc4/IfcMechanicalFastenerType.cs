/*
 * Fastener type carrying a required predefined type enum and optional nominal diameter and length,
 * in that order, so the enum comes first here while IfcMechanicalFastener reads it last. Reading,
 * debug printing and transfer all chain to the base under a raised nesting counter and then handle
 * these attributes in the same order.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMechanicalFastenerType : IfcElementComponentType
    {
        private IfcMechanicalFastenerTypeEnum predefinedType;
        private IfcPositiveLengthMeasure nominalDiameter;
        private IfcPositiveLengthMeasure nominalLength;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // PredefinedType Enum
            DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(nominalLength, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMECHANICALFASTENERTYPE"; }
        public IfcMechanicalFastenerTypeEnum PredefinedType { get { return predefinedType; } }
        public IfcPositiveLengthMeasure NominalDiameter { get { return nominalDiameter; } }
        public IfcPositiveLengthMeasure NominalLength { get { return nominalLength; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // A token Enum.TryParse can't match leaves predefinedType at the zero member, which
            // DoDebug and transfer then report like any other value.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string attrib))
                Enum.TryParse(attrib, out predefinedType);           
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                nominalDiameter = new IfcPositiveLengthMeasure(attrib);
            // Nominal length is last, so at nesting 0 its delimiter is the closing parenthesis.
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                nominalLength = new IfcPositiveLengthMeasure(attrib);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0)
                if(ts.EntityBegin(TypeString()) == false)
                    return;
            // The base transfers with nesting raised so it neither begins nor ends the entity; the
            // enum then follows, added unless IgnoreEnumsNotSet is true and the value is 0.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // PredefinedType Enum
            if(ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            TypeTransferData(ts, nominalLength, "NominalLength");
            if(ts.nesting == 0)
            {
                // Attached data is added only by the outermost call, after every attribute and
                // before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
