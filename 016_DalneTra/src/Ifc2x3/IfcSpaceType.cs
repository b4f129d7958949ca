/*
 * Adds a predefined space type to the spatial structure element type it extends. ReadStep reads
 * the single enum after the base attributes, and DoDebug prints it. TransferData sends it as an
 * entity, opening and closing that entity only when this class is the outermost call.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpaceType : IfcSpatialStructureElementType
    {
        /*
         ENTITY IfcSpaceType 
      SUBTYPE OF ( IfcSpatialStructureElementType );   
         PredefinedType : IfcSpaceTypeEnum;
		*/
        IfcSpaceTypeEnum predefinedType;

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
            return "IFCSPACETYPE";
        }

        public IfcSpaceTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            // The enum is the only attribute of its own, so it takes the closing-parenthesis
            // delimiter whenever this class is outermost.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            // Text that fails to parse leaves predefinedType at 0.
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

            // A predefined type of 0 is omitted only when IgnoreEnumsNotSet is on.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());

            if (ts.nesting == 0)
            {
                // Attached data is sent once, by the outermost call, before the entity is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
