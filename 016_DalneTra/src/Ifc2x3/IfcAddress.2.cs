/*
 * Holds an address's purpose enum, free-text description and user-defined purpose label, read from
 * a STEP record and printed for debugging.
 */
namespace DalneTra.Ifc2x3
{
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcAddress : IfcEntity
    {
        private IfcAddressTypeEnum purpose;
        private IfcText description;
        private IfcLabel userDefinedPurpose;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(purpose.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(userDefinedPurpose, ref ds.firstAttrib);
            // At top level the debug line ends with " ... " instead of a closing parenthesis.
            if (ds.nesting == 0)
                System.Console.WriteLine(" ... ");
        }

        public override string TypeString() => "IFCADDRESS";

        public IfcAddressTypeEnum Purpose => purpose;
        public IfcText Description => description;
        public IfcLabel UserDefinedPurpose => userDefinedPurpose;

        public override void ReadStep(IfcReadStruct rs)
        {
            // No base attributes are read, so purpose is the record's first field; only the final
            // attribute switches to KommaParen, and only when this is the outermost entity
            // (nesting 0), which lets subclasses append their own fields.
            var parendelimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, parendelimiter, out string set))
            {
                // Text that matches no member parses to the enum default, which is still stored in
                // purpose.
                System.Enum.TryParse<IfcAddressTypeEnum>(set, out var result);
                purpose = result;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, parendelimiter, out set))
                description = new IfcText(set);
            if (rs.reader.nesting == 0)
                parendelimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, parendelimiter, out set))
                userDefinedPurpose = new IfcLabel(set);
        }
    }
}
