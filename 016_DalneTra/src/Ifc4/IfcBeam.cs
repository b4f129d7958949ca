using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBeam
    /// <summary>
    /// "A beam is a structural member that is subjected primarily to a transverse loading, i.e. loads acting perpendicular to its longitudinal 
    /// axis."
    /// </summary>
    /// <remarks>
    /// Definition from originating standard - German language original:
    /// "Ein Stab unter uberwiegend rechtwinklig zur Stablangsachse gerichteter Belastung auf Biegung werden als
    /// Balken bezeichnet" (ISO 6707: DIN EN ISO 6707-1 2014-09).
    /// </remarks>
    public class IfcBeam: IfcBuiltElement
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
            return "IFCBEAM";
        }

        public IfcBeamTypeEnum PredefinedType
        {
            get => predefinedType;
        }

        /// <summary>
        /// PredefinedType is optional here. If it is "$" or an unknown name, the enum stays at its
        /// default value.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            // PredefinedType is this entity's last attribute, so at the outermost level it is
            // followed by ")".
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out var sbuf))
            {
                Enum.TryParse<IfcBeamTypeEnum>(sbuf, out predefinedType);
            }
        }

        /// <summary>
        /// Only the outermost call opens and closes the transfer entity. A subclass calls in with
        /// nesting raised and adds its attributes to the same entity.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin declines the type, nothing of this entity is transferred at all.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum value 0 counts as "not set". When the transfer is told to ignore unset
            // enums, that value is left out.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data is added once, at the outermost level, before the entity is
                // closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
