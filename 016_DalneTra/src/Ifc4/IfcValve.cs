/*
 * Reads, prints and transfers the one enumerated attribute IfcValve adds after those of
 * IfcFlowController. Each method raises the shared nesting counter around the base call and then
 * handles the enum, which is the final attribute. The outermost call closes the debug line, uses
 * the closing delimiter, and opens and ends the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcValve
    //   Attributes from IfcValve:
    //   IfcValveTypeEnum : PredefinedType
    public class IfcValve : IfcFlowController
    {
        // IfcValveTypeEnum [1:1]
        private IfcValveTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Printed by name, or as a number when the value has no name.
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCVALVE";
        }

        public IfcValveTypeEnum PredefinedType
        { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // The enum is last, so a read at nesting 0 expects it to be followed by the closing
            // parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcValveTypeEnum [1:1]
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out string s))
                Enum.TryParse<IfcValveTypeEnum>(s, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // No output if the outermost EntityBegin returns false.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet true, 0 is omitted; otherwise the name is written.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Only the outermost call adds attached data and ends the entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public IfcValve() : base()
        {
        }
    }
}
