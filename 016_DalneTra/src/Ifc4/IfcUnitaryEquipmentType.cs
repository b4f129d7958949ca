/*
 * Reads, prints and transfers the one enumerated attribute IfcUnitaryEquipmentType adds after
 * those of IfcEnergyConversionDeviceType. The methods raise the shared nesting counter around the
 * base call, so inherited attributes come first and the enum is always last. Only the call at
 * nesting 0 finishes the debug line or opens and closes the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcUnitaryEquipmentType
    //   Attributes from IfcUnitaryEquipmentType:
    //   IfcUnitaryEquipmentTypeEnum : PredefinedType
    public class IfcUnitaryEquipmentType : IfcEnergyConversionDeviceType
    {
        // IfcUnitaryEquipmentTypeEnum [1:1]
        private IfcUnitaryEquipmentTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ToString("G") gives the member name, or the number if the value is undefined.
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCUNITARYEQUIPMENTTYPE";
        }

        public IfcUnitaryEquipmentTypeEnum PredefinedType
        { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // At nesting 0 the enum ends the record, so its delimiter includes the closing
            // parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcUnitaryEquipmentTypeEnum
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string s))
                Enum.TryParse<IfcUnitaryEquipmentTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Returns without writing if the outermost EntityBegin returns false.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // 0 is written only when IgnoreEnumsNotSet returns false; any nonzero value is always
            // written.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Closing steps run only in the outermost call, after attached data.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcUnitaryEquipmentType() : base()
        {
        }
    }
}
