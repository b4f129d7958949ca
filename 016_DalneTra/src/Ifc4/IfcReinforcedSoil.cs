/*
 * Reads, prints and transfers the single predefined-type enum that this earthworks element adds
 * after its inherited attributes. Each method first runs the base version with nesting raised by
 * one and then handles the enum. Only at nesting zero does a method finish the record.
 */
namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    using DalneTra.Ifc4.Enums;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// IfcReinforcedSoil defines the earthworks peculiar to the reinforcement of soil without the use of constructed openings. Reinforced soil is an alternative method of increasing soil stability.
    public class IfcReinforcedSoil : IfcEarthworksElement
    {
        private IfcReinforcedSoilTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ToString("G") writes the enum member's name, or its number if the value matches no
            // named member.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCREINFORCEDSOIL";

        public IfcReinforcedSoilTypeEnum PredefinedType { get => predefinedType;}
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // TryParse's result is not checked, so an unmatched string sets predefinedType to the
            // enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string predefinedTypeStr)) System.Enum.TryParse<IfcReinforcedSoilTypeEnum>(predefinedTypeStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            // Raised nesting keeps the base from calling EntityBegin or EntityEnd, so its
            // attributes go into this entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != IfcReinforcedSoilTypeEnum.NOTDEFINED ))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                // EntityEnd follows TransferAttached, so attached data is written before the
                // entity is closed.
                ts.EntityEnd();
            }
        }
        public IfcReinforcedSoil() : base() {}
    }

}
