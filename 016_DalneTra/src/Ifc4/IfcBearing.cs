using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBearing
    /// <summary>
    /// "The bearing supports the bridge girders. The most common types are spherical bearings with metallic spherical calottes, pot bearings and 
    /// elastomeric pad bearings."
    /// </summary>
    /// <remarks>
    /// Definition from originating standard - German language original:
    /// "Das Lager ist das Bauteil zwischen Oberbau und Uberbau, mit dem die Auflagerkrafte vom Überbau
    /// in den Oberbau übertragen werden. Ein Lager besteht aus einzelnen Lagermassen (Kalotten, Rollbahnen etc.),
    /// die üblicherweise aus Baustahl oder Stahlguss hergestellt sind, und ggf. aus Gummiplatten bzw. anderen Zwischenschichten."
    /// (Eurocodes).
    /// </remarks>
    public class IfcBearing: IfcBuiltElement
    {
        IfcBearingTypeEnum predefinedType;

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
            return "IFCBEARING";
        }

        public IfcBearingTypeEnum PredefinedType
        {
            get => predefinedType;
        }

        /// <summary>
        /// PredefinedType is optional. If it is "$" or an unrecognised name, the enum stays at its
        /// default.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            // PredefinedType ends the entity when this class is the outermost reader.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out var sbuf))
            {
                Enum.TryParse<IfcBearingTypeEnum>(sbuf, out predefinedType);
            }
        }

        /// <summary>
        /// Only the outermost call begins and ends the transfer entity. If EntityBegin refuses,
        /// nothing is transferred.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 counts as unset and is omitted when the transfer ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
