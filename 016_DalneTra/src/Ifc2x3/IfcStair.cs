/*
 * Adds a stair's shape enum to IfcBuildingElement and joins the shared debug, STEP read and
 * transfer passes. Each pass runs the base version first with nesting raised by one and then
 * handles shapeType, so the base attributes come out ahead of it. Work that happens once per
 * entity, such as the closing parenthesis, EntityBegin and EntityEnd, runs only in the call at
 * nesting 0.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStair : IfcBuildingElement
    {
        private IfcStairTypeEnum shapeType;
        
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(shapeType.ToString(), ref (ds.firstAttrib));

            // Only the outermost call, back at nesting 0, finishes the printed entity.
            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTAIR";
        }

        public IfcStairTypeEnum ShapeType
        {
            get
            {
                return this.shapeType;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // shapeType closes the attribute list, so the top-level reader switches to KommaParen
            // for it.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // A failed parse leaves shapeType at the enum's default member.
                Enum.TryParse(attrib, out shapeType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A default-valued shapeType is skipped only when the transfer asks to ignore unset
            // enums.
            if (!ts.IgnoreEnumsNotSet() || shapeType != default(IfcStairTypeEnum))
            {
                ts.AddEnum("ShapeType", shapeType.ToString());
            }

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
