/*
 * Reads, prints and transfers the one enumerated attribute IfcUnitaryControlElementType adds after
 * those of IfcDistributionControlElementType. Each method raises the shared nesting counter around
 * the base call so the base handles its attributes as a nested part. This class then handles its
 * enum, which is always the last attribute. Only the outermost call closes the record and opens
 * and closes the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcUnitaryControlElementType
    //   Attributes from IfcUnitaryControlElementType:
    //   IfcUnitaryControlElementTypeEnum : PredefinedType
    public class IfcUnitaryControlElementType : IfcDistributionControlElementType
    {
        // IfcUnitaryControlElementTypeEnum [1:1]
        private IfcUnitaryControlElementTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Printed as the member name by ToString("G"), or as the number for an undefined
            // value.
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCUNITARYCONTROLELEMENTTYPE";
        }

        public IfcUnitaryControlElementTypeEnum PredefinedType
        { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // The enum is the last attribute, so at nesting 0 its delimiter takes the record's
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcUnitaryControlElementTypeEnum [1:1]
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out string s))
                Enum.TryParse<IfcUnitaryControlElementTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is transferred when the outermost EntityBegin returns false.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, a value of 0 with IgnoreEnumsNotSet true is skipped, while a value of 0
            // with it false is written as its name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // The entity is finished only at nesting 0, after attached data.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcUnitaryControlElementType() : base()
        {
        }
    }
}
