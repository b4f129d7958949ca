using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// A Sign is a device used to display information.
    /// 
    /// HISTORY New entity in IFC2x2. 
    /// HISTORY: IFC2x4 change: Attribute PredefinedType added.
    /// </summary>
    public class IfcSign : IfcElementComponent
    {
        /// <summary>
        /// Default kept when the enum is absent or its name is not recognised.
        /// </summary>
        IfcSignTypeEnum predefinedType = IfcSignTypeEnum.NOTDEFINED;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call so the base prints without closing the record.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSIGN"; }

        /// <summary>
        /// Identifies the predefined types of an sign element from which the type required may be set.
        /// </summary>
        public IfcSignTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // PredefinedType ends this record at nesting zero.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, end, out string stepEnum))
            {
                // Failed parsing leaves the enum's zero value.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; a refusal skips everything.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero counts as unset and may be dropped from the export.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Emitted once, after all attributes, at the outermost level.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
