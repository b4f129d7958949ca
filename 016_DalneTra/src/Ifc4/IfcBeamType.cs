using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBeamType
    /// <summary>
    /// The IfcBeamType defines a style for beams. The IfcBeamType does not hold parameters, such as length, that are individual to each instance. 
    /// The style or type includes the material used for the beam, e.g. specific steel, or wood, and its profile, e.g. I-laser, etc. For all material 
    /// oriented object types the IfcMaterialProfile and the IfcMaterialProfileSet or IfcMaterialProfileSetUsage provides the preferred 
    /// information; in addition if used the information contained in the IfcAssociatesMaterial shall be consistent. Also, if parametric representation 
    /// is used this information shall be consistent at its geometric representation.
    /// The IfcBeamType is not assigned directly to an IfcProject - even as usually beam types are used at projects. 
    /// </summary>
    public class IfcBeamType: IfcBuiltElementType
    {
        IfcBeamTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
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
        {
            return "IFCBEAMTYPE";
        }

        public IfcBeamTypeEnum PredefinedType
        {
            get => predefinedType;
        }

        /// <summary>
        /// Unlike IfcBeam, PredefinedType is read as required here. A value the enum does not know
        /// still leaves the default.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            // PredefinedType is the last attribute, so at the outermost level it is followed by
            // ")".
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var sbuf))
            {
                Enum.TryParse<IfcBeamTypeEnum>(sbuf, out predefinedType);
            }
        }

        /// <summary>
        /// Only the outermost call opens and closes the entity, and nested supertype calls
        /// contribute their attributes to it.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // An enum value of 0 is treated as unset and is skipped when the transfer ignores
            // unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data is added once, just before the entity ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
