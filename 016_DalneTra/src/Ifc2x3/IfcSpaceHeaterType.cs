/*
 * Adds a predefined heater type to the energy conversion device type it extends. The type is read
 * from STEP, printed for debugging and transferred as an entity. The single enum is both the first
 * and the last attribute of its own, so the delimiter switch happens before it is read.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpaceHeaterType : IfcEnergyConversionDeviceType
    {
        /*
         ENTITY IfcSpaceHeaterType
      SUBTYPE OF (IfcEnergyConversionDeviceType);
         PredefinedType : IfcSpaceHeaterTypeEnum;
      END_ENTITY;
		*/
        IfcSpaceHeaterTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSPACEHEATERTYPE";
        }

        public IfcSpaceHeaterTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            // With only one attribute, the closing-parenthesis delimiter applies to it directly
            // when this class is outermost. Under a subclass it is followed by a comma.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string sbuf))
                Enum.TryParse(sbuf, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // For example, with IgnoreEnumsNotSet on and a predefined type that failed to parse
            // (so 0), PredefinedType is not added; any nonzero value is.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());

            if (ts.nesting == 0)
            {
                // Attached data goes out only from the outermost call, before EntityEnd closes the
                // entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
