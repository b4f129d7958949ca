/*
 * An applied value with optional name, description, value, unit basis and two dates, read from a
 * STEP record and printed for debugging. The value and both dates are select types: each is read
 * as either an entity id or a named type and wrapped in its select class, while the unit basis is
 * a plain id resolved through GetUnitBasis.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;

    public class IfcAppliedValue : IfcEntity
    {
        private IfcLabel name;
        private IfcText description;
        private IfcAppliedValueSelect appliedValue;
        private IfcId unitBasis;
        private IfcDateTimeSelect applicableDate;
        private IfcDateTimeSelect fixedUntilDate;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            DebugSelect(appliedValue, ref ds.firstAttrib);
            DebugIfcId(unitBasis, ref ds.firstAttrib);
            DebugSelect(applicableDate, ref ds.firstAttrib);
            DebugSelect(fixedUntilDate, ref ds.firstAttrib);
            // A top-level debug line ends with " ... " rather than a closing parenthesis.
            if (ds.nesting == 0)
                System.Console.WriteLine(" ... ");
        }

        public override string TypeString() => "IFCAPPLIEDVALUE";

        public IfcLabel Name => name;
        public IfcText Description => description;
        public IfcAppliedValueSelect AppliedValue => appliedValue;
        public IfcId UnitBasis => unitBasis;
        public IfcMeasureWithUnit GetUnitBasis()
        {
            if (unitBasis != null)
                return ifcDB.GetEntity(unitBasis.DbId) as IfcMeasureWithUnit;
            return null;
        }
        public IfcDateTimeSelect ApplicableDate => applicableDate;
        public IfcDateTimeSelect FixedUntilDate => fixedUntilDate;

        public override void ReadStep(IfcReadStruct rs)
        {
            // No base attributes are read, so name is the first field of the record.
            var d = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string x))
                name = new IfcLabel(x);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out x))
                description = new IfcText(x);
            // The select is created only when something was read, so an absent value leaves the
            // field null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out IfcBase bss))
                appliedValue = new IfcAppliedValueSelect(bss);
            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref unitBasis);
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out bss))
                applicableDate = new IfcDateTimeSelect(bss);
            // fixedUntilDate is the last attribute, so at nesting 0 it is read with KommaParen to
            // close the record.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out bss))
                fixedUntilDate = new IfcDateTimeSelect(bss);
        }
    }
}
